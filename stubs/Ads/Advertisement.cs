// Stand-in for Unity Ads (UnityEngine.Advertisements): a rewarded video that is always watched to the end; logs what it shows (Debug.Log).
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
		/// <summary>What IsReady answers: true unless the environment variable ADS_READY is 0.</summary>
		public static bool Ready = Environment.GetEnvironmentVariable("ADS_READY") != "0";

		public static bool IsReady()
		{
			return Ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ad: rewarded video shown");
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
