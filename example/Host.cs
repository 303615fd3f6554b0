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
	static int shownRecords, shownErrors;

	public static void Start(string prefsPath = null)
	{
		shownRecords = shownErrors = 0;
		if (prefsPath != null)
			PlayerPrefs.FilePath = prefsPath;
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Scenes.GiveFacebookAccount();
		Engine.LoadScene(Scenes.First);
	}

	public static string Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap" when arg != null:
				return Tap(arg, words.Length > 2 ? words[2] : null);
			case "key" when Enum.TryParse(arg, out KeyCode key):
				Input.PressKey(key);
				Engine.Step();
				return "ok";
			case "open" when arg != null:
				if (Engine.Find(arg) == null)
					return "there is no " + arg + " in this scene";
				Engine.Find(arg).SetActive(true);
				return "ok";
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Engine.Run(seconds);
				return "ok";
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
				return "bye";
		}
		return "commands: tap <Component>.<Method> [argument] | key Escape | open <object> | wait <seconds> | away | show | prefs | quit";
	}

	static string Tap(string target, string arg)
	{
		int dot = target.LastIndexOf('.');
		string typeName = dot < 0 ? target : target.Substring(0, dot), methodName = target.Substring(dot + 1);
		MonoBehaviour[] found = Engine.Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Name == typeName).ToArray();
		if (found.Length == 0)
			return "there is no " + typeName + " in this scene";
		MonoBehaviour component = found.FirstOrDefault(c => c.gameObject.activeInHierarchy);
		if (component == null)
			return typeName + " is not on screen";
		if (Scenes.Buttons.TryGetValue(target + (arg == null ? "" : " " + arg), out Button button) && button != null && !button.interactable)
			return "the button is greyed out";
		MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
		if (method == null)
			return typeName + " has no " + methodName + (arg == null ? "()" : "(argument)");
		object[] args = null;
		Type type = arg == null ? null : method.GetParameters()[0].ParameterType;
		try
		{
			if (arg != null)
				args = new[] { type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException)
		{
			return "'" + arg + "' is not a " + type.Name;
		}
		try { method.Invoke(component, args); }
		catch (TargetInvocationException e) { Engine.Errors.Add(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace); }
		Engine.Step();
		return "ok";
	}

	static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject root in Engine.Objects.Where(go => go.transform.parent == null && go.transform is RectTransform && go.activeInHierarchy))
			foreach (Transform panel in root.transform)
				Panel(text, panel, root.name + "/" + panel.name);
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
		Walk(panel, popups, texts, true);
		text.Append("  " + path + (texts.Count == 0 ? "" : ": " + string.Join(", ", texts)) + "\n");
		foreach (Transform popup in popups)
			Panel(text, popup, path + "/" + popup.name);
	}

	static void Walk(Transform t, List<Transform> popups, List<string> texts, bool top)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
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
			string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture), profileKey = DataEncryption.Decrypt(kv.Key);
			return profileKey == "" ? kv.Key + " = " + value : profileKey + " = " + DataEncryption.Decrypt(value) + " (profile, encrypted)";
		}).OrderBy(l => l, StringComparer.Ordinal));
	}
}
