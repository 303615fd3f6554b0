// Stand-in for the Vungle ad SDK: only what VungleTest calls; an ad service, so the ad is simulated.
using System;
using UnityEngine;

public static class Vungle
{
	public static event Action<bool> adPlayableEvent;
	static bool playable;

	// The ad is reported playable on a later frame, as a download would be: VungleTest subscribes after init.
	public static void init(string androidAppId, string iosAppId, string windowsAppId)
	{
		new GameObject("Vungle").AddComponent<AdLoader>();
	}

	public static bool isAdvertAvailable()
	{
		return playable;
	}

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Engine.Record("ad: vungle video played");
	}

	class AdLoader : MonoBehaviour
	{
		void Start()
		{
			playable = true;
			adPlayableEvent?.Invoke(true);
			Destroy(gameObject);
		}
	}
}
