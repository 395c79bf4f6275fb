/*
 * These are rule tests that each start a race through the SceneTest helpers and then assert on UI
 * text, panels, static script fields and PlayerPrefs. A test picks a level with Race, advances
 * time with Play, and fires trigger contacts with CrossLine, PassCheckpoint or Touch. Static
 * fields such as NewBehaviourScript1.baseTime and the PatterCheck flags are set between those
 * calls, so where they are set within a test decides what the race sees.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, each case a fault that it catches.
/// </summary>
public class RuleTests : SceneTest
{
    [Theory]
    [InlineData(3, 1)]
    [InlineData(6, 2)]
    [InlineData(7, 3)]
    public void LapTotalFollowsTheLevelGroupAndOnlyTheLastLapCompletes(int level, int laps)
    {
        var race = Race(level);
        Assert.Equal("0/" + laps, race.lapstxt.text);
        // The last of these crossings must still leave the race running. For level 3 (one lap),
        // the first crossing leaves the panel hidden and only the second shows it with "1/1".
        CrossLine(laps);
        Assert.False(race.finishPanel.activeSelf);
        CrossLine(1);
        Assert.Equal(laps + "/" + laps, race.lapstxt.text);
        Assert.True(race.finishPanel.activeSelf);
    }

    [Theory]
    [InlineData(45, "1")]
    [InlineData(30, "2")]
    [InlineData(10, "3")]
    public void StarsRateTheTimeTakenAgainstTheTimeLeftForBothStores(int seconds, string star)
    {
        Race(1);
        // This first crossing comes before the timed seconds, so the star rating covers only the
        // Play span: 45 s gives 1 star and 10 s gives 3.
        CrossLine(1);
        Play(seconds);
        CrossLine(1);
        // Level 1 is stored as field 0 of the pipe-separated starData string and also as the
        // integer key l1star.
        Assert.Equal(star, PlayerPrefs.GetString("starData").Split('|')[0]);
        Assert.Equal(star, PlayerPrefs.GetInt("l1star").ToString());
    }

    [Fact]
    public void StarDataKeepsTheOtherLevelsEntries()
    {
        Race(3);
        Play(45);
        CrossLine(2);
        // Level 3 fills field 2 of the nine fields and leaves the other eight empty.
        Assert.Equal("||1||||||", PlayerPrefs.GetString("starData"));
        PlayerPrefs.SetString("starData", "3|3|3|3|3|3|3|3|3");
        Race(3);
        Play(45);
        CrossLine(2);
        Assert.Equal("3|3|1|3|3|3|3|3|3", PlayerPrefs.GetString("starData"));
    }

    [Fact]
    public void BestTimeIsWrittenOnTheFirstFinishAndRaisedOnlyByABetterOne()
    {
        Race(1);
        // baseTime is set after the race has started, and that value is what gets saved as hscore.
        NewBehaviourScript1.baseTime = 70;
        CrossLine(2);
        Assert.Equal(70, PlayerPrefs.GetFloat("hscore"));
        Race(1);
        NewBehaviourScript1.baseTime = 60;
        CrossLine(2);
        // The lower time of 60 leaves 70 in place, while 75 replaces it, so a higher value counts
        // as better.
        Assert.Equal(70, PlayerPrefs.GetFloat("hscore"));
        Race(1);
        NewBehaviourScript1.baseTime = 75;
        CrossLine(2);
        Assert.Equal(75, PlayerPrefs.GetFloat("hscore"));
    }

    [Fact]
    public void TimeBonusAtZeroKeepsTheRaceGoing()
    {
        var race = Race(1);
        NewBehaviourScript1.baseTime = 1;
        Play(1);
        Assert.Equal("0", race.timer.text);
        Touch("timeBonus");
        Play(1);
        Assert.False(race.crashPanel.activeSelf);
        // After the timer reaches 0, the bonus restores time to 24 instead of letting the race end
        // in a crash.
        Assert.Equal("24", race.timer.text);
    }

    [Fact]
    public void CheckpointsSetTheColliderAndThirtyThreeCountsALapOnceOnly()
    {
        Race(1);
        var collider = GameObject.Find("offColliderL1").GetComponent<BoxCollider>();
        PassCheckpoint("33");
        Assert.True(cube3.wrongWay);
        Assert.False(collider.enabled);
        PassCheckpoint("31");
        Assert.True(collider.enabled);
        Assert.Equal(0, gamefinishScripts.lap);

        // The collider is turned off again so that the later assertion shows the counted lap
        // turning it back on.
        collider.enabled = false;
        for (int pass = 0; pass < 2; pass++)
        {
            // The flags that an earlier checkpoint sets on the right way.
            PatterCheck.pattern1 = true;
            PatterCheck.pattern2 = false;
            PassCheckpoint("33");
        }
        // Two passes with the right-way flags count one lap, not two.
        Assert.Equal(1, gamefinishScripts.lap);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void SteeringWheelPassesOverTouchesNearItsCentreAndStopsAtItsMaximum()
    {
        Race(1);
        var wheel = GameObject.Find("steeringWheel");
        var steer = wheel.GetComponent<rotateSteer>();
        Finger(wheel, "OnPress", true, 100, 150);
        // This touch is 3 units from the centre at (100, 100), so the drag is ignored and the
        // angle stays 0.
        Finger(wheel, "OnDrag", new Vector2(-47, -50), 103, 100);
        Assert.Equal(0, steer.wheelAngleScaledToOne);

        // Two turns clockwise, 40 degrees a step, around the centre at (100, 100).
        for (int step = 1; step <= 18; step++)
        {
            // Eighteen steps of 40 degrees make 720 degrees on a radius of 50, which is enough to
            // reach the clamp at 1. That value is also saved under "ster".
            double angle = step * 40 * Math.PI / 180;
            Finger(wheel, "OnDrag", Vector2.up, 100 + 50 * (float)Math.Sin(angle), 100 + 50 * (float)Math.Cos(angle));
        }
        Assert.Equal(1, steer.wheelAngleScaledToOne);
        Assert.Equal(1, PlayerPrefs.GetFloat("ster"));
    }

    [Fact]
    public void RiderNeedsMoreThanATenthToLeanAndLeansOnlyInGameModeZero()
    {
        Race(1);
        var animation = GameObject.Find("rider").GetComponent<Animation>();
        // An input of 0.5 leans right, while 0.1 is not more than a tenth and stays idle. An input
        // of -1 in game mode 1 also stays idle.
        foreach (var (axis, gameMode, clip) in new[] { (0.5f, 0, "right"), (0.1f, 0, "idel"), (-1f, 1, "idel") })
        {
            PlayerPrefs.SetInt("GameMode", gameMode);
            Input.axes["Horizontal"] = axis;
            Engine.Frame(FrameSeconds);
            Assert.True(animation.IsPlaying(clip));
        }
    }

    [Fact]
    public void InGameExitDialogIgnoresBackOffAndroid()
    {
        Race(1);
        // The base constructor sets the platform to WindowsEditor, so Escape leaves exitPop
        // hidden.
        Input.held.Add(KeyCode.Escape);
        Engine.Frame(FrameSeconds);
        Assert.False(Script<ExitApp>("ExitApp").exitPop.activeSelf);
    }
}
