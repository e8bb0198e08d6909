// Stands in for the Unity Ads service: it shows nothing and reports every video as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log($"ad {placementId} watched to the end");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
