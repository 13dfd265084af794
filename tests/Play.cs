using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a new start of the game through the host's typed commands and reads what it shows.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();
    protected readonly Game game;

    protected Play(bool unityAds = false)
    {
        game = new Game(output, unityAds);
    }

    protected string Do(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines)
        {
            game.Do(line);
        }
        return output.ToString();
    }

    // Opens level `no` (from 0) as the player would once it is unlocked, and waits out the intro.
    protected void Level(int no, int unlocked = 8)
    {
        PlayerPrefs.SetInt("CurrentLevel", unlocked);
        PlayerPrefs.SetInt("LevelNo", no);
        Do("tap Play", "wait 1", "wait 8.1");
    }

    // Picks the next thing up, throws it, and lets its copy hit the target once it has left the hand.
    protected void Throw(string thing, string target)
    {
        Do("tap Pick" + thing, "tap Throw" + thing, "wait 0.5", "hit " + thing + "(Clone) " + target);
    }

    // The reward comes once the ad's three seconds are over; only Vungle's goes through InitializeVungle.
    protected void WatchVideoPaysFifty(bool throughVungle)
    {
        Do("tap WatchVideo", "wait 2.9");
        Assert.Equal(throughVungle, InitializeVungle.rewardedAd);
        Assert.Equal(0, Pref("Coins"));
        Do("wait 0.2");
        Assert.Equal(50, Pref("Coins"));
        Assert.False(InitializeVungle.rewardedAd);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    protected static Animator Hero { get { return GameObject.FindWithTag("Player").GetComponent<Animator>(); } }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
