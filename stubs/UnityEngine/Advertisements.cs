// Stands in for the Unity Ads SDK (namespace UnityEngine.Advertisements). There is no ad service
// here: no ad is ever ready, and showing one fails. Only a test sets TestReady, and TestResult for
// how a shown ad ends.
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
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary> Test hook: makes every placement ready. </summary>
        public static bool TestReady;
        /// <summary> Test hook: how a shown ad ends. </summary>
        public static ShowResult TestResult;

        public static bool isSupported { get { return false; } }
        /// <summary> Nothing to connect to. </summary>
        public static void Initialize(string gameId, bool testMode = false)
        {
        }

        public static bool IsReady(string placementId = null)
        {
            return TestReady;
        }

        /// <summary> Calls back with TestResult when an ad is ready, else with Failed. </summary>
        public static void Show(string placementId = null, ShowOptions options = null)
        {
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(TestReady ? TestResult : ShowResult.Failed);
            }
        }
    }
}
