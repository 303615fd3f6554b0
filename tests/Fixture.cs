using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, its own empty PlayerPrefs file and no game singletons.
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		Restart();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Facebook.Unity.FB.UserId = Facebook.Unity.FB.UserName = Facebook.Unity.FB.Error = null;
		Facebook.Unity.FB.Friends.Clear();
		AdNetwork.AdService.NoFill = false;
		TwitterAPI.Following.Clear();
		ValuePotionManager.Tracked.Clear();
		Analytics.ScreenTracker.Screens.Clear();
		(ConstanceTag.price_greenpan, ConstanceTag.price_superpan, ConstanceTag.price_batpan) = (40000, 60000, 100000);
		SaveMeScript.indexSaveMe = 0;
		PandaController.SubCoinPool = new ObjectPooling<EventSubCoin>();
		foreach (string set in new[] { "owned", "paid" })
			((System.Collections.Generic.HashSet<string>)typeof(OnePF.OpenIAB).GetField(set, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
	}

	// What a new launch of the app sees: a fresh engine, the saved prefs read again, no singletons.
	protected void Restart()
	{
		Engine.Reset();
		PlayerPrefs.FilePath = prefs;
		UnityEngine.Random.InitState(1);
		Clear(typeof(GameManager), "instance");
		Clear(typeof(EventManager), "instance");
		ProfileManager.init("", "");
	}

	static void Clear(Type type, string field)
	{
		type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	// The start program, as a player runs it: the splash, then the menu, then a run.
	protected void Launch() { Host.Start(prefs); Play("wait 0.2"); }
	protected void Relaunch() { Restart(); Launch(); }
	protected void ToMenu() { Launch(); Play("tap SceneFading.LoadLevel Menu", "wait 1"); }
	protected void ToRun() { ToMenu(); Play("tap MenuScript.BtnStart", "wait 1"); Assert.Equal("GamePlay", Application.loadedLevelName); }

	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Assert.Equal(command + ": ok", command + ": " + Host.Execute(command));
			Assert.Empty(Engine.Errors);
		}
	}

	protected static GameObject Obj(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject go = Engine.Find(parts[0]);
		return parts.Length == 1 ? go : go.transform.Find(parts[1]).gameObject;
	}

	protected static string Label(string path) { return Obj(path).GetComponent<Text>().text; }
	protected static bool Shown(string path) { return Obj(path).activeInHierarchy; }
	protected static string Dialog() { return DialogController.Instance.baseDialog.activeSelf ? Label("DialogCanvas/BaseDialog/Dialog") : null; }
	// A product id of the store, as OpenIABScripts names it.
	protected static string Sku(string name) { return (string)typeof(OpenIABScripts).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}
}
