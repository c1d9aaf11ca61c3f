/*
 * Exercises the start screen, the lobby and course 720301. Scenes are built by Scenes helpers
 * (Begin, Add, Player) after the UserManager singleton's identity and isVRCamera flag are set.
 * Tests steer with clicks aimed through Scenes.Point, taps on named tips, and timed Engine.Run
 * calls. Course enters the course scene directly and returns its Class720301, whose ClassStep,
 * ActiveObjects, Lights, ClickUI, ExplainUI and AudioUI lists the stage tests inspect after each
 * tip. The blink tests read overlay alpha at fixed times to pin down how long each fade takes.
 */
using System.Linq;
using QuasaZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LobbyTests : World
{
    /// <summary>
    /// Returns the first loaded object of type T, or null when none exists.
    /// </summary>
    static T Find<T>() where T : Object
    {
        return (T)Object.FindObjectOfType(typeof(T));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void BeginScreenShowsTheStudentOrTeacherUIAndSkybox(bool student)
    {
        // After one frame the VR flag must equal student, only the matching UI is active, and the
        // skybox is entry 0 for students and 1 for teachers.
        Load(() => Scenes.Begin(student));
        Engine.Frame();
        BeginManager begin = Find<BeginManager>();
        Assert.Equal(student, Singleton<UserManager>.Instance.isVRCamera);
        Assert.Equal(student, begin.StudentUI.activeSelf);
        Assert.Equal(!student, begin.TeacherUI.activeSelf);
        Assert.Same(begin.SkyBoxs[student ? 0 : 1], RenderSettings.skybox);
    }

    [Theory]
    [InlineData(Identity.Offline, true)]
    [InlineData(Identity.Teacher, true)]
    [InlineData(Identity.Player, false)]
    public void LobbyShowsTheTeacherLobbyAndHidesBlinkForTeachersAndOfflineUsers(Identity identity, bool teacher)
    {
        // Offline and Teacher users get the teacher lobby and no Blink object; a Player gets the
        // student lobby and a Blink.
        Singleton<UserManager>.Instance.identity = identity;
        Load(() => Scenes.Begin(false));
        Engine.Frame();
        LobbyManager lobby = Find<LobbyManager>();
        Assert.Equal(teacher, lobby.lobbyTeacherUI.activeSelf);
        Assert.Equal(!teacher, lobby.lobbyStudentUI.activeSelf);
        Assert.Equal(!teacher, GameObject.Find("Blink") != null);
    }

    [Theory]
    [InlineData("000000", 1)]
    [InlineData("111111", 2)]
    [InlineData("FFFFFF", 0)]
    public void PanelButtonShowsItsPanelOnAClickOverIt(string classIndex, int shown)
    {
        ButtonUIControl button = null;
        Load(() =>
        {
            Add<Camera>("Camera").tag = "MainCamera";
            button = Scenes.Button("Button", null, 0, 0).AddComponent<ButtonUIControl>();
            button.classIndex = classIndex;
            button.panels = new[] { Scenes.Make("P0"), Scenes.Make("P1"), Scenes.Make("P2") };
        });
        // A press with the pointer not over the button must leave all three panels active, as
        // built.
        Input.PressMouseButton(0);
        Engine.Frame();
        Assert.All(button.panels, panel => Assert.True(panel.activeSelf));
        Scenes.Point(button.gameObject);
        Input.PressMouseButton(0);
        Engine.Frame();
        // Builds the expected pattern from shown; for example, shown 1 gives false, true, false.
        Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == shown), button.panels.Select(panel => panel.activeSelf));
    }

    [Fact]
    public void ClassButtonFadesOutAndEntersTheClassOnAClickOverIt()
    {
        Singleton<UserManager>.Instance.identity = Identity.Offline;
        // Registers the scenes and starts at Begin; a first press not aimed at the class button
        // must leave Begin active after a second.
        Scenes.Add(false);
        Engine.Play("Begin");
        Input.PressMouseButton(0);
        Engine.Run(1);
        Assert.Equal("Begin", SceneManager.GetActiveScene().name);
        Scenes.Point(GameObject.Find("ClassButton"));
        Input.PressMouseButton(0);
        Engine.Frame();
        Engine.Frame();
        // Two frames after the click, the lobby rig's screen overlay canvas is at sorting order
        // 999, above canvases with lower orders.
        Assert.Equal(999, GameObject.Find("PlayeLoddy").GetComponent<ChangeCamera>().mainBlinkEyes.GetComponent<Canvas>().sortingOrder);
        RunUntil("720301");
        // Once in the course, the lobby rig PlayeLoddy is gone and the course rig Playe exists.
        Assert.Equal("720301", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("PlayeLoddy"));
        Assert.NotNull(GameObject.Find("Playe"));
    }

    /// <summary>
    /// Enters 720301 directly as the given identity without VR, and returns its controller after
    /// one frame.
    /// </summary>
    static Class720301 Course(Identity identity)
    {
        Singleton<UserManager>.Instance.identity = identity;
        Singleton<UserManager>.Instance.isVRCamera = false;
        Scenes.Add(false);
        Engine.Play("720301");
        Engine.Frame();
        return Find<Class720301>();
    }

    [Theory]
    [InlineData(Identity.Offline, "Begin")]
    [InlineData(Identity.Master, "Begin")]
    [InlineData(Identity.Player, "720301")]
    public void HomeTipTakesTeachersAndOfflineUsersBackToTheLobby(Identity identity, string scene)
    {
        // Masters and offline users are back at Begin within two seconds; a Player stays in the
        // course.
        Tap(Course(identity), "home");
        Engine.Run(2);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CourseShowsEachTippedStage()
    {
        Class720301 course = Course(Identity.Offline);
        // At the start only stage 0, object 0 and light 9 are shown, and no audio prompt plays.
        Assert.Equal(new[] { 0 }, Shown(course.ClassStep));
        Assert.Equal(new[] { 0 }, Shown(course.ActiveObjects));
        Assert.Equal(new[] { 9 }, Shown(course.Lights));
        Assert.Empty(Shown(course.AudioUI));
        // tip1 opens explanation 0 with audio 0 and click prompts 0, 1 and 3.
        Tap(course, "tip1");
        Assert.Equal(new[] { 0 }, Shown(course.ExplainUI));
        Assert.Equal(new[] { 0 }, Shown(course.AudioUI));
        Assert.Equal(new[] { 0, 1, 3 }, Shown(course.ClickUI));
        // tip2 moves to stage 1 and swaps in object 2, with prompt 4 in place of 3.
        Tap(course, "tip2");
        Assert.Equal(new[] { 1 }, Shown(course.ClassStep));
        Assert.Equal(new[] { 2 }, Shown(course.ActiveObjects));
        Assert.Equal(new[] { 0, 1, 4 }, Shown(course.ClickUI));
        Tap(course, "tip8");
        Assert.Equal(new[] { 3 }, Shown(course.ExplainUI));
        Assert.Equal(new[] { 2, 9 }, Shown(course.Lights));
        Assert.Equal(new[] { 8 }, Shown(course.AudioUI));
        Assert.Equal(new[] { 3 }, Shown(course.ActiveObjects));
        // tip3 moves to stage 2 and turns off every light and audio prompt.
        Tap(course, "tip3");
        Assert.Equal(new[] { 2 }, Shown(course.ClassStep));
        Assert.Empty(Shown(course.Lights));
        Assert.Empty(Shown(course.AudioUI));
        Tap(course, "tip16");
        Assert.Contains(4, Shown(course.AudioUI));
        Assert.Equal(new[] { 0, 1, 5 }, Shown(course.ClickUI));
        // Each pair maps a DoStep stage code to the one audio prompt it must leave playing,
        // reached after tip2 and then tip8 from the current state.
        foreach ((int stage, int prompt) in new[] { (3002, 4), (3001, 3), (1001, 0) })
        {
            Tap(course, "tip2");
            Tap(course, "tip8");
            course.DoStep(stage);
            Assert.Equal(new[] { prompt }, Shown(course.AudioUI));
        }
    }

    [Fact]
    public void StageTwoThousandTogglesItsMenuAndKeepsTheModelsWhenClosing()
    {
        Class720301 course = Course(Identity.Offline);
        // After tip9, tip2 flips between a state with object 3, lights 3 and 9 and no prompt 4,
        // and the plain stage-1 state with prompts 0, 1, 4 and object 2.
        Tap(course, "tip2");
        Tap(course, "tip9");
        Tap(course, "tip2");
        Assert.Equal(new[] { 0, 1 }, Shown(course.ClickUI));
        Assert.Equal(new[] { 3 }, Shown(course.ActiveObjects));
        Assert.Equal(new[] { 3, 9 }, Shown(course.Lights));
        Tap(course, "tip2");
        Assert.Equal(new[] { 0, 1, 4 }, Shown(course.ClickUI));
        Assert.Equal(new[] { 2 }, Shown(course.ActiveObjects));
    }

    [Fact]
    public void ResetCameraAndMissedTapsLeaveTheStageAsItIs()
    {
        Class720301 course = Course(Identity.Offline);
        Tap(course, "tip1");
        GameObject player = GameObject.Find("Playe");
        player.transform.localEulerAngles = new Vector3(10, 20, 0);
        // resetcamera must return the player's rotation to identity from (10, 20, 0).
        Tap(course, "resetcamera");
        SameRotation(Quaternion.identity, player.transform.localRotation);
        // OnBtn with the pointer at the origin hits nothing, so the tip1 state and the scene must
        // be unchanged.
        Input.mousePosition = Vector3.zero;
        course.OnBtn();
        Assert.Equal(new[] { 0 }, Shown(course.ExplainUI));
        Assert.Equal(new[] { 0, 1, 3 }, Shown(course.ClickUI));
        Assert.Equal("720301", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CameraRigFollowsTheUserFlagAndFadesItsOverlay(bool vr)
    {
        Singleton<UserManager>.Instance.isVRCamera = vr;
        Load(() => Scenes.Player("Playe"));
        ChangeCamera rig = GameObject.Find("Playe").GetComponent<ChangeCamera>();
        // The rig enables the VR or the main camera according to the flag, and sets the target
        // frame rate to 45.
        Assert.Equal(vr, rig.vrCamera.activeSelf);
        Assert.Equal(!vr, rig.mainCamera.activeSelf);
        Assert.Equal(45, Application.targetFrameRate);
        Image[] overlays = (vr ? rig.vrBlinkEyes : rig.mainBlinkEyes).GetComponentsInChildren<Image>();
        // One frame in, the overlay is nearly opaque; by 2.1 s it is fully clear.
        Engine.Frame();
        Assert.All(overlays, image => Assert.InRange(image.color.a, 0.9f, 1f));
        Engine.Run(2.1f);
        Assert.All(overlays, image => Assert.Equal(0f, image.color.a));
        // OffLoadScenes fades the overlay to fully opaque within 2.1 s.
        rig.OffLoadScenes();
        Engine.Run(2.1f);
        Assert.All(overlays, image => Assert.Equal(1f, image.color.a));
        // BlinkScenes leaves the overlay about half faded at 0.5 s and fully clear after a further
        // 2.6 s.
        rig.BlinkScenes();
        Engine.Run(0.5f);
        Assert.All(overlays, image => Assert.InRange(image.color.a, 0.4f, 0.6f));
        Engine.Run(2.6f);
        Assert.All(overlays, image => Assert.Equal(0f, image.color.a));
    }

    [Fact]
    public void VROverlaysAreDrawnByTheirEyeCameras()
    {
        Singleton<UserManager>.Instance.isVRCamera = true;
        Load(() => Scenes.Player("Playe"));
        BlinkEyeVRSetting eyes = GameObject.Find("VRBlinkEyes").GetComponent<BlinkEyeVRSetting>();
        // Each VR overlay canvas must be drawn through its own eye's camera.
        Assert.Same(eyes.LeftEye.GetComponent<Camera>(), eyes.blinkEyeL.GetComponent<Canvas>().worldCamera);
        Assert.Same(eyes.RightEye.GetComponent<Camera>(), eyes.blinkEyeR.GetComponent<Canvas>().worldCamera);
    }

    [Fact]
    public void ClassBlinkEyeFadesTheScreenOverlayInAndTogglesPanels()
    {
        Class720301 course = Course(Identity.Offline);
        Engine.Run(2.1f);
        Image overlay = GameObject.Find("Playe").GetComponent<ChangeCamera>().mainBlinkEyes.GetComponentInChildren<Image>();
        // BlinkEye is a coroutine; started after the opening fade, it makes the overlay opaque on
        // the first frame and clear again within 2.1 s.
        course.StartCoroutine(course.BlinkEye());
        Engine.Frame();
        Assert.InRange(overlay.color.a, 0.9f, 1f);
        Engine.Run(2.1f);
        Assert.Equal(0f, overlay.color.a);
        // The show and hide calls act on each panel independently.
        course.ShowTeacherUI();
        course.HideStudentUI();
        Assert.True(course.TeacherUI.activeSelf);
        Assert.False(course.StudentUI.activeSelf);
        course.HideTeacherUI();
        course.ShowStudentUI();
        Assert.False(course.TeacherUI.activeSelf);
        Assert.True(course.StudentUI.activeSelf);
    }

    [Fact]
    public void ClassBlinkEyeCloseAndOpenFadeTheVROverlaysOverTheirTime()
    {
        Singleton<UserManager>.Instance.isVRCamera = true;
        Scenes.Add(true);
        Engine.Play("720301");
        Engine.Run(2.1f);
        Class720301 course = Find<Class720301>();
        Image[] overlays = GameObject.Find("VRBlinkEyes").GetComponentsInChildren<Image>();
        // After the opening fade, BlinkEyeClose(1) is fully opaque by 1.1 s, and BlinkEyeOpen(1)
        // is half clear at 0.5 s and fully clear by 1.1 s, so the argument behaves as a duration
        // in seconds.
        course.BlinkEyeClose(1);
        Engine.Run(1.1f);
        Assert.All(overlays, image => Assert.Equal(1f, image.color.a));
        course.BlinkEyeOpen(1);
        Engine.Run(0.5f);
        Assert.All(overlays, image => Assert.InRange(image.color.a, 0.4f, 0.6f));
        Engine.Run(0.6f);
        Assert.All(overlays, image => Assert.Equal(0f, image.color.a));
    }
}
