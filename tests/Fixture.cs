using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, its own empty PlayerPrefs file and no game singletons.
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.FilePath = prefs;
		Restart();
		UnityEngine.Random.InitState(1);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Facebook.Unity.FB.UserId = Facebook.Unity.FB.UserName = Facebook.Unity.FB.Error = null;
		Facebook.Unity.FB.Friends.Clear();
		AdNetwork.AdService.NoFill = false;
		TwitterAPI.Following.Clear();
		ValuePotionManager.Tracked.Clear();
		Analytics.ScreenTracker.Screens.Clear();
	}

	// What a new launch of the app sees: the saved prefs read again, the session's singletons gone.
	protected void Restart()
	{
		PlayerPrefs.FilePath = prefs;
		Clear(typeof(GameManager), "instance");
		Clear(typeof(EventManager), "instance");
		ProfileManager.init("", "");
	}

	static void Clear(Type type, string field)
	{
		type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}
}
