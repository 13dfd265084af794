// Stand-in for the Vungle SDK: an ad is available once init is called, and reports a completed view after its seconds of game time.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
    public double TimeWatched;
    public double TotalDuration;
}

public static class Vungle
{
    public const float AdSeconds = 3;
    static bool initialized;

    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<bool> adPlayableEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        initialized = true;
        if (adPlayableEvent != null)
        {
            adPlayableEvent(true);
        }
    }

    public static bool isAdvertAvailable() { return initialized; }

    /// <summary>
    /// All three arguments are ignored and every ad ends as a completed view after AdSeconds,
    /// unlike the SDK, which can report skipped or partial views.
    /// </summary>
    public static void playAd(bool incentivized, string user, int orientation)
    {
        Engine.After(null, null, 0, () =>
        {
            if (onAdStartedEvent != null)
            {
                onAdStartedEvent();
            }
        });
        Engine.After(null, null, AdSeconds, () =>
        {
            if (onAdFinishedEvent != null)
            {
                onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = AdSeconds, TotalDuration = AdSeconds });
            }
        });
    }

    internal static void Reset()
    {
        initialized = false;
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
        adPlayableEvent = null;
    }
}
