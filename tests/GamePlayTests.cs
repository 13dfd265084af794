/*
 * Drives the GamePlay scene through Play's scripted commands and checks labels, visibility, saved
 * prefs and hero Animator flags for help, timer, pause, completion, failure and hero moves. Game
 * time moves only through wait commands, so each wait length is part of what a test proves.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Play
{
    [Fact]
    public void LevelTypesItsHelpThenTurnsOnItsControlsAndTimesOut()
    {
        Do("tap Level1", "tap Play", "wait 1", "wait 4");
        Assert.Equal("Level No 1", Text("LevelNoText"));
        Assert.Equal("Walk to the flag and pick up the coins.", Text("LevelHelpText"));
        Assert.Equal("00:59", Text("Time"));
        Assert.False(Shown("CNJoystick"));
        Do("wait 4");
        Assert.False(Shown("LevelHelp"));
        Assert.True(Shown("CNJoystick") && Shown("Camera") && Shown("FightControl"));
        Assert.False(Shown("FlightControl") || Shown("FlightControl2") || Shown("CarControl"));
        // Six seconds pass between the 00:59 and 00:57 readings yet the clock drops only two, so
        // the countdown must hold while the help is up.
        Do("wait 2");
        Assert.Equal("00:57", Text("Time"));
        // Sixty seconds from 00:57 take the clock past minus one, where the timer rule test shows
        // times-up begins.
        Do("wait 60");
        Assert.True(Shown("TimesUpScreen"));
    }

    [Fact]
    public void PauseResumeReplayAndMainMenu()
    {
        Level(0);
        Do("wait 1", "tap Pause");
        string paused = Text("Time");
        Do("wait 3");
        Assert.True(Shown("PauseScreen"));
        Assert.Equal(paused, Text("Time"));
        Assert.Equal(0, AudioListener.volume);
        Do("tap Resume", "wait 2");
        Assert.Equal(1, AudioListener.volume);
        Assert.NotEqual(paused, Text("Time"));
        Do("tap Pause", "tap Replay", "wait 0.5");
        Assert.Equal("Level No 1", Text("LevelNoText"));
        Do("wait 8", "tap Pause", "tap MainMenu", "wait 0.5");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void LevelCompleteUnlocksPaysAsksForARatingAndGoesNext()
    {
        Level(4, 4);
        Do("enter Helipad Hero5");
        Assert.True(Shown("LevelCompleteScreen"));
        Assert.Equal(5, Pref("CurrentLevel"));
        Assert.Equal("400", Text("Coins"));
        Assert.True(Shown("RatePanel"));
        // RateUs goes through Application.OpenURL, whose stub writes the store address to the
        // output Do returns; stripping carriage returns keeps the check independent of the line
        // ending.
        Assert.Equal("open market://details?id=com.example.game\n", Do("tap RateUs").Replace("\r", ""));
        Do("wait 0.5");
        Assert.False(Shown("RatePanel"));
        Do("tap Next", "wait 9");
        Assert.Equal(5, Pref("LevelNo"));
        // Level index 5 is the gift level: four PickPut taps a second apart place both gifts, and
        // six seconds cover its ending.
        Do("tap PickPut", "wait 1", "tap PickPut", "wait 1", "tap PickPut", "wait 1", "tap PickPut", "wait 6");
        Assert.True(Shown("LevelCompleteScreen"));
        Assert.False(Shown("RatePanel"));
    }

    [Fact]
    public void GameOverSkipsWithAnAdAndTimesUpBuysFiftySeconds()
    {
        Level(0, 0);
        Do("enter Trap Gangster1");
        Assert.True(Shown("FailedScreen"));
        // Three seconds cover the stub ad's AdSeconds and one more lets the next level load, which
        // the skip counts as completing level index 0.
        Do("tap Skip", "wait 3", "wait 1");
        Assert.Equal(1, Pref("CurrentLevel"));
        Assert.Equal(1, Pref("LevelNo"));
        Assert.Equal("Level No 2", Text("LevelNoText"));
        Do("wait 8", "wait 91");
        Assert.True(Shown("TimesUpScreen"));
        // ExtraTime plays the same three-second ad; a tenth of a second past it the clock shows
        // 00:49, within the fifty bought seconds.
        Do("tap ExtraTime", "wait 3.1");
        Assert.False(Shown("TimesUpScreen"));
        Assert.Equal("00:49", Text("Time"));
    }

    [Fact]
    public void HeroActionsSetTheirAnimationsAndClearThem()
    {
        Level(4);
        Do("tap Punch");
        Assert.True(Hero.GetBool("Punch1") ^ Hero.GetBool("Punch2"));
        Do("tap Kick", "tap ComboKick", "tap Throw", "tap Hit");
        Assert.True(Hero.GetBool("Kick") && Hero.GetBool("ComboKick") && Hero.GetBool("Throw"));
        Assert.True(Find("Fist").GetComponent<Collider>().enabled);
        Do("wait 1");
        Assert.False(Find("Fist").GetComponent<Collider>().enabled);
        Assert.False(Hero.GetBool("Punch1") || Hero.GetBool("Punch2") || Hero.GetBool("Kick") || Hero.GetBool("ComboKick") || Hero.GetBool("Throw"));
        Do("tap OK", "wait 1.9");
        Assert.False(Shown("Hero5"));
        Do("wait 0.1");
        Assert.True(Shown("Hero5"));
        Do("tap Fly");
        Assert.True(Hero.GetBool("Flying"));
        Assert.False(Shown("FightControl"));
    }
}
