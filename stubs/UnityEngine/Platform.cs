// Stand-in for Unity: the device side (application, screen, input, saved prefs) as plain holders;
// what a user would see (a URL opened, a movie, a quit) is recorded in Engine.Records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer, MetroPlayerARM, MetroPlayerX64, MetroPlayerX86, WP8Player }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string bundleIdentifier = "";
		public static bool runInBackground;
		public static string loadedLevelName { get; internal set; } = "";

		public static void OpenURL(string url) { Engine.Record("url: " + url); }
		// The app closes at the end of the frame.
		public static void Quit() { Engine.Record("quit"); Engine.quitting = true; }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(name, op);
			return op;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// Only the path is recorded, and the color and both modes are ignored, while Unity
			// plays the movie with them.
			Engine.Record("movie: " + path);
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		// Not Unity API: the host presses a key for the next frame.
		public static void PressKey(KeyCode key) { next.Add(key); }

		internal static void BeginFrame() { down = next; next = new HashSet<KeyCode>(); }
		internal static void EndFrame() { down.Clear(); }
	}

	public static class Debug
	{
		/// <summary>
		/// Discards every message in this stub, while Unity writes it to the console and the player
		/// log.
		/// </summary>
		public static void Log(object message) { }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	// Saved in a text file, one "type key value" line a key, written on every change.
	public static class PlayerPrefs
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> data;

		public static string FilePath { get { return path; } set { path = value; data = null; } }

		// Not Unity API: what is saved, for the host's prefs command.
		public static IReadOnlyDictionary<string, object> Entries { get { return Data; } }

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 3))
					{
						string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
						data[key] = p[0] == "i" ? int.Parse(value) : p[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
					}
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteAll() { Data.Clear(); Save(); }

		static void Set(string key, object value) { Data[key] = value; Save(); }

		public static void Save()
		{
			File.WriteAllLines(path, Data.Select(kv => (kv.Value is int ? "i " : kv.Value is float ? "f " : "s ")
				+ Uri.EscapeDataString(kv.Key) + " "
				+ Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString())));
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
	// Scripts name this namespace; the scenes are loaded through Application.
	public static class SceneManager { }
}
