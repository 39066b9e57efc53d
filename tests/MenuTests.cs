/*
 * Drives the example's menu flow from start to habitat and back through the World base, which
 * resets the engine and the game's statics before each test. Most tests begin with Host.Start, and
 * a few load a level or build objects directly. Input goes in as taps or held mouse states at
 * world positions, and time moves on through Wait and Engine.Frames. Results are read back from
 * printed lines such as [audio], [scene] and click messages, from objects found by name, from the
 * loaded level name and from the controller's static flags. Waits are sized so that intros, fades
 * and scene loads finish before the next check.
 */
using UnityEngine;
using Xunit;

/// <summary>Start, home, level select, quit and back, through the example's scenes.</summary>
public class MenuTests : World
{
    [Fact]
    public void StartMakesTheControllerAndShowsHome()
    {
        Host.Start();
        Engine.Frames(1);
        GameObject control = Find("EnvironControl");
        Assert.NotNull(control.GetComponent<AniInterfaceControl>());
        // The component on EnvironControl and the static getSingleton must be one and the same
        // instance.
        Assert.Same(control.GetComponent<AniInterfaceControl>(), AniInterfaceControl.getSingleton);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.NotNull(Find("Title"));
        Assert.NotNull(Find("Next"));
        Assert.NotNull(Find("HomeButton"));
        // The controller set the sound path.
        AniSound.button_kaishi_dianji();
        Assert.True(Saw("[audio] button_kaishi_dianji"));
        NoExceptions();
    }

    [Fact]
    public void NextTakesTapsOnlyAfterItsIntroAndLoadsLevels()
    {
        Host.Start();
        // A tap on Next before its intro ends must be ignored, and after one second the intro
        // reports complete and the same tap is taken.
        Tap(0, -2);
        Assert.False(Saw("click next button"));
        Wait(1);
        Assert.True(Saw("next button complete"));
        Tap(0, -2);
        Assert.True(Saw("click next button"));
        Assert.True(Find("Next").transform.Find("pClickScale").gameObject.activeSelf);
        // Control is locked while the click plays, so a further tap then is not counted again, and
        // half a second later Levels is loaded and control is back.
        Assert.False(AniInterfaceControl.isCanControl());
        Tap(0, -2);
        Assert.Equal(1, Count("click next button"));
        Wait(0.5f);
        Assert.True(Saw("[scene] Levels"));
        Assert.True(AniInterfaceControl.isCanControl());
    }

    [Fact]
    public void HabitatButtonEasesWhilePressedAndLoadsItsHabitat()
    {
        Host.Start();
        Load("Levels");
        Wait(0.6f);
        Assert.True(Saw("[audio] bgm_02"));
        Transform ocean = Find("Ocean").transform;
        // Holding the mouse on the Ocean button for 0.3 s eases its scale to between 1.05 and
        // 1.15, and releasing it eases the scale back toward 1 and fires the click.
        Engine.SetMouse(Camera.main.WorldToScreenPoint(ocean.position), true);
        Wait(0.3f);
        Assert.InRange(ocean.localScale.x, 1.05f, 1.15f);
        Engine.SetMouse(Camera.main.WorldToScreenPoint(ocean.position), false);
        Wait(0.3f);
        Assert.InRange(ocean.localScale.x, 1f, 1.05f);
        Assert.True(Saw("[audio] button_kaishi_dianji"));
        Assert.True(Saw("[audio] window_moshi"));
        // Right after the click the music has stopped and a level load is under way, and 1.5 s
        // later the Animals scene holds the ocean game clone and plays its own music.
        Assert.False(AniSound.Single.IsBackgroundMusicPlaying());
        Assert.True(AniSceneLoading.IsLevelLoading());
        Wait(1.5f);
        Assert.True(Saw("[scene] Animals"));
        Assert.True(Saw("[audio] bgm_05"));
        Assert.NotNull(Find("GameOcean(Clone)/24Haima"));
        NoExceptions();
    }

    /// <summary>
    /// Each row pairs a habitat with its music clip and one animal expected under its clone, so
    /// Forest must give "GameForest(Clone)/01Houzi".
    /// </summary>
    [Theory]
    [InlineData(AniInterfaceControl.GameScene.Forest, "bgm_02", "01Houzi")]
    [InlineData(AniInterfaceControl.GameScene.Africa, "bgm_03", "07Shizi")]
    [InlineData(AniInterfaceControl.GameScene.Farm, "bgm_04", "13Ji")]
    public void EachHabitatHasItsMusicAndAnimals(AniInterfaceControl.GameScene scene, string music, string animal)
    {
        Host.Start();
        Habitat(scene);
        Assert.True(Saw("[audio] " + music));
        Assert.NotNull(Find("Game" + scene + "(Clone)/" + animal));
    }

    [Fact]
    public void HabitatButtonsIgnoreTouchesWhileTheAdPanelExists()
    {
        Host.Start();
        Load("Levels");
        // A PanelAd under UIRoot under Ad is built by hand, and while it exists a tap on the
        // habitat at x = -3.6 plays no click sound. Once Ad is destroyed and a frame has passed,
        // the same tap does play it.
        new GameObject("PanelAd").transform.parent = new GameObject("UIRoot").transform;
        Find("UIRoot").transform.parent = new GameObject("Ad").transform;
        Wait(0.2f);
        Tap(-3.6f, 0);
        Assert.False(Saw("[audio] button_kaishi_dianji"));
        Object.Destroy(Find("Ad"));
        Engine.Frames(1);
        Tap(-3.6f, 0);
        Assert.True(Saw("[audio] button_kaishi_dianji"));
    }

    [Fact]
    public void QuitButtonsEndTheGame()
    {
        Host.Start();
        Wait(1);
        Tap(4.5f, 3.2f);
        Assert.True(Saw("Home button onclick"));
        Assert.True(Engine.QuitRequested);

        // The World constructor runs once per test, so the second half needs its own engine reset
        // and scene registration.
        Engine.Reset();
        Scenes.Register();
        Load("Levels");
        Wait(0.2f);
        Tap(-4.5f, 3.2f);
        Assert.True(Saw("Back button onclick"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void QuitButtonHidesOnIPhone()
    {
        // No Host.Start here: only the platform is set before Levels is loaded, and its Quit
        // object must then be absent.
        Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
        Load("Levels");
        Assert.Null(Find("Quit"));
    }

    [Fact]
    public void BackStopsTheMusicAndReturnsToLevelsThroughTheOverlay()
    {
        Host.Start();
        Habitat(AniInterfaceControl.GameScene.Forest);
        Tap(-4.6f, 3.3f);
        Assert.True(Saw("[audio] button_fanhui_dianji"));
        Assert.False(AniSound.Single.IsBackgroundMusicPlaying());
        Assert.True(AniSceneLoading.IsLevelLoading());
        // A second back tap during the load is ignored, so the back sound is counted only once.
        Tap(-4.6f, 3.3f);
        Assert.Equal(1, Count("[audio] button_fanhui_dianji"));
        Wait(1);
        Assert.Equal("Levels", Application.loadedLevelName);
        Assert.True(AniInterfaceControl.isCanControl());
    }

    [Fact]
    public void LevelBackButtonReturnsHome()
    {
        Host.Start();
        Load("Levels");
        // The level back handler is called directly rather than through a tap, and 1.1 s is
        // allowed for Home to load.
        AniInterfaceControl.OnLevelBackButton();
        Wait(1.1f);
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void ANewerControllerOrOverlayStaysCurrentWhenTheOlderIsDestroyed()
    {
        // Destroying the older of two AniGameLevels must not clear Single, which still has to
        // point at the newer one.
        AniGameLevels older = new GameObject("older").AddComponent<AniGameLevels>();
        AniGameLevels newer = new GameObject("newer").AddComponent<AniGameLevels>();
        Object.Destroy(older.gameObject);
        Engine.Frames(1);
        Assert.Same(newer, AniGameLevels.Single);

        // Input must still be blocked 0.7 s after the second request, which is 1.2 s after the
        // first.
        AniSceneLoading.get();
        Wait(0.5f);
        AniSceneLoading.get();
        Wait(0.7f);
        Assert.True(AniInterfaceControl.IsCannotClick());
    }
}
