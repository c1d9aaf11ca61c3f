/*
 * Covers the player roster, waiting on a character state, converting identities to strings, the
 * loading-screen status text, and the Singleton base. Roster resets the shared CharacterManager
 * before each use, because a singleton can outlive Engine.Reset. Loader builds a hidden loading
 * panel whose vica object carries the text, spinner, bar and status components that
 * CommonCameraBlink drives. Placed and Made are empty singletons used to check how Instance finds
 * an existing object or creates one.
 */
using System.Collections;
using QuasaZa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Placed : Singleton<Placed>
{
}

public class Made : Singleton<Made>
{
}

public class RosterTests : World
{
    /// <summary>
    /// Clears the characters and the count before InitManager, so each test starts with an empty
    /// roster.
    /// </summary>
    static CharacterManager Roster()
    {
        CharacterManager roster = CharacterManager.Instance;
        roster.characters.Clear();
        roster.playeCount = 0;
        roster.InitManager();
        return roster;
    }

    [Fact]
    public void RosterAddsUpdatesAndRemovesPlayersAndShowsTheCountEachSecond()
    {
        Text shown = null;
        Load(() =>
        {
            shown = Add<Text>("Count");
            shown.gameObject.AddComponent<PlayeCount>();
        });
        // User details are initialised first; the roster's deviceId must then equal the device
        // identifier.
        Singleton<UserManager>.Instance.InitUsersDetail(NetworkState.NETSTATE_Disconnected);
        CharacterManager roster = Roster();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, roster.deviceId);
        // A second add for u1 updates the entry instead of adding one: the count stays 2, u1
        // becomes Anna and master, and the entry under this device id is me.
        roster.AddCharacter("u1", "player", "Ann");
        roster.AddCharacter(roster.deviceId, "master", "Me");
        roster.AddCharacter("u1", "master", "Anna");
        Assert.Equal(2, roster.playeCount);
        Assert.Equal("Anna", roster.characters["u1"].name);
        Assert.Equal(Identity.Master, roster.characters["u1"].identity);
        Assert.Same(roster.characters[roster.deviceId], roster.me);
        Assert.True(roster.me != null);
        Assert.Equal(Identity.Master, roster.me.identity);
        Engine.Frame();
        Assert.Equal("2", shown.text);
        // DelCharacter reports whether it removed something, so the second call for u1 returns
        // false.
        Assert.True(roster.DelCharacter("u1"));
        Assert.False(roster.DelCharacter("u1"));
        Assert.Equal(1, roster.playeCount);
        // The display refreshes once a second: it still shows 2 at 0.5 s and shows 1 at 1 s.
        Engine.Run(0.5f);
        Assert.Equal("2", shown.text);
        Engine.Run(0.5f);
        Assert.Equal("1", shown.text);
    }

    [Fact]
    public void WaitStateEndsOnceMyStateChangesToIt()
    {
        CharacterManager roster = Roster();
        // WaitState yields until my state equals the target: half a second in Waiting leaves it
        // pending, and one frame after the change to Ready it has resumed.
        roster.ChangeMyState(CharacterState.Waiting);
        bool reached = false;
        IEnumerator Wait()
        {
            yield return roster.WaitState(CharacterState.Ready);
            reached = true;
        }
        roster.StartCoroutine(Wait());
        Engine.Run(0.5f);
        Assert.False(reached);
        roster.ChangeMyState(CharacterState.Ready);
        Engine.Frame();
        Assert.True(reached);
        Assert.Equal(CharacterState.Ready, roster.GetMyState());
    }

    [Fact]
    public void IdentitiesTurnIntoStringsAndBackWithPlayerTheDefault()
    {
        // Only Master becomes master and every other identity, Offline included, becomes player;
        // only the exact lowercase master parses back to Master, and capitalised Master or null
        // default to Player.
        Assert.Equal("master", CommonUtile.Identity2String(Identity.Master));
        Assert.Equal("player", CommonUtile.Identity2String(Identity.Player));
        Assert.Equal("player", CommonUtile.Identity2String(Identity.Offline));
        Assert.Equal(Identity.Master, CommonUtile.String2Identity("master"));
        Assert.Equal(Identity.Player, CommonUtile.String2Identity("player"));
        Assert.Equal(Identity.Player, CommonUtile.String2Identity("Master"));
        Assert.Equal(Identity.Player, CommonUtile.String2Identity(null));
    }

    /// <summary>
    /// Builds Blink and an inactive Panel under Loader, with loading/vica beneath it and a separate
    /// Status text as textNormal; the CommonCameraBlink is handed back through the one-slot array.
    /// </summary>
    static Transform Loader(CommonCameraBlink[] blink)
    {
        Transform loader = null;
        Load(() =>
        {
            blink[0] = Add<CommonCameraBlink>("Blink");
            loader = Scenes.Make("Loader").transform;
            GameObject panel = Scenes.Make("Panel", loader.gameObject);
            panel.SetActive(false);
            panel.AddComponent<Image>();
            panel.AddComponent<LoadScenesSetting>();
            GameObject vica = Scenes.Make("vica", Scenes.Make("loading", panel));
            vica.AddComponent<Text>();
            vica.AddComponent<simplerotate>();
            vica.AddComponent<Image>();
            vica.AddComponent<loadingbar>();
            LoadingText text = vica.AddComponent<LoadingText>();
            text.textNormal = Add<Text>("Status");
        });
        return loader;
    }

    /// <summary>
    /// For _Begin the status changes at 30, 65 and 85, and 29, 64 and 84 check the last value of
    /// each lower band; for 720301 each of the points 0, 30, 65 and 100 has its own text.
    /// </summary>
    [Theory]
    [InlineData("_Begin", 29, "初始化连接")]
    [InlineData("_Begin", 30, "连接中")]
    [InlineData("_Begin", 64, "连接中")]
    [InlineData("_Begin", 65, "校验连接信息")]
    [InlineData("_Begin", 84, "校验连接信息")]
    [InlineData("_Begin", 85, "完成中")]
    [InlineData("720301", 0, "初始化课程场景")]
    [InlineData("720301", 30, "预载课件和动画")]
    [InlineData("720301", 65, "调整镜头效果")]
    [InlineData("720301", 100, "合成场景")]
    public void LoadingTextFollowsTheProgressBand(string scene, int progress, string status)
    {
        CommonCameraBlink[] blink = new CommonCameraBlink[1];
        Transform loader = Loader(blink);
        Transform vica = loader.Find("Panel/loading/vica");
        blink[0].showBlink(scene, vica, progress);
        blink[0].showBlinkBar(scene, vica, progress);
        Assert.Equal(status, vica.GetComponent<LoadingText>().textNormal.text);
        // The panel is activated before the frame; after it, 65 must show as 65% with a fill of
        // 0.65.
        loader.Find("Panel").gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal(progress + "%", vica.GetComponent<Text>().text);
        Assert.Equal(progress / 100f, vica.GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void InitBlinkShowsTheMaskAndResetsTheTextOrSpeedsTheSpinner()
    {
        CommonCameraBlink[] blink = new CommonCameraBlink[1];
        Transform loader = Loader(blink);
        Transform vica = loader.Find("Panel/loading/vica");
        // Progress is first set to 70, so that the reset to 0 with empty text after initBlink can
        // be seen.
        blink[0].showBlink("_Begin", vica, 70);
        blink[0].initBlink("_Begin", loader);
        GameObject panel = loader.Find("Panel").gameObject;
        Assert.True(panel.activeSelf);
        // initBlink activates the panel but disables its Image and marks LoadScenesSetting closed.
        Assert.False(panel.GetComponent<Image>().enabled);
        Assert.True(panel.GetComponent<LoadScenesSetting>().isClose);
        Assert.Equal(0f, vica.GetComponent<LoadingText>().displayProgress);
        Assert.Equal("", vica.GetComponent<LoadingText>().textNormal.text);
        // For 720301, a single frame must turn the spinner 5 degrees about z.
        blink[0].initBlink("720301", loader);
        Engine.Frame();
        Assert.Equal(5, vica.localEulerAngles.z, 3);
    }

    [Fact]
    public void SingletonFindsTheOneInTheSceneOrMakesOneThatLastsAndIsNullOnceDestroyed()
    {
        // A placed instance is found by name; a missing one is created and survives Engine.Reset
        // as the same object; after Destroy, Instance returns null instead of making a new one.
        Load(() => Add<Placed>("Placed"));
        Assert.Equal("Placed", Singleton<Placed>.Instance.name);
        Made made = Singleton<Made>.Instance;
        Engine.Reset();
        Assert.Same(made, Singleton<Made>.Instance);
        Assert.NotNull(GameObject.Find(made.name));
        Object.Destroy(made.gameObject);
        Assert.Null(Singleton<Made>.Instance);
    }
}
