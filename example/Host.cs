/*
 * Runs the game from typed command lines. Start resets the shown counters, fixes the random seed,
 * registers the scenes, logs in a test FB account and loads the first scene, so it has to come
 * before any Execute call. Execute splits each line into a command and acts on the engine: it taps
 * a button, fills a field, presses a key, runs time or fakes leaving the app. Actions that call
 * game code go through Run, which records exceptions and then steps one frame. Show reports the
 * visible panels, the level's objects and stats, and only the records and errors that arrived
 * since the last Show.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for a player at a keyboard: starts the first scene and turns typed
/// commands into taps, keys and frames, then tells what is on screen and what was seen or heard.
/// </summary>
public static class Host
{
	/// <summary>
	/// Counts of Engine.Records and Engine.Errors entries already printed; Show skips past them and
	/// then moves them to the lists' ends.
	/// </summary>
	static int shownRecords, shownErrors;

	public static void Start(string prefsPath = null)
	{
		shownRecords = shownErrors = 0;
		if (prefsPath != null)
			PlayerPrefs.FilePath = prefsPath;
		// A fixed seed makes the same commands give the same random draws from run to run.
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		// The account is set before the first scene loads, so code reading FB during that load
		// finds it.
		Scenes.GiveFacebookAccount();
		Engine.LoadScene(Scenes.First);
	}

	public static string Execute(string line)
	{
		// At most three parts: the third keeps its inner spaces, so "type Message hi there" gives
		// the text "hi there".
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap" when arg != null:
				// The argument is joined back on, so "tap EventClickScript.FeedShareFb 1" looks
				// for the name that Wire gives that button.
				return Tap(arg + (words.Length > 2 ? " " + words[2] : ""));
			case "type" when words.Length > 2:
				return Control<InputField>(arg, field => field.text = words[2]);
			case "tick" when arg != null:
				return Control<Toggle>(arg, toggle => toggle.isOn = !toggle.isOn);
			case "follow" when arg != null:
				TwitterAPI.Following.Add(arg);
				return "ok";
			// A missing or unknown key name fails TryParse and falls through to the help text. The
			// frame after the press lets scripts that poll Input see it.
			case "key" when Enum.TryParse(arg, out KeyCode key):
				Input.PressKey(key);
				Engine.Step();
				return "ok";
			case "open" when arg != null:
				if (Engine.Find(arg) == null)
					return "there is no " + arg + " in this scene";
				Engine.Find(arg).SetActive(true);
				return "ok";
			// The invariant culture makes "0.5" parse the same under any system locale.
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Engine.Run(seconds);
				return "ok";
			// Both pause and focus are sent, each with its own frame, so scripts see one paused
			// frame before the app resumes.
			case "away":
				Engine.SendToAll("OnApplicationPause", true);
				Engine.SendToAll("OnApplicationFocus", false);
				Engine.Step();
				Engine.SendToAll("OnApplicationPause", false);
				Engine.SendToAll("OnApplicationFocus", true);
				Engine.Step();
				return "ok";
			case "show":
				return Show();
			case "prefs":
				return Prefs();
			case "quit":
				Engine.Quit();
				return "bye";
		}
		// Reached on an empty line, an unknown command or a command missing its argument.
		return "commands: tap <Component>.<Method> [argument] | type <object> <text> | tick <object> | follow <screen name> | key Escape | open <object> | wait <seconds> | away | show | prefs | quit";
	}

	// Taps a shown button wired to that call, or plays a shown object's animation event of that name.
	static string Tap(string call)
	{
		// Every Tappable on an active object whose name matches exactly; several objects can share
		// a name.
		Tappable[] shown = Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Tappable>()).Where(t => t.tap == call).ToArray();
		if (shown.Length == 0)
			return "no button for " + call + " is on screen";
		// An animation event always counts; a button counts only if it is interactable. A Tappable
		// without run is assumed to sit on a Button, as Wire and Named place it.
		Tappable target = shown.FirstOrDefault(t => t.run != null || t.GetComponent<Button>().interactable);
		if (target == null)
			return "the button is greyed out";
		return Run(target.run ?? target.GetComponent<Button>().onClick.Invoke);
	}

	// Gives a shown, enabled input field or toggle, named by its name or a path below a named object, its input.
	static string Control<T>(string path, Action<T> input) where T : Selectable
	{
		string[] parts = path.Split('/', 2);
		// "Shop/ListShop" splits at the first slash. The first part names the root, and the rest
		// is a path that Transform.Find searches below it. The first active match that has a T
		// wins.
		T control = Engine.Objects.Where(go => go.name == parts[0]).Select(go => parts.Length == 1 ? go.transform : go.transform.Find(parts[1]))
			.Where(t => t != null && t.gameObject.activeInHierarchy).Select(t => t.GetComponent<T>()).FirstOrDefault(c => c != null);
		if (control == null)
			return "no " + typeof(T).Name + " " + path + " is on screen";
		if (!control.interactable)
			return "the " + typeof(T).Name + " is greyed out";
		return Run(() => input(control));
	}

	// As Unity does, an exception in a handler is logged and the frame goes on.
	static string Run(Action action)
	{
		try { action(); }
		catch (Exception e)
		{
			// Wire's listeners call through MethodInfo.Invoke, which wraps a handler's exception;
			// unwrapping logs the handler's own error.
			Exception inner = e is TargetInvocationException t ? t.InnerException : e;
			Engine.Errors.Add(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
		}
		// The frame runs even after an exception.
		Engine.Step();
		return "ok";
	}

	static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		// Active root objects with a RectTransform are the canvases; each direct child is printed
		// as a panel.
		foreach (GameObject root in Engine.Objects.Where(go => go.transform.parent == null && go.transform is RectTransform && go.activeInHierarchy))
			foreach (Transform panel in root.transform)
				Panel(text, panel, root.name + "/" + panel.name);
		// Active root clones are counted by name without "(Clone)", so two "Saw(Clone)" become
		// "Saw x 2".
		string level = string.Join(", ", Engine.Objects.Where(go => go.name.EndsWith("(Clone)") && go.transform.parent == null && go.activeInHierarchy)
			.GroupBy(go => go.name.Replace("(Clone)", "")).Select(g => g.Key + (g.Count() > 1 ? " x " + g.Count() : "")));
		if (level != "")
			text.Append("  level: " + level + "\n");
		// GameManager reads the profile, which the first scene's first frame creates.
		if (Time.frameCount > 0)
			text.Append("money " + GameManager.Instance.MoneyGame + "  score " + ScoreScripts.Score + "  stage " + PandaController.stage + "\n");
		foreach (IGrouping<string, string> record in Engine.Records.Skip(shownRecords).GroupBy(r => r))
			text.Append("  * " + record.Key + (record.Count() > 1 ? " x " + record.Count() : "") + "\n");
		shownRecords = Engine.Records.Count;
		foreach (string error in Engine.Errors.Skip(shownErrors))
			text.Append("  ERROR " + string.Join("\n    ", error.Split('\n').Take(3)) + "\n");
		shownErrors = Engine.Errors.Count;
		if (DialogController.Instance != null && DialogController.Instance.baseDialog.activeInHierarchy)
			text.Append("dialog: " + DialogController.Instance.Dialog.GetComponent<Text>().text + "\n");
		return text.ToString().TrimEnd();
	}

	// A panel is a canvas's child, or an object named Popup* inside one: its path and its texts.
	static void Panel(StringBuilder text, Transform panel, string path)
	{
		if (!panel.gameObject.activeInHierarchy)
			return;
		List<Transform> popups = new List<Transform>();
		List<string> texts = new List<string>();
		// top is true so that a panel named Popup* is still walked itself rather than set aside.
		Walk(panel, popups, texts, true);
		text.Append("  " + path + (texts.Count == 0 ? "" : ": " + string.Join(", ", texts)) + "\n");
		foreach (Transform popup in popups)
			Panel(text, popup, path + "/" + popup.name);
	}

	static void Walk(Transform t, List<Transform> popups, List<string> texts, bool top)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		// A nested Popup stops the walk here, so its texts go on its own line after its parent's.
		if (!top && t.name.StartsWith("Popup"))
		{
			popups.Add(t);
			return;
		}
		Text label = t.GetComponent<Text>();
		if (label != null && label.text != "")
			texts.Add(t.name + " \"" + label.text + "\"");
		foreach (Transform child in t)
			Walk(child, popups, texts, false);
	}

	static string Prefs()
	{
		if (PlayerPrefs.Entries.Count == 0)
			return "(nothing saved)";
		return string.Join("\n", PlayerPrefs.Entries.Select(kv =>
		{
			// A key that decrypts to an empty string is shown as stored. Otherwise both the key
			// and the value are shown decrypted.
			string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture), profileKey = DataEncryption.Decrypt(kv.Key);
			return profileKey == "" ? kv.Key + " = " + value : profileKey + " = " + DataEncryption.Decrypt(value) + " (profile, encrypted)";
		}).OrderBy(l => l, StringComparer.Ordinal));
	}
}
