// Stand-in for the Unity Ads SDK: a shown ad plays for a few seconds of game time, then reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public const float AdSeconds = 3;
        internal static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.After(null, null, AdSeconds, () => options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed));
        }
    }
}
