// The start: does the engine's part. Plays the lobby "Begin" as a teacher (or as a student with
// the argument "student"), clicks the class button, taps tips in course 720301, then goes home.
using System;
using System.Linq;
using QuasaZa;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main(string[] args)
    {
        bool student = args.Contains("student");
        Scenes.Add(student);
        Engine.Play("Begin");
        Engine.Frame();
        Console.WriteLine("Play Begin as a " + (student ? "student" : "teacher") + ": scene " + SceneManager.GetActiveScene().name
            + ", camera " + Camera.main.name + ", skybox " + RenderSettings.skybox.name + ", lobby " + (GameObject.Find("LobbyTeacherUI") != null ? "teacher" : "student"));
        Scenes.Point(GameObject.Find("ClassButton"));
        Input.PressMouseButton(0);
        Scenes.RunUntil("720301");
        Class720301 course = (Class720301)UnityEngine.Object.FindObjectOfType(typeof(Class720301));
        Console.WriteLine("Click the class button: scene " + SceneManager.GetActiveScene().name + ", " + Shows(course));
        foreach (string tip in new[] { "tip1", "tip4", "tip2", "tip5", "tip14", "tip2", "tip3", "tip16", "resetcamera" })
        {
            Scenes.Tap(course, tip);
            Engine.Frame();
            Console.WriteLine("Tap " + tip + ": scene " + SceneManager.GetActiveScene().name + ", " + Shows(course));
        }
        Scenes.Tap(course, "home");
        Scenes.RunUntil("Begin");
        Console.WriteLine("Tap home: scene " + SceneManager.GetActiveScene().name);
    }

    /// <summary>What the course shows: the indices of the active entries of each list.</summary>
    static string Shows(Class720301 course)
    {
        Func<GameObject[], string> on = list => "[" + string.Join(",", Scenes.Shown(list)) + "]";
        return "chapter " + on(course.ClassStep) + ", explain " + on(course.ExplainUI) + ", audio " + on(course.AudioUI)
            + ", models " + on(course.ActiveObjects) + ", lights " + on(course.Lights);
    }
}
