// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), not the SDK: no ad network is reachable
// here, so no video is ready. Only a test may make one ready (testVideo), saying how it will end.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult? testVideo;

        public static bool IsReady() => testVideo != null;

        /// <summary>Plays the ready video and tells the caller how it ended.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = testVideo ?? ShowResult.Failed;
            testVideo = null;
            Debug.Log("ad " + placementId + ": " + result);
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
