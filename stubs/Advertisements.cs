// Stand-in for Unity's ad service (UnityEngine.Advertisements), not the service: no ad network is
// reachable here and no ad is shown. Show reports the outcome that the host set for the viewer, and
// Failed when none was set.
using System;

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

        /// <summary>What the viewer did with the ad, as the host says.</summary>
        public static ShowResult? viewerOutcome;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options) =>
            options.resultCallback?.Invoke(viewerOutcome ?? ShowResult.Failed);

        internal static void Reset()
        {
            initialized = false;
            viewerOutcome = null;
        }
    }
}
