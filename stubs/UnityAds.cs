// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ready once initialized with a game id;
// a shown ad is printed and its result comes on the next frame.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static ShowResult nextResult = ShowResult.Finished;  // a test may set the next ad's result
		static string gameId;

		public static void Initialize(string appId, bool testMode) => gameId = appId;

		public static bool IsReady(string placementId) => !string.IsNullOrEmpty(gameId);

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("[ad] unity " + placementId);
			var result = nextResult;
			nextResult = ShowResult.Finished;
			PlayerLoop.Post(() => options.resultCallback?.Invoke(result));
		}
	}
}
