// Stand-in of the ad service (UnityEngine.Advertisements): a shown video is printed,
// and a rewarded one always reports that it was watched to the end.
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
        public static void Show() => Console.WriteLine("ad: video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: video shown (" + placementId + ")");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
