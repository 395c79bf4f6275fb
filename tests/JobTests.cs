using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, in its order.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void SplashSetsFirstRunDefaultsKeepsTheScreenAwakeAndLoadsTheMenu()
    {
        Screen.sleepTimeout = 0;
        Load("splash");
        foreach (var key in new[] { "level", "snd", "music", "vib" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Play(4.75f);
        Assert.Equal("splash", Application.loadedLevelName);
        Play(FrameSeconds);
        Assert.Equal("mainmenu", Application.loadedLevelName);

        PlayerPrefs.SetInt("snd", 0);
        Load("splash");
        Assert.Equal(0, PlayerPrefs.GetInt("snd"));
    }

    [Fact]
    public void MenuExitDialogHidesThePanelBringsItBackOnNoAndQuitsOnYes()
    {
        Load("mainmenu");
        var exit = Script<exitApp>("exitApp");
        Click(exit.exitBtn);
        Assert.False(exit.btnPnl.activeSelf);
        Assert.True(exit.exitPop.activeSelf);
        Click(exit.noBtn);
        Assert.True(exit.btnPnl.activeSelf);
        Assert.False(exit.exitPop.activeSelf);

        // Escape opens it on any platform, here the editor.
        Input.pressed.Add(KeyCode.Escape);
        Engine.Frame(FrameSeconds);
        Assert.False(exit.btnPnl.activeSelf);
        Assert.True(exit.exitPop.activeSelf);
        Click(exit.yesBtn);
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void HintRocksOnZAndBack()
    {
        Load("mainmenu");
        var hint = GameObject.Find("hint");
        Play(2);
        Assert.InRange(ZDegrees(hint), 3.5, 3.6);
        Play(2);
        Assert.InRange(ZDegrees(hint), 0, 0.1);
    }

    [Fact]
    public void LoadingPageRestoresTimeAndActivatesTheRace()
    {
        Time.timeScale = 0;
        Engine.Load("loadingPage");
        Assert.Equal("loadingPage", Application.loadedLevelName);
        Engine.Frame(FrameSeconds);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("loadingPage", Application.loadedLevelName);
        Engine.Frame(FrameSeconds);
        Assert.Equal("gameScene", Application.loadedLevelName);
    }

    [Fact]
    public void RaceSetUpFollowsThePickedLevel()
    {
        Application.platform = RuntimePlatform.Android;
        PlayerPrefs.SetInt("snd", 0);
        var race = Race(5);
        Assert.Equal("0/2", race.lapstxt.text);
        Assert.Equal(new[] { false, true, false }, race.Levels.Select(l => l.activeSelf));
        Assert.Equal(8.78f, PlayerPrefs.GetFloat("distance"));
        Assert.Equal(2.72f, PlayerPrefs.GetFloat("height"));
        Assert.Equal(race.checkPoint[1].transform.position, race.car.transform.position);
        Assert.Equal(Quaternion.Euler(0, 20, 0), race.car.transform.rotation);
        Assert.Equal("Level 5", race.level.text);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(race.soundoffBtn.activeSelf);
        Assert.False(race.soundonBtn.activeSelf);
        Assert.True(Script<AdmobVNTIS>("AdmobVNTISObject").bannerAsked);
        Assert.Equal("79", race.timer.text);
    }

    [Fact]
    public void CountdownTicksAndTimeOverFreezesTheGame()
    {
        PlayerPrefs.SetInt("snd", 1);
        var race = Race(1);
        NewBehaviourScript1.score = 30;
        Play(1);
        Assert.Equal("78", race.timer.text);
        Assert.Equal("30", race.cointxt.text);
        Play(78);
        Assert.Equal("0", race.timer.text);
        Assert.False(race.crashPanel.activeSelf);
        Play(1);
        Assert.True(race.crashPanel.activeSelf);
        Assert.True(race.GameOverPanel.activeSelf);
        Assert.False(race.mainScreenPanel.activeSelf);
        Assert.True(race.gameOver.GetComponent<AudioSource>().enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseHoldsTheCountdownMutedAndPlayResumes()
    {
        PlayerPrefs.SetInt("snd", 1);
        var race = Race(1);
        Click(race.pauseBtn);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(race.PlayBtn.activeSelf);
        Assert.False(race.pauseBtn.activeSelf);
        Play(3);
        Assert.Equal("79", race.timer.text);

        Click(race.PlayBtn);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(race.PlayBtn.activeSelf);
        Assert.True(race.pauseBtn.activeSelf);
        Play(1);
        Assert.Equal("78", race.timer.text);
    }

    [Fact]
    public void SoundButtonsSwapAndSaveAndMusicPlaysOnlyWhileOn()
    {
        PlayerPrefs.SetInt("snd", 1);
        var race = Race(1);
        var music = race.musicBg.GetComponent<AudioSource>();
        Assert.False(music.enabled);
        PlayerPrefs.SetInt("music", 1);
        Engine.Frame(FrameSeconds);
        Assert.True(music.enabled);

        Click(race.soundonBtn);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("snd"));
        Assert.True(race.soundoffBtn.activeSelf);
        Assert.False(race.soundonBtn.activeSelf);
        Click(race.soundoffBtn);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("snd"));
        Assert.False(race.soundoffBtn.activeSelf);
        Assert.True(race.soundonBtn.activeSelf);
    }

    [Fact]
    public void ResetPutsTheCarAtTheTracksRespawnPoint()
    {
        var race = Race(2);
        race.car.transform.position = new Vector3(5, 5, 5);
        race.car.transform.rotation = Quaternion.identity;
        Click(race.reset);
        Assert.Equal(race.checkPoint1[1].transform.position, race.car.transform.position);
        Assert.Equal(Quaternion.Euler(0, 20, 0), race.car.transform.rotation);
    }

    [Fact]
    public void FinishShowsTheResultSavesItAndUnlocksTheNextLevel()
    {
        var race = Race(4);
        NewBehaviourScript1.score = 50;
        Play(45);
        CrossLine(3);
        Assert.Equal("Level 4 Complete", race.lvltxt.text);
        Assert.Equal("5", race.Coins.text);
        Assert.Equal("Your Time is 34", race.BestTime.text);
        Assert.Equal(34, PlayerPrefs.GetFloat("hscore"));
        Assert.Equal("|||1|||||", PlayerPrefs.GetString("starData"));
        Assert.Equal(1, PlayerPrefs.GetInt("l4star"));
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.True(race.finishPanel.activeSelf);
        Assert.True(race.NextBtn.activeSelf);
        Assert.False(race.ReloadBtn.activeSelf);
        Assert.Equal(0, Time.timeScale);

        // Replaying an earlier level keeps the later one unlocked.
        Race(2);
        CrossLine(2);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void LevelNineFinishesTheGameWithReload()
    {
        var race = Race(9);
        CrossLine(4);
        Assert.Equal("Game Finished\nTap More Games", race.level.text);
        Assert.True(race.finishPanel.activeSelf);
        Assert.False(race.NextBtn.activeSelf);
        Assert.True(race.ReloadBtn.activeSelf);
    }

    [Fact]
    public void AfterRaceButtonsLoadTheNextOrSameLevelTheMenuOrTheStore()
    {
        var race = Race(4);
        CrossLine(3);
        Click(race.NextBtn);
        Engine.Frame(FrameSeconds);
        Assert.Equal("loadingPage", Application.loadedLevelName);
        Play(0.75f);
        race = Script<NewBehaviourScript1>("race");
        Assert.Equal("Level 5", race.level.text);

        Click(race.MoreGames);
        Assert.StartsWith("market://", Application.urlOpened);
        Click(race.ReloadBtn);
        Play(1);
        race = Script<NewBehaviourScript1>("race");
        Assert.Equal("Level 5", race.level.text);
        Click(race.MainMenuBtn);
        Engine.Frame(FrameSeconds);
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void CoinPickupScoresTenAndIsGoneAfterASecond()
    {
        Race(1);
        var coin = GameObject.Find("coins1");
        Touch("coins1");
        Touch("coins1");
        Assert.Equal(10, NewBehaviourScript1.score);
        Assert.False(coin.renderer.enabled);
        Assert.NotNull(GameObject.Find("coinEffect(Clone)"));
        Play(1);
        Assert.Null(GameObject.Find("coins1"));
        Assert.Null(GameObject.Find("coinEffect(Clone)"));
    }

    [Fact]
    public void TimeBonusAddsTwentyFiveSecondsAndIsGoneAfterASecond()
    {
        Race(1);
        Touch("timeBonus");
        Assert.Equal(104, NewBehaviourScript1.baseTime);
        Assert.NotNull(GameObject.Find("timeEffect(Clone)"));
        Play(1);
        Assert.Null(GameObject.Find("timeBonus"));
        Assert.Null(GameObject.Find("timeEffect(Clone)"));
    }

    [Fact]
    public void FinishLineSwapsCoinGroupsAndCountsLaps()
    {
        var race = Race(7);
        var line = Script<gamefinishScripts>("finishLine");
        CrossLine(1);
        Assert.False(line.coins1.activeSelf);
        Assert.True(line.coins2.activeSelf);
        CrossLine(1);
        Assert.True(line.coins1.activeSelf);
        Assert.Equal("1/3", race.lapstxt.text);
        Assert.Equal("Lap 1 Completed", line.lappopup.text);
        Play(1);
        Assert.Equal("", line.lappopup.text);
        CrossLine(1);
        Assert.Equal("2/3", race.lapstxt.text);
        Assert.Equal("Lap 2 Completed", line.lappopup.text);
        CrossLine(1);
        Assert.Equal("3/3", race.lapstxt.text);
        Assert.True(race.finishPanel.activeSelf);
    }

    [Fact]
    public void CheckpointMovesTheRespawnPointAndFlagsTheWrongWay()
    {
        var race = Race(1);
        GameObject.Find("31").transform.rotation = Quaternion.Euler(0, 90, 0);
        PassCheckpoint("31");
        Assert.Equal(90, cube3.angle, 3);
        Assert.True(cube3.wrongWay);
        Assert.Equal(GameObject.Find("31").transform.position, Script<PatterCheck>("ptChk").lastPoint.transform.position);
        Engine.Frame(FrameSeconds);
        Assert.True(race.popup.activeSelf);
    }

    [Fact]
    public void WallHitSparksAtTheFirstContactForASecond()
    {
        Race(1);
        var hit = new Collision
        {
            gameObject = GameObject.Find("car"),
            contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3) }, new ContactPoint() },
        };
        GameObject.Find("wall").SendMessage("OnCollisionEnter", hit);
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("sparks(Clone)").transform.position);
        Play(1);
        Assert.Null(GameObject.Find("sparks(Clone)"));
    }

    [Fact]
    public void CameraZoneShowsCameraTwoWhileInside()
    {
        Race(1);
        var zone = Script<SwitchCamera>("cameraZone");
        Touch("cameraZone");
        Assert.True(zone.camera2.activeSelf);
        Assert.False(zone.cameramain.activeSelf);
        Touch("cameraZone", "OnTriggerExit");
        Assert.False(zone.camera2.activeSelf);
        Assert.True(zone.cameramain.activeSelf);
    }

    [Fact]
    public void RiderLeansWithTheTiltOnAndroid()
    {
        Application.platform = RuntimePlatform.Android;
        Race(1);
        var animation = GameObject.Find("rider").GetComponent<Animation>();
        Input.axes["Horizontal"] = -1;
        foreach (var (tilt, clip) in new[] { (0.5f, "right"), (-0.2f, "left"), (0.05f, "idel") })
        {
            Input.acceleration = new Vector3(tilt, 0, 0);
            Engine.Frame(FrameSeconds);
            Assert.True(animation.IsPlaying(clip));
        }
    }

    [Fact]
    public void SteeringWheelTurnsWithTheDragAndSpringsBack()
    {
        Race(1);
        var wheel = GameObject.Find("steeringWheel");
        Finger(wheel, "OnPress", true, 100, 150);
        Finger(wheel, "OnDrag", new Vector2(50, -50), 150, 100);
        Assert.Equal(Quaternion.Euler(0, 0, -90), wheel.transform.rotation);
        Assert.Equal(0.18f, PlayerPrefs.GetFloat("ster"));
        Finger(wheel, "OnPress", false, 150, 100);
        Play(0.5f);
        Assert.Equal(Quaternion.identity, wheel.transform.rotation);
        Assert.Equal(0, wheel.GetComponent<rotateSteer>().wheelAngleScaledToOne);
        Assert.Equal(0, PlayerPrefs.GetFloat("ster"));
    }

    [Fact]
    public void InGameExitDialogOpensOnBackAndItsButtonsWork()
    {
        Application.platform = RuntimePlatform.Android;
        Race(1);
        var exit = Script<ExitApp>("ExitApp");
        Input.held.Add(KeyCode.Escape);
        Engine.Frame(FrameSeconds);
        Assert.True(exit.exitPop.activeSelf);
        Input.held.Clear();
        Click(exit.noBtn);
        Assert.False(exit.exitPop.activeSelf);
        Click(exit.yesBtn);
        Assert.True(Application.quitAsked);
        Click(exit.exitMainMenuBtn);
        Engine.Frame(FrameSeconds);
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(3, false)]
    [InlineData(4, true)]
    public void LevelGatedObjectIsHiddenOnLevelsOneToThree(int level, bool shown)
    {
        Race(level);
        Assert.Equal(shown, GameObject.Find("turnoff") != null);
    }

    static double ZDegrees(GameObject target)
    {
        return 2 * Math.Atan2(target.transform.rotation.z, target.transform.rotation.w) * 180 / Math.PI;
    }
}
