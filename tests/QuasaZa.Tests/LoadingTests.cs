/*
 * Checks the loading screen and how users get their identity and ids. LoadingScene sets identity
 * and class index on the UserManager and ClassesManager singletons, registers course scene 720301,
 * and builds a LoadingManager wired to teacher and student panels and a bar. Tests then step
 * frames and watch the panels, the fill and the active scene. The theory calls InitUsersDetail
 * directly and checks identity and ids for each connection and camera combination.
 */
using QuasaZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : World
{
    static void LoadingScene(Identity identity)
    {
        // Singleton state is set before Load so that it is already in place when the loading scene
        // starts.
        Singleton<UserManager>.Instance.identity = identity;
        Singleton<ClassesManager>.Instance._classIndex = "720301";
        Engine.AddScene("720301", () => Scenes.Make("Course"));
        Load(() =>
        {
            LoadingManager loading = Add<LoadingManager>("Loading");
            loading.TeacherUI = Scenes.Make("TeacherUI");
            loading.StudentUI = Scenes.Make("StudentUI");
            loading.loadingBar = Scenes.Make("Bar");
            loading.loadingBar.AddComponent<Image>();
            loading.loadingBar.AddComponent<loadingbar>();
        });
    }

    [Fact]
    public void LoadingScreenFillsItsBarToFullThenShowsTheClass()
    {
        LoadingScene(Identity.Offline);
        Image bar = GameObject.Find("Bar").GetComponent<Image>();
        // One frame in, an Offline user sees only the teacher panel.
        Engine.Frame();
        Assert.NotNull(GameObject.Find("TeacherUI"));
        Assert.Null(GameObject.Find("StudentUI"));
        int frames = 1;
        // Steps until the scene leaves Test, capped at 300 frames so a stuck load fails instead of
        // hanging; the fill may never drop below the previous frame's value.
        for (float fill = 0; SceneManager.GetActiveScene().name == "Test" && frames < 300; frames++)
        {
            Assert.True(bar.fillAmount >= fill);
            fill = bar.fillAmount;
            Engine.Frame();
        }
        Assert.Equal(1f, bar.fillAmount);
        // At least 100 frames must pass, so the bar cannot jump straight to full.
        Assert.True(frames >= 100);
        Assert.Equal("720301", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Course"));
    }

    [Fact]
    public void LoadingScreenShowsStudentUIToAnOnlinePlayer()
    {
        LoadingScene(Identity.Player);
        Engine.Frame();
        Assert.Null(GameObject.Find("TeacherUI"));
        Assert.NotNull(GameObject.Find("StudentUI"));
    }

    /// <summary>
    /// The prefix follows identity: S- for a connected VR player, T- for a connected non-VR master,
    /// O- when disconnected.
    /// </summary>
    [Theory]
    [InlineData(NetworkState.NETSTATE_Connected, true, Identity.Player, "S-")]
    [InlineData(NetworkState.NETSTATE_Connected, false, Identity.Master, "T-")]
    [InlineData(NetworkState.NETSTATE_Disconnected, false, Identity.Offline, "O-")]
    public void InitUsersDetailSetsIdentityAndIdFromTheConnectionAndCamera(NetworkState net, bool vr, Identity identity, string prefix)
    {
        UserManager user = Singleton<UserManager>.Instance;
        user.isVRCamera = vr;
        user.InitUsersDetail(net);
        Assert.Equal(identity, user.identity);
        Assert.Equal(prefix + SystemInfo.deviceUniqueIdentifier, user.useId);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, user.deviceId);
    }
}
