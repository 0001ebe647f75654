// Stand-in for the Unity Ads SDK. No ad network can be reached here, so no ad is ever ready and Show does nothing,
// unless a test's own call to SetNextResult gives the result that the next Show reports. Nothing else sets it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static ShowResult? _nextResult;

		public static void SetNextResult (ShowResult result)
		{
			_nextResult = result;
		}

		public static bool IsReady (string placementId)
		{
			return _nextResult != null;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			if (_nextResult is ShowResult result) {
				_nextResult = null;
				options.resultCallback?.Invoke (result);
			}
		}
	}
}
