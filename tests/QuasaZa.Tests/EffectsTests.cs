/*
 * Each test builds objects with the effect scripts inside Load, steps the engine a frame at a time
 * with Engine.Frame or for some seconds with Engine.Run, and then checks the transforms, colours,
 * fill amounts, sorting orders, skybox and label text that result. The Time stub gives each frame
 * a fixed 0.02 s, so the expected values are worked out as 50 frames a second. Screen resolution
 * and CourseUIZoomControl.screenSize are static, so a test that changes the resolution puts it
 * back to 1600x900 in a finally block.
 */
using QuasaZa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : World
{
    [Fact]
    public void BackgroundTurnsAboutItsAxisAtItsSpeedAndHoldsTheOthers()
    {
        BackGroudRotate sky = null;
        Load(() =>
        {
            sky = Add<BackGroudRotate>("Sky");
            sky.rotateSpeed = 90;
            sky.transform.localEulerAngles = new Vector3(30, 0, 0);
        });
        // The reference rotation is taken after one frame, so the following 1 s (50 frames at
        // 90°/s) should add exactly 90°.
        Engine.Frame();
        Quaternion before = sky.transform.localRotation;
        Engine.Run(1);
        // Multiplying on the right means the turn is about the object's own y axis, so the 30°
        // tilt on x is expected to be kept.
        SameRotation(before * Quaternion.Euler(0, 90, 0), sky.transform.localRotation);
    }

    [Fact]
    public void RotateObverseTurnsOnlyWhileRunningAndBackForVerso()
    {
        RotateObverse turn = null;
        Load(() =>
        {
            turn = Add<RotateObverse>("Model");
            turn.rotateSpeed = 90;
            turn.rotateaxis = RotateAxis.rotateVersoZ;
            turn.transform.localEulerAngles = new Vector3(0, 40, 0);
        });
        Quaternion before = turn.transform.localRotation;
        // While isRuning is still false, 25 frames must leave the rotation untouched.
        Engine.Run(0.5f);
        SameRotation(before, turn.transform.localRotation);
        turn.isRuning = true;
        Engine.Run(1);
        // rotateVersoZ is expected to turn the other way about local z: 1 s at 90°/s gives -90°.
        SameRotation(before * Quaternion.Euler(0, 0, -90), turn.transform.localRotation);
    }

    static BlinkEyeSetting ScreenOverlay()
    {
        BlinkEyeSetting eyes = null;
        Load(() =>
        {
            GameObject go = Scenes.Make("Eyes");
            // The canvas starts at order 5, yet the test expects 999 while the overlay covers the
            // screen and 0 once it is open, not the original 5.
            go.AddComponent<Canvas>().sortingOrder = 5;
            Scenes.Make("Image", go).AddComponent<Image>();
            eyes = go.AddComponent<BlinkEyeSetting>();
            eyes.waitTime = 1;
        });
        return eyes;
    }

    [Fact]
    public void ScreenOverlayClosesOpensAndBlinks()
    {
        BlinkEyeSetting eyes = ScreenOverlay();
        Image image = eyes.GetComponentInChildren<Image>();
        Canvas canvas = eyes.GetComponent<Canvas>();
        eyes.isClose = true;
        // A single frame must consume the isClose request and leave alpha at one early step of the
        // fade, between 0.01 and 0.1.
        Engine.Frame();
        Assert.False(eyes.isClose);
        Assert.Equal(999, canvas.sortingOrder);
        Assert.InRange(image.color.a, 0.01f, 0.1f);
        Engine.Run(1.1f);
        Assert.Equal(1f, image.color.a);
        eyes.isOpen = true;
        Engine.Run(0.5f);
        // Halfway through opening, alpha is expected near 0.5, and the canvas stays on top until
        // the fade ends.
        Assert.InRange(image.color.a, 0.4f, 0.6f);
        Assert.Equal(999, canvas.sortingOrder);
        Engine.Run(0.6f);
        Assert.Equal(0f, image.color.a);
        Assert.Equal(0, canvas.sortingOrder);
        eyes.isBlink = true;
        Engine.Run(0.8f);
        Assert.Equal(1f, image.color.a);
        Assert.Equal(999, canvas.sortingOrder);
        Engine.Run(0.8f);
        Assert.Equal(0f, image.color.a);
        Assert.Equal(0, canvas.sortingOrder);
        // A blink must not change the configured waitTime.
        Assert.Equal(1f, eyes.waitTime);
    }

    [Fact]
    public void ButtonTiltsTenThenRollsFromSeventyFiveToZeroAfterItsDelay()
    {
        ButtonRollingController roll = null, later = null;
        Load(() =>
        {
            roll = Add<ButtonRollingController>("Button");
            roll.DelayTime = 0.5f;
            later = Add<ButtonRollingController>("Later");
            later.DelayTime = 0.3f;
        });
        Engine.Frame();
        // The first frame is expected to tilt the button to 10° on x.
        Assert.Equal(10, roll.transform.localEulerAngles.x, 2);
        // StartTween restarts the second button with 0.2. After the same 0.5 s it is expected
        // further along the 75→0 roll (38–45°) than the first button (60–75°).
        later.StartTween(0.2f);
        Engine.Run(0.5f);
        Assert.InRange(roll.transform.localEulerAngles.x, 60, 75);
        Assert.InRange(later.transform.localEulerAngles.x, 38, 45);
        Engine.Run(0.8f);
        // localEulerAngles reports angles from 0 to 360, so an end value just below zero is passed
        // through Signed before it is compared with 0.
        Assert.Equal(0, Signed(roll.transform.localEulerAngles.x), 2);
        roll.StartTween(0.2f);
        Engine.Run(0.3f);
        Assert.InRange(roll.transform.localEulerAngles.x, 60, 75);
        Engine.Run(0.8f);
        Assert.Equal(0, Signed(roll.transform.localEulerAngles.x), 2);
    }

    [Fact]
    public void SkyboxCyclesItsMaterialsAndRaisesTheLineTintTo044()
    {
        Material day = new Material(Shader.Find("Skybox/6 Sided")), night = new Material(Shader.Find("Skybox/6 Sided"));
        Material line = new Material(Shader.Find("Particles/Additive"));
        // The tint alpha starts at 0 so that its rise can be measured.
        line.SetColor("_TintColor", new Color(1, 1, 1, 0));
        Load(() =>
        {
            ChangeSkyBox sky = Add<ChangeSkyBox>("Sky");
            sky.skyboxMaterial = new[] { day, night };
            sky.skyboxLine = line;
            // With dayHours at 1, the skybox is expected to switch every second: day after the
            // first frame, night at 1 s, day again at 2 s.
            sky.dayHours = 1;
        });
        Engine.Frame();
        Assert.Same(day, RenderSettings.skybox);
        Engine.Run(1);
        Assert.Same(night, RenderSettings.skybox);
        Engine.Run(1);
        Assert.Same(day, RenderSettings.skybox);
        // After about 10 s in all, alpha is expected at 0.44. The extra second that follows checks
        // that it stays there.
        Engine.Run(8);
        Assert.InRange(line.GetColor("_TintColor").a, 0.4395f, 0.4411f);
        float tint = line.GetColor("_TintColor").a;
        Engine.Run(1);
        Assert.Equal(tint, line.GetColor("_TintColor").a);
    }

    [Fact]
    public void FpsLabelShowsTheAverageRateOfEachWindow()
    {
        Load(() => Add<CameraUI>("Fps"));
        Engine.Frame();
        // No averaging window has finished after one frame, so the label still reads "0".
        Assert.Equal(new[] { "0" }, GUI.labels);
        Engine.Run(2.1f);
        // At a fixed 0.02 s a frame, the average over a window is 1 / 0.02 = 50 frames a second.
        Assert.InRange(float.Parse(GUI.labels[0]), 49.9f, 50.1f);
    }

    [Fact]
    public void ImageEffectsBlinkFillAndFade()
    {
        Image blink = null, show = null, hide = null, loop = null, fade = null;
        Load(() =>
        {
            blink = Add<Image>("Blink");
            blink.gameObject.AddComponent<ImageBlink>();
            show = Add<Image>("Show");
            show.gameObject.AddComponent<ImageFillShow>();
            hide = Add<Image>("Hide");
            hide.gameObject.AddComponent<ImageFillHide>();
            loop = Add<Image>("Loop");
            loop.gameObject.AddComponent<ImageFillLoop>();
            fade = Add<Image>("Fade");
            fade.gameObject.AddComponent<LoadScenesSetting>().isClose = true;
        });
        // 0.4 s is 20 frames. The expected values imply rates of +1/s for show, −1/s for hide, and
        // 0.5/s for both loop and the fade.
        Engine.Run(0.4f);
        Assert.Equal(1f, blink.color.a);
        Assert.Equal(0.4f, show.fillAmount, 3);
        Assert.Equal(0.6f, hide.fillAmount, 3);
        Assert.Equal(0.2f, loop.fillAmount, 3);
        Assert.Equal(0.2f, fade.color.a, 3);
        Engine.Run(0.4f);
        Assert.Equal(0f, blink.color.a);
        // The total is now 2.2 s. The loop at 0.5/s reaches 1.1 and wraps to about 0.1. The fade
        // would also reach 1.1, but it is expected to stop at about 1 and clear isClose.
        Engine.Run(1.4f);
        Assert.True(show.fillAmount >= 1);
        Assert.True(hide.fillAmount <= 0);
        Assert.InRange(loop.fillAmount, 0.05f, 0.15f);
        Assert.InRange(fade.color.a, 0.995f, 1.01f);
        Assert.False(fade.GetComponent<LoadScenesSetting>().isClose);
        show.gameObject.SetActive(false);
        // Deactivating the object alone is expected to reset fillAmount to 0.
        Assert.Equal(0f, show.fillAmount);
    }

    [Fact]
    public void SubtitleScrollsFromStartToEndTimesTheScreenFactorOnEnable()
    {
        // The y factor of 2 scales both ends of the scroll: start −100·2 = −200, end 50·2 = 100,
        // so the midpoint at 0.5 s is −50.
        CourseUIZoomControl.screenSize = new Vector2(1, 2);
        RectTransform rect = null;
        Load(() =>
        {
            rect = new GameObject("Subtitle", typeof(RectTransform)).GetComponent<RectTransform>();
            rect.localPosition = new Vector3(7, 0, 0);
            SubtitlePlay play = rect.gameObject.AddComponent<SubtitlePlay>();
            play.PlayOnAwake = true;
            play.start_PosY = -100;
            play.end_PosY = 50;
            play.time = 1;
        });
        Engine.Run(0.5f);
        Assert.Equal(-50, rect.localPosition.y, 1);
        Engine.Run(0.6f);
        Assert.Equal(100, rect.localPosition.y);
        // Only y is animated, so the x of 7 set at load must survive.
        Assert.Equal(7, rect.localPosition.x);
    }

    [Fact]
    public void UIZoomScalesOffsetsCollidersAndFontsByTheScreen()
    {
        RectTransform rect = new GameObject("Panel", typeof(RectTransform)).GetComponent<RectTransform>();
        rect.offsetMin = new Vector2(10, 20);
        rect.offsetMax = new Vector2(-10, -20);
        BoxCollider box = rect.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(100, 50, 1);
        Text text = rect.gameObject.AddComponent<Text>();
        text.fontSize = 15;
        // 1920x1080 against the 1600x900 default is a factor of 1.2: offsets 10→12 and −20→−24,
        // box 100×50→120×60, font 15→18.
        Screen.SetResolution(1920, 1080, false);
        try
        {
            // UIZoom is called directly, with no Load or frame, so its scaling alone is measured.
            CourseUIZoomControl.UIZoom(new Transform[] { rect });
        }
        finally
        {
            Screen.SetResolution(1600, 900, false);
        }
        Assert.Equal(12, rect.offsetMin.x, 3);
        Assert.Equal(-24, rect.offsetMax.y, 3);
        Assert.Equal(120, box.size.x, 3);
        Assert.Equal(60, box.size.y, 3);
        Assert.Equal(18, text.fontSize);
    }

    [Fact]
    public void UIRaycasterPriorityIsItsCanvasOrder()
    {
        GraphicRaycaster raycaster = null;
        Load(() =>
        {
            GameObject go = Scenes.Make("Canvas");
            go.AddComponent<Canvas>().sortingOrder = 7;
            raycaster = go.AddComponent<UIRaycaster>();
        });
        // The priority is read right after Load, with no frame run, and must already equal the
        // canvas order of 7.
        Assert.Equal(7, raycaster.sortOrderPriority);
    }

    [Fact]
    public void CombineMeshMergesChildrenIntoOneMeshWhereTheyWere()
    {
        GameObject root = null;
        Material[] materials = { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
        Load(() =>
        {
            root = Scenes.Make("Root", null, 10, 0);
            root.AddComponent<CombineMesh>();
            for (int i = 0; i < 2; i++)
            {
                GameObject part = Scenes.Make("Part" + i, root, 5 * i, 0);
                // Each part has one vertex at (0,1,0), so its position in the combined mesh shows
                // where the part sat.
                part.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 1, 0) } };
                part.AddComponent<MeshRenderer>().sharedMaterials = new[] { materials[i] };
            }
        });
        Engine.Frame();
        Mesh mesh = root.GetComponent<MeshFilter>().mesh;
        // The merged mesh is expected to keep one sub-mesh per part, 2, so that each keeps its own
        // material.
        Assert.Equal(2, mesh.subMeshCount);
        // The second part is 5 from the root, so its vertex lands at x 5. That is the root's local
        // space, not the world x of 15.
        Assert.Equal(5, mesh.vertices[1].x, 3);
        Assert.Equal(1, mesh.vertices[1].y, 3);
        Assert.Equal(materials, root.GetComponent<MeshRenderer>().sharedMaterials);
        Assert.True(root.activeSelf);
        // After combining, the parts are expected to be inactive while the root stays active and
        // draws the merged mesh.
        Assert.False(root.transform.Find("Part0").gameObject.activeSelf);
        Assert.False(root.transform.Find("Part1").gameObject.activeSelf);
    }
}
