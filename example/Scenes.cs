// The two scenes of the walk, built in code as the scene files would hold them: only the
// objects and fields that the scripts look up, named and tagged as they look them up; and the
// pointer, taps and frames that the walk and the tests drive them with.
using System.Linq;
using QuasaZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[][] Tips =
    {
        new[] { "tip1", "tip2", "tip3" },
        new[] { "home", "resetcamera" },
        new string[0],
        new[] { "tip4" },
        new[] { "tip5", "tip6", "tip7", "tip8", "tip9", "tip10", "tip11", "tip12", "tip13", "tip14" },
        new[] { "tip15", "tip16" },
    };

    /// <summary>Registers the lobby "Begin" and the course "720301".</summary>
    public static void Add(bool student)
    {
        Engine.AddScene("Begin", () => Begin(student));
        Engine.AddScene("720301", Course);
    }

    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A tappable object: tagged "UI", with a box collider that the pointer's ray hits.</summary>
    public static GameObject Button(string name, GameObject parent, float x, float y)
    {
        GameObject go = Make(name, parent, x, y);
        go.tag = "UI";
        go.AddComponent<BoxCollider>().size = new Vector3(120, 60, 1);
        return go;
    }

    /// <summary>Puts the pointer on an object, as seen by a camera at the origin.</summary>
    public static void Point(GameObject go)
    {
        Vector3 p = go.transform.position;
        Input.mousePosition = new Vector3(Screen.width / 2f + p.x, Screen.height / 2f + p.y, 0);
    }

    /// <summary>Taps a tip of the course: the pointer on it, then the course's tap handler.</summary>
    public static void Tap(Class720301 course, string tip)
    {
        Point(GameObject.Find(tip));
        course.OnBtn();
    }

    /// <summary>Runs frames until the scene is active, then one more so that its scripts have started.</summary>
    public static void RunUntil(string scene)
    {
        for (int i = 0; i < 500 && SceneManager.GetActiveScene().name != scene; i++)
            Engine.Frame();
        Engine.Frame();
    }

    /// <summary>The indices of a list's active entries.</summary>
    public static int[] Shown(GameObject[] list)
    {
        return Enumerable.Range(0, list.Length).Where(i => list[i].activeSelf).ToArray();
    }

    static GameObject Camera(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        return go;
    }

    static GameObject Overlay(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Canvas>();
        Make("Image", go).AddComponent<Image>();
        return go;
    }

    /// <summary>A player with ChangeCamera: the screen rig and the VR rig, each with its fade overlay.</summary>
    public static GameObject Player(string name)
    {
        GameObject player = Make(name);
        ChangeCamera rig = player.AddComponent<ChangeCamera>();
        rig.mainCamera = Camera("MainCamera", player);
        rig.mainBlinkEyes = Overlay("BlinkEyes", rig.mainCamera);
        rig.mainBlinkEyes.AddComponent<BlinkEyeSetting>();
        rig.vrCamera = Camera("VRCamera", player);
        rig.vrBlinkEyes = Make("VRBlinkEyes", rig.vrCamera);
        BlinkEyeVRSetting eyes = rig.vrBlinkEyes.AddComponent<BlinkEyeVRSetting>();
        eyes.LeftEye = Make("LeftEye", rig.vrCamera);
        eyes.LeftEye.AddComponent<Camera>();
        eyes.RightEye = Make("RightEye", rig.vrCamera);
        eyes.RightEye.AddComponent<Camera>();
        eyes.blinkEyeL = Overlay("BlinkEyeL", rig.vrBlinkEyes);
        eyes.blinkEyeR = Overlay("BlinkEyeR", rig.vrBlinkEyes);
        return player;
    }

    public static void Begin(bool student)
    {
        BeginManager begin = Make("BeginManager").AddComponent<BeginManager>();
        begin.isStudent = student;
        begin.TeacherUI = Make("TeacherUI", begin.gameObject);
        begin.StudentUI = Make("StudentUI", begin.gameObject);
        begin.SkyBoxs = new[] { new Material(Shader.Find("Skybox/6 Sided")) { name = "StudentSky" }, new Material(Shader.Find("Skybox/6 Sided")) { name = "TeacherSky" } };
        Player("PlayeLoddy");
        LobbyManager lobby = Make("LobbyManager").AddComponent<LobbyManager>();
        lobby.lobbyTeacherUI = Make("LobbyTeacherUI", lobby.gameObject);
        lobby.lobbyStudentUI = Make("LobbyStudentUI", lobby.gameObject);
        Make("Blink").tag = "Blink";
        Button("ClassButton", null, 0, 0).AddComponent<ButtonSceneControl>().ClassIndex = "720301";
    }

    static GameObject[] Group(string name, int count)
    {
        GameObject root = Make(name);
        return Enumerable.Range(0, count).Select(i => Make(name + i, root)).ToArray();
    }

    public static void Course()
    {
        Player("Playe");
        Class720301 course = Make("Class720301").AddComponent<Class720301>();
        course.TeacherUI = Make("TeacherUI", course.gameObject);
        course.StudentUI = Make("StudentUI", course.gameObject);
        course.ClickUI = Group("ClickUI", Tips.Length);
        course.ExplainUI = Group("ExplainUI", 10);
        course.AudioUI = Group("AudioUI", 15);
        course.ClassStep = Group("Chapter", 3);
        course.ActiveObjects = Group("Model", 4);
        course.Lights = Group("Light", 10);
        course.ZoomUI = Tips.SelectMany((tips, g) => tips.Select((tip, i) => Button(tip, course.ClickUI[g], -700 + 130 * i, 350 - 100 * g).transform)).ToArray();
    }
}
