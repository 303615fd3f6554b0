// Stand-in for the ad network behind RewardedAdsManager: an ad service, so its banner and rewarded video are simulated.
using System;
using System.Collections;
using UnityEngine;

namespace AdNetwork
{
	public static class AdService
	{
		/// <summary>Set by the host or a test: no rewarded video is ready and none plays.</summary>
		public static bool NoFill;

		public static bool RewardedVideoReady { get { return !NoFill; } }

		/// <summary>
		/// Plays the rewarded video to its end (one frame), then answers whether it was watched.
		/// </summary>
		public static IEnumerator PlayRewardedVideo(Action<bool> closed)
		{
			if (!RewardedVideoReady)
			{
				closed(false);
				yield break;
			}
			Engine.Record("ad: rewarded video shown");
			yield return null;
			Engine.Record("ad: rewarded video watched");
			closed(true);
		}

		public static void ShowBanner()
		{
			Engine.Record("ad: banner shown");
		}

		public static void HideBanner()
		{
			Engine.Record("ad: banner hidden");
		}
	}
}
