/*
 * Checks the main menu: locks follow CurrentLevel, level screens and the locked notice, loading
 * GamePlay, the rewarded video on both ad paths, and unlocking everything only after billing
 * reports a payment.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void LevelSelectShowsLocksScreensAndLoadsScenes()
    {
        Assert.False(Shown("Lock1"));
        Assert.True(Shown("Lock2"));
        PlayerPrefs.SetInt("CurrentLevel", 1);
        // Back reloads MainMenu so the locks reflect CurrentLevel 1, which opens the second level
        // but not the third.
        Do("tap Back", "wait 1");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.False(Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Do("tap Level2");
        Assert.True(Shown("LevelScreen2"));
        Assert.False(Shown("LevelScreen1"));
        Do("tap Level3");
        Assert.True(Shown("LevelLocked"));
        Assert.False(Shown("LevelScreen3"));
        Do("wait 1");
        Assert.False(Shown("LevelLocked"));
        Do("tap Play", "wait 1", "wait 1.5");
        Assert.Equal("GamePlay", Engine.sceneName);
        Assert.Equal("Level No 2", Text("LevelNoText"));
    }

    [Fact]
    public void WatchVideoFallsBackToVungle()
    {
        WatchVideoPaysFifty(true);
    }

    [Fact]
    public void UnlockAllOnlyWhenBillingAnswersPaid()
    {
        Do("tap UnlockAll", "wait 1");
        Assert.True(Shown("Lock9"));
        Assert.Equal(0, Pref("CurrentLevel"));
        Billing.AnswerPaid();
        Do("tap UnlockAll", "wait 1");
        Assert.False(Shown("Lock9"));
        // Paying unlocks up to index 8, the last of the nine levels, and hides Lock9.
        Assert.Equal(8, Pref("CurrentLevel"));
    }
}

public class UnityAdsTests : Play
{
    /// <summary>
    /// Passing true to Play is the only difference from the MenuTests setup, and the shared video
    /// check then takes false.
    /// </summary>
    public UnityAdsTests() : base(true) { }

    [Fact]
    public void WatchVideoThroughUnityAds()
    {
        WatchVideoPaysFifty(false);
    }
}
