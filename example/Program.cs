// The start: does Unity's part and no more. It registers the scenes, runs frames and hands on what
// a player on Android does: picks level N (1 when none is given) in the menu and races it.
using System;
using UnityEngine;

public static class Program
{
    const float FrameSeconds = 0.25f;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Application.platform = RuntimePlatform.Android;
        Engine.Load("splash");
        while (Application.loadedLevelName != "mainmenu")
            Engine.Frame(FrameSeconds);
        Console.WriteLine("Splash done at " + Time.time + " s; the menu is up");

        // What the menu's level button does.
        coding.levelClicked = args.Length > 0 ? int.Parse(args[0]) : 1;
        Application.LoadLevel("loadingPage");
        while (Application.loadedLevelName != "gameScene")
            Engine.Frame(FrameSeconds);
        Engine.Frame(FrameSeconds);

        var race = GameObject.Find("race").GetComponent<NewBehaviourScript1>();
        var line = GameObject.Find("finishLine");
        var car = race.car.GetComponent<Collider>();
        Show("race up", race, line);
        line.SendMessage("OnTriggerEnter", car);
        Play(FrameSeconds);
        Show("start line crossed", race, line);
        for (int lap = 1; lap <= 3 && !race.finishPanel.activeSelf; lap++)
        {
            foreach (var pickup in new[] { "coins1", "coins2", "timeBonus" })
                GameObject.Find(pickup)?.SendMessage("OnTriggerEnter", car);
            Play(3);
            Show("pickups taken", race, line);
            line.SendMessage("OnTriggerEnter", car);
            Play(FrameSeconds);
            Show("line crossed", race, line);
        }

        Console.WriteLine();
        Console.WriteLine("Finish panel shown: " + race.finishPanel.activeSelf);
        Console.WriteLine("  " + race.lvltxt.text + " | " + race.level.text.Replace("\n", " "));
        Console.WriteLine("  Coins " + race.Coins.text + " | " + race.BestTime.text);
        Console.WriteLine("  Next shown: " + race.NextBtn.activeSelf + " | Reload shown: " + race.ReloadBtn.activeSelf);
        Console.WriteLine("Saved: hscore " + PlayerPrefs.GetFloat("hscore") + " | starData " + PlayerPrefs.GetString("starData")
            + " | level " + PlayerPrefs.GetInt("level"));
    }

    static void Play(float seconds)
    {
        for (float played = 0; played < seconds; played += FrameSeconds)
            Engine.Frame(FrameSeconds);
    }

    static void Show(string step, NewBehaviourScript1 race, GameObject line)
    {
        Console.WriteLine(step.PadRight(24) + race.level.text.Replace("\n", " ") + " | laps " + race.lapstxt.text + " | time " + race.timer.text
            + " | coins " + race.cointxt.text + " | " + line.GetComponent<gamefinishScripts>().lappopup.text);
    }
}
