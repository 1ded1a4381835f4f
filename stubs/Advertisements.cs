// Plain stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is ever ready
// here. Only a test's own call to Advertisement.SetReadyForTest makes one ready.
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
		private static bool ready;

		/// <summary>For tests only: ads are ready (and watched to the end) until set back.</summary>
		public static void SetReadyForTest(bool isReady) { ready = isReady; }

		public static bool IsReady(string placementId) { return ready; }

		public static void Show(string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
