/*
 * Drives input-handling and window components through the scene engine. Each test builds a scene
 * with Load or WithCamera, feeds touches or mouse presses, advances frames, and then checks
 * transforms, materials, text, window state or the active scene. A gesture is a sequence of
 * Input.SetTouches and Engine.Frame pairs. A click goes through Click, which aims the pointer at
 * an object before pressing. The two Win32 imports read the real window's state so the
 * window-button results can be checked against the operating system.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using QuasaZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;
using Xunit;

public class InputTests : World
{
    /// <summary>
    /// Win32 query that is true while the window is minimised; used to confirm that WinMin really
    /// iconifies the window.
    /// </summary>
    [DllImport("user32.dll")]
    static extern bool IsIconic(IntPtr hwnd);

    /// <summary>
    /// Win32 query that is true while the window is maximised.
    /// </summary>
    [DllImport("user32.dll")]
    static extern bool IsZoomed(IntPtr hwnd);

    /// <summary>
    /// Only phase and position are set, so every other Touch field keeps its struct default.
    /// </summary>
    static Touch Finger(TouchPhase phase, float x, float y)
    {
        return new Touch { phase = phase, position = new Vector2(x, y) };
    }

    /// <summary>
    /// Scenes.Point puts the pointer over target, button 0 is pressed, and one frame runs so
    /// components can react to the press.
    /// </summary>
    static void Click(GameObject target)
    {
        Scenes.Point(target);
        Input.PressMouseButton(0);
        Engine.Frame();
    }

    /// <summary>
    /// Adds a camera tagged MainCamera ahead of the caller's objects, so that Camera.main is
    /// non-null for anything in the scene that asks for it.
    /// </summary>
    static void WithCamera(Action build)
    {
        Load(() =>
        {
            Add<Camera>("Camera").tag = "MainCamera";
            build();
        });
    }

    [Fact]
    public void HighlightAddsOneCopyPerMaterialOnceAndRemovesThem()
    {
        Material skin = new Material(Shader.Find("Standard")), eyes = new Material(Shader.Find("Standard"));
        ShadersController shaders = null;
        SkinnedMeshRenderer body = null;
        Load(() =>
        {
            shaders = Add<ShadersController>("Model");
            body = Add<SkinnedMeshRenderer>("Body", shaders.gameObject);
            body.sharedMaterials = new[] { skin, eyes };
        });
        // On is called twice so the test proves it is idempotent: the second call must not append
        // another pair of highlight materials.
        shaders.HighlighterOn();
        shaders.HighlighterOn();
        // Two originals plus one highlight copy each gives 4; a repeated append would give 6.
        Assert.Equal(4, body.sharedMaterials.Length);
        Assert.Same(skin, body.sharedMaterials[0]);
        Assert.Same(eyes, body.sharedMaterials[1]);
        Assert.All(new[] { body.sharedMaterials[2], body.sharedMaterials[3] }, m =>
        {
            Assert.Equal("Soldevan_HigLighting", m.name);
            Assert.Equal("Soldevan/HigLighting/Self Illumin", m.shader.name);
        });
        // Off must strip both copies and leave the original two materials in their original order.
        shaders.HighlighterOff();
        Assert.Equal(new[] { skin, eyes }, body.sharedMaterials);
    }

    [Fact]
    public void OneFingerTurnsTheModel()
    {
        Move move = null;
        Load(() => move = Add<Move>("Model"));
        // One finger drags 20 pixels to the right, from (100,100) to (120,100); the asserts expect
        // a -10 degree turn about local z and no tilt about x.
        Input.SetTouches(Finger(TouchPhase.Began, 100, 100));
        Engine.Frame();
        Input.SetTouches(Finger(TouchPhase.Moved, 120, 100));
        Engine.Frame();
        // Signed turns a read-back of 350 into -10 so that it can be compared with a negative
        // angle.
        Assert.Equal(-10, Signed(move.transform.localEulerAngles.z), 3);
        Assert.Equal(0, Signed(move.transform.localEulerAngles.x), 3);
    }

    [Fact]
    public void TwoFingersPinchScaleWithinPointThreeAndThree()
    {
        Move move = null;
        Load(() => move = Add<Move>("Model"));
        // The fingers start 100 apart and end 200 apart (-20 to 180), so scale is 200/100 = 1.5;
        // both stay on the x axis, so there is no twist.
        Input.SetTouches(Finger(TouchPhase.Began, 0, 0), Finger(TouchPhase.Began, 100, 0));
        Engine.Frame();
        Input.SetTouches(Finger(TouchPhase.Moved, -20, 0), Finger(TouchPhase.Moved, 180, 0));
        Engine.Frame();
        Assert.Equal(1.5f, move.transform.localScale.x, 3);
        Assert.Equal(0, Signed(move.transform.localEulerAngles.z), 3);
        // The gap then widens by 100 a frame for 40 frames, and the scale must stop at the upper
        // limit of 3 instead of growing further.
        for (int i = 1; i <= 40; i++)
        {
            Input.SetTouches(Finger(TouchPhase.Moved, -20, 0), Finger(TouchPhase.Moved, 180 + 100 * i, 0));
            Engine.Frame();
        }
        Assert.InRange(move.transform.localScale.x, 2.9f, 3f);
        // Closing the gap by 10 a frame for 200 frames must pull x and z down to the low end, at
        // least 0.3 and no more than 0.5.
        for (int i = 1; i <= 200; i++)
        {
            Input.SetTouches(Finger(TouchPhase.Moved, -20, 0), Finger(TouchPhase.Moved, 4180 - 10 * i, 0));
            Engine.Frame();
        }
        Assert.InRange(move.transform.localScale.x, 0.3f, 0.5f);
        Assert.InRange(move.transform.localScale.z, 0.3f, 0.5f);
    }

    [Fact]
    public void LeftClickLogsTheObjectUnderThePointer()
    {
        WithCamera(() =>
        {
            Add<PointerPenetrate>("Pointer");
            Scenes.Button("Box", null, 100, 50);
        });
        // The logged object name is read from standard output; the original writer is restored in
        // finally, so a failing assert cannot leave later tests writing into this buffer.
        StringWriter log = new StringWriter();
        TextWriter stdout = Console.Out;
        Console.SetOut(log);
        try
        {
            Click(GameObject.Find("Box"));
            // A second press with the pointer at the origin, away from Box, must not add another
            // log entry.
            Input.mousePosition = Vector3.zero;
            Input.PressMouseButton(0);
            Engine.Frame();
        }
        finally
        {
            Console.SetOut(stdout);
        }
        // Splitting on the marker and dropping the first piece leaves one piece per occurrence, so
        // Single demands exactly one logged object.
        Assert.Single(log.ToString().Split("gameObj===")[1..]);
        Assert.Contains("gameObj===Box (UnityEngine.GameObject)", log.ToString());
    }

    [Fact]
    public void TapCounterCountsClicksAndNewTouchesOnUIOnly()
    {
        Text count = null;
        WithCamera(() =>
        {
            count = Add<Text>("Count");
            // TouchTest writes its count into this Text; Wall is re-tagged Untagged so it can be
            // told apart from Tip.
            count.gameObject.AddComponent<TouchTest>().text = count;
            Scenes.Button("Tip", null, 100, 50);
            Scenes.Button("Wall", null, -300, 50).tag = "Untagged";
        });
        Click(GameObject.Find("Tip"));
        Assert.Equal("1", count.text);
        // A touch in the Began phase raises the count from 1 to 2.
        Input.SetTouches(Finger(TouchPhase.Began, 900, 500));
        Engine.Frame();
        Assert.Equal("2", count.text);
        // None of what follows may change the count: a Moved touch, clearing the touches, a click
        // on the Untagged Wall, and a press at the origin.
        Input.SetTouches(Finger(TouchPhase.Moved, 900, 500));
        Engine.Frame();
        Input.SetTouches();
        Click(GameObject.Find("Wall"));
        Input.mousePosition = Vector3.zero;
        Input.PressMouseButton(0);
        Engine.Frame();
        Assert.Equal("2", count.text);
    }

    [Fact]
    public void WindowButtonsMinimiseToggleFullscreenAndQuit()
    {
        WinOperate win = null;
        Load(() => win = Add<WinOperate>("Window"));
        // The live window handle, which IsIconic and IsZoomed inspect directly.
        IntPtr window = User32API.GetCurrentWindowHandle();
        win.WinMin();
        Assert.True(IsIconic(window));
        // SetWindowMax brings the window back from minimised: it must be zoomed and no longer
        // iconic.
        new WindowsStateUtils().SetWindowMax();
        Assert.True(IsZoomed(window));
        Assert.False(IsIconic(window));
        // WinMax toggles Screen.fullScreen instead of maximising, so two calls flip it and then
        // restore it.
        bool full = Screen.fullScreen;
        win.WinMax();
        Assert.Equal(!full, Screen.fullScreen);
        win.WinMax();
        Assert.Equal(full, Screen.fullScreen);
        // After WinQuit, running one more second must leave Time.time unchanged, meaning the
        // application no longer updates.
        float time = Time.time;
        win.WinQuit();
        Engine.Run(1);
        Assert.Equal(time, Time.time);
    }

    [Fact]
    public void ARBehavioursAttachToAnObject()
    {
        GameObject camera = null;
        Load(() =>
        {
            camera = Scenes.Make("ARCamera");
            camera.AddComponent<BackgroundPlaneBehaviour>();
            camera.AddComponent<CloudRecoBehaviour>();
            camera.AddComponent<CylinderTargetBehaviour>();
        });
        // GetComponent with a base type also finds derived components, so each concrete behaviour
        // must derive from the matching abstract one.
        Assert.NotNull(camera.GetComponent<BackgroundPlaneAbstractBehaviour>());
        Assert.NotNull(camera.GetComponent<CloudRecoAbstractBehaviour>());
        Assert.NotNull(camera.GetComponent<CylinderTargetAbstractBehaviour>());
    }

    [Fact]
    public void BundleLoadFetchesTheBundleThenLoadsItsScene()
    {
        // ZipArchiveMode.Create throws if the file exists, so the old file is deleted first; the
        // new archive holds one empty entry named after the scene.
        File.Delete(Application.dataPath);
        using (ZipArchive apk = ZipFile.Open(Application.dataPath, ZipArchiveMode.Create))
            apk.CreateEntry("assets/720301.unity3d");
        // Registers the scene that the bundle should open; its only object is Course.
        Engine.AddScene("720301", () => Scenes.Make("Course"));
        AssetsManager assets = null;
        Load(() => assets = Add<AssetsManager>("Assets"));
        // LoadScene is a coroutine; two frames must be enough for it to reach the course scene.
        assets.StartCoroutine(assets.LoadScene("720301"));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("720301", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Course"));
    }
}
