/*
 * Checks edge rules: which completions raise CurrentLevel, the last level's cap, the timer's
 * minus-one threshold, an ad ending with both fail flags set, and how thrown objects sound and
 * destroy themselves.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void UnlockingAdvancesOnlyFromTheLatestLevelAndStopsAtTheLast()
    {
        // Completing level index 0 while CurrentLevel is 3 leaves it at 3 with no rate panel; only
        // finishing the latest unlocked level advances.
        Level(0, 3);
        Do("enter Destination1 Gangster1", "enter FinalDestination Gangster1");
        Assert.Equal(3, Pref("CurrentLevel"));
        Assert.False(Shown("RatePanel"));
        Do("tap Next", "wait 0.1");
        Assert.Equal(1, Pref("LevelNo"));
        Do("tap MainMenu", "wait 0.1");
        Level(8, 8);
        // On the last level, index 8, completion keeps CurrentLevel at 8 and Next replays it
        // instead of moving past the end.
        Do("tap Hit", "tap Hit", "tap Hit", "wait 3");
        Assert.Equal(8, Pref("CurrentLevel"));
        Do("tap Next", "wait 0.1");
        Assert.Equal(8, Pref("LevelNo"));
        Do("wait 9", "tap Pause", "tap MainMenu", "wait 0.1");
        Level(0, 8);
        Do("enter Trap Gangster1", "tap Skip", "wait 3.1");
        Assert.Equal(8, Pref("CurrentLevel"));
        Assert.Equal(1, Pref("LevelNo"));
    }

    [Fact]
    public void TimerShowsMinutesAndTimesUpOnlyBelowMinusOne()
    {
        Level(1);
        Assert.StartsWith("01:2", Text("Time"));
        while (Text("Time") != "00:00")
        {
            Do("wait 1");
        }
        // The display holds at 00:00 while the clock goes negative: 1.4 more seconds is not enough
        // for times-up and 2.1 is, which brackets the minus-one threshold.
        Do("wait 1.4");
        Assert.Equal("00:00", Text("Time"));
        Assert.False(Shown("TimesUpScreen"));
        Do("wait 0.7");
        Assert.True(Shown("TimesUpScreen"));
    }

    [Fact]
    public void AnAdWithBothFlagsSkipsTheLevelAndClearsThem()
    {
        Level(0, 0);
        Do("wait 61", "tap ExtraTime", "enter Trap Gangster1", "tap Skip");
        // Time ran out, ExtraTime started its ad and the trap failed the level before it ended, so
        // both flags are up; the finished ad then counts as a skip and clears them.
        Assert.True(GamePlay.fail && GamePlay.timesof);
        Do("wait 3", "wait 1");
        Assert.Equal(1, Pref("LevelNo"));
        Assert.False(GamePlay.fail || InitializeVungle.rewardedAd);
    }

    [Fact]
    public void BallHitsPlayTheirSoundAndDestroyAllButAPlayerHit()
    {
        Level(2);
        Throw("Box", "Hero3");
        Do("wait 0.5");
        Assert.True(Shown("Box(Clone)"));
        // A box that hit the player survives, but hitting anything else plays that target's sound
        // and destroys the box within 0.3 seconds.
        Do("hit Box(Clone) Box6");
        Assert.True(Find("C2Sound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("C1Sound").GetComponent<AudioSource>().isPlaying);
        Do("wait 0.3");
        Assert.False(Shown("Box(Clone)"));
        Throw("Box", "Car1");
        Assert.True(Find("C1Sound").GetComponent<AudioSource>().isPlaying);
        Do("wait 0.3");
        Assert.False(Shown("Box(Clone)"));
    }

    [Fact]
    public void OrangeHitsIgnoreEnemiesAndDestroyOnPlayerAtOnce()
    {
        Level(3);
        GameObject orange = Find("Orange(Clone)");
        Do("hit Orange(Clone) Child1", "wait 1");
        Assert.True(orange != null);
        Assert.False(Find("C12Sound").GetComponent<AudioSource>().isPlaying);
        // On Ball6 the orange plays C12Sound and goes between 0.2 and 0.3 seconds later; on the
        // hero it goes at once, counts one hit and shrinks the bar from 0.1 to 0.08.
        Do("hit Orange(Clone) Ball6", "wait 0.2");
        Assert.True(Find("C12Sound").GetComponent<AudioSource>().isPlaying);
        Assert.True(orange != null);
        Do("wait 0.1");
        Assert.True(orange == null);
        orange = Find("Orange(Clone)");
        Do("hit Orange(Clone) Hero4");
        Assert.True(orange == null);
        Assert.True(Find("C11Sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Find("Hero4").GetComponent<HealthDecrese>().count);
        Assert.Equal(0.08f, Find("HeroHealth").transform.localScale.x, 3);
    }
}
