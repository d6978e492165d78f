// Stand-in for the Unity Ads service: ready once initialised; Show records the placement it
// showed and reports the ad as watched to the options' callback. No ad is fetched or played.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        public static readonly List<string> Shown = new List<string>();

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId = null) => initialized;
        public static void Show() => Show("default");

        public static void Show(string placementId, ShowOptions options = null)
        {
            Shown.Add(placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset()
        {
            initialized = false;
            Shown.Clear();
        }
    }
}
