// Unity's part of the start: the game's four scenes, laid out as the editor would have them (objects,
// components and inspector fields). The tests build the very same scenes.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["splash"] = Splash;
        Engine.scenes["mainmenu"] = MainMenu;
        Engine.scenes["loadingPage"] = () => Add<loadingScript1>("loading");
        Engine.scenes["gameScene"] = GameScene;
    }

    public static void Splash()
    {
        var splash = Add<TimedScript>("splash");
        splash.SceneName = "mainmenu";
        splash.SplashTime = 5;
    }

    public static void MainMenu()
    {
        var exit = Add<exitApp>("exitApp");
        exit.btnPnl = new GameObject("btnPnl");
        exit.exitBtn = new GameObject("exitBtn");
        exit.exitPop = Inactive("exitPop");
        exit.yesBtn = new GameObject("yesBtn");
        exit.noBtn = new GameObject("noBtn");
        Add<help>("help").a = new GameObject("hint");
    }

    public static void GameScene()
    {
        var race = Add<NewBehaviourScript1>("race");
        race.lvltxt = Add<UILabel>("lvltxt");
        race.lapstxt = Add<UILabel>("lapstxt");
        race.cointxt = Add<UILabel>("cointxt");
        race.timer = Add<UILabel>("timer");
        race.level = Add<UILabel>("level");
        race.Coins = Add<UILabel>("Coins");
        race.BestTime = Add<UILabel>("BestTime");
        race.reset = new GameObject("reset");
        race.pauseBtn = new GameObject("PauseBtn");
        race.PlayBtn = Inactive("PlayBtn");
        race.MoreGames = new GameObject("MoreGBtn");
        race.moreGamesBtn2 = new GameObject("MoreGBtn");
        race.ReloadBtn = new GameObject("reloadBtn");
        race.NextBtn = new GameObject("nextBtn");
        race.MainMenuBtn = new GameObject("mainmenuBtn");
        race.soundoffBtn = new GameObject("SoundOff");
        race.soundonBtn = new GameObject("SoundOn");
        race.popup = new GameObject("popup");
        race.mainScreenPanel = new GameObject("mainScreenPanel");
        race.GameOverPanel = Inactive("GameOverPanel");
        race.finishPanel = Inactive("finishPanel");
        race.crashPanel = Inactive("crashPanel");
        race.musicBg = Add<AudioSource>("musicBg").gameObject;
        var gameOverSound = Add<AudioSource>("gameOver");
        gameOverSound.enabled = false;
        race.gameOver = gameOverSound.gameObject;
        race.Levels = new[] { new GameObject("Level1"), new GameObject("Level2"), new GameObject("Level3") };
        race.checkPoint = new[] { At("checkPoint", 0, 0, 0), At("checkPoint", 100, 0, 0), At("checkPoint", 200, 0, 0) };
        race.checkPoint1 = new[] { At("checkPoint1", 10, 0, 5), At("checkPoint1", 110, 0, 5), At("checkPoint1", 210, 0, 5) };
        race.car = new GameObject("car") { tag = "Player" };
        race.car.AddComponent<Collider>();

        var rider = Add<MotorAnimation>("rider");
        rider.gameObject.AddComponent<Animation>();
        rider.player = rider.transform;
        rider.animations = new MotorAnimation.Animations
        {
            idel = Clip("idel"), right = Clip("right"), left = Clip("left"), jump = Clip("jump"), crash = Clip("crash"), won = Clip("won"),
        };

        var wheel = Add<rotateSteer>("steeringWheel");
        wheel.transform.position = new Vector3(100, 100, 0);
        wheel.camera = Add<Camera>("uiCamera");

        var exit = Add<ExitApp>("ExitApp");
        exit.yesBtn = new GameObject("yesBtn");
        exit.noBtn = new GameObject("noBtn");
        exit.exitMainMenuBtn = new GameObject("exitMainMenuBtn");
        exit.exitPop = Inactive("exitPop");

        Add<AdmobVNTIS>("AdmobVNTISObject");

        var finish = Add<gamefinishScripts>("finishLine");
        finish.lapstxt = race.lapstxt;
        finish.lappopup = Add<UILabel>("lappopup");
        var coinEffect = new GameObject("coinEffect");
        finish.coins1 = Pickup("coins1", 20);
        finish.coins1.AddComponent<CoinGet>().effect = coinEffect;
        finish.coins2 = Pickup("coins2", 40);
        finish.coins2.AddComponent<CoinGet>().effect = coinEffect;
        Pickup("timeBonus", 60).AddComponent<TimeGet>().effect = new GameObject("timeEffect");

        Add<GenrateSprakes>("wall").sparks = new GameObject("sparks");
        var zone = Add<SwitchCamera>("cameraZone");
        zone.cameramain = Add<Camera>("mainCamera").gameObject;
        zone.camera2 = Add<Camera>("camera2").gameObject;
        zone.camera2.SetActive(false);

        var patterns = Add<PatterCheck>("ptChk");
        patterns.lastPoint = race.checkPoint1[0];
        var offCollider = Add<BoxCollider>("offColliderL1").gameObject;
        foreach (var name in new[] { "31", "33" })
        {
            var checkpoint = Add<cube3>(name);
            checkpoint.transform.position = new Vector3(name == "31" ? 30 : 60, 0, 40);
            checkpoint.ptChk = patterns.gameObject;
            checkpoint.offColliderL1 = offCollider;
        }

        Add<turnoff>("turnoff");
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Inactive(string name)
    {
        var inactive = new GameObject(name);
        inactive.SetActive(false);
        return inactive;
    }

    static GameObject At(string name, float x, float y, float z)
    {
        var placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    static AnimationClip Clip(string name)
    {
        return new AnimationClip { name = name };
    }

    /// <summary>
    /// A coin or time bonus on the track, shown by its renderer, with its trigger collider.
    /// </summary>
    static GameObject Pickup(string name, float x)
    {
        var pickup = At(name, x, 0, 0);
        pickup.AddComponent<Renderer>();
        pickup.AddComponent<Collider>();
        return pickup;
    }
}
