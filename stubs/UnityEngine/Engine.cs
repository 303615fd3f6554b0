// Stand-in for Unity's player loop: scenes, frames, coroutines and copies of objects. Not Unity API:
// the host program and the tests drive it, and stand-ins record here what a user would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<string> Records = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		// Unity's Script Execution Order setting: scripts of a higher number update later (default 0).
		public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
		public static readonly string[] LayerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static int suspend, frameCount;
		internal static double time, levelLoadTime;
		internal static bool inFixed, quitting;
		static double fixedAccum;
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static AsyncOperation pendingOp;
		static readonly List<Routine> routines = new List<Routine>();

		public static void Record(string line) { Records.Add(line); }
		// True once the app has closed: Application.Quit, or the host's Quit.
		public static bool Closed { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		// Any scene object by name, inactive ones too.
		public static GameObject Find(string name) { return objects.FirstOrDefault(go => go.name == name); }

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			RequestLoad(name, null);
			DoLoad();
		}

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) { Errors.Add("Scene '" + name + "' couldn't be loaded: it is not registered"); return; }
			pendingScene = name;
			pendingOp = op;
		}

		static void DoLoad()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = null;
			pendingOp = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToArray())
				DestroyNow(go);
			Application.loadedLevelName = name;
			levelLoadTime = time;
			suspend++;
			try { scenes[name](); }
			catch (Exception e) { Report(e); }
			finally { suspend--; }
			foreach (MonoBehaviour mb in behaviours.ToArray()) mb.Refresh();
			foreach (MonoBehaviour mb in Live()) mb.Call("OnLevelWasLoaded", sceneOrder.IndexOf(name));
			if (op != null) op.isDone = true;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Run(float seconds) { Step((int)Math.Round(seconds / FrameTime)); }

		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.ToArray().Where(mb => !mb.destroyed && mb.gameObject.activeInHierarchy)
				.OrderBy(mb => ExecutionOrder.TryGetValue(mb.GetType(), out int order) ? order : 0);
		}

		static bool Ready(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Frame()
		{
			if (pendingScene != null) DoLoad();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Live())
				if (Ready(mb) && !mb.started) { mb.started = true; mb.Call("Start"); }
			fixedAccum += FrameTime * Time.timeScale;
			while (fixedAccum >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccum -= Time.fixedDeltaTime;
				inFixed = true;
				foreach (MonoBehaviour mb in Live())
					if (Ready(mb) && mb.started) mb.Call("FixedUpdate");
				foreach (Rigidbody2D rb in components.OfType<Rigidbody2D>().ToArray())
					if (!rb.destroyed && rb.gameObject.activeInHierarchy) rb.Simulate(Time.fixedDeltaTime);
				Physics2D.SendTriggers();
				inFixed = false;
			}
			time += FrameTime * Time.timeScale;
			foreach (MonoBehaviour mb in Live())
				if (Ready(mb) && mb.started) mb.Call("Update");
			RunRoutines();
			foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
			pendingDestroy.Clear();
			Input.EndFrame();
			frameCount++;
			behaviours.RemoveAll(mb => mb.destroyed);
			components.RemoveAll(c => c.destroyed);
			if (quitting) Quit();
		}

		// Closes the app as Unity does on quit: every object is disabled and destroyed (OnDisable, OnDestroy).
		public static void Quit()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
			quitting = false;
			Closed = true;
		}

		// Calls a Unity message on a script, private or not; like Unity, an exception in one script is
		// logged and the frame goes on.
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static void Invoke(MonoBehaviour target, string message, object arg)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
				methods[(type, message)] = m;
			}
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		public static void SendToAll(string message, object arg = null)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) go.SendMessage(message, arg);
		}

		static void Report(Exception e) { Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				IEnumerable<Transform> all = go.transform.SelfAndDescendants().ToArray();
				MonoBehaviour[] mbs = all.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToArray();
				foreach (MonoBehaviour mb in mbs)
					if (mb.onEnabled) { mb.onEnabled = false; mb.Call("OnDisable"); }
				foreach (MonoBehaviour mb in mbs)
				{
					StopRoutines(mb);
					if (mb.awoken) mb.Call("OnDestroy");
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				foreach (Transform t in all)
				{
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					objects.Remove(t.gameObject);
				}
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.onEnabled) { mb.onEnabled = false; mb.Call("OnDisable"); }
					StopRoutines(mb);
					if (mb.awoken) mb.Call("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// Destroys every object and forgets scenes, time and records; for tests.
		public static void Reset()
		{
			Quit();
			Closed = false;
			objects.Clear(); components.Clear(); behaviours.Clear(); pendingDestroy.Clear(); routines.Clear();
			scenes.Clear(); sceneOrder.Clear();
			pendingScene = null;
			time = levelLoadTime = fixedAccum = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Records.Clear();
			Errors.Clear();
		}

		internal static Object Clone(Object original)
		{
			GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy;
			suspend++;
			try
			{
				copy = CloneObject(src, null, map, pairs);
				copy.transform.localPosition = src.transform.position;
				copy.transform.localRotation = src.transform.rotation;
				foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
			}
			finally { suspend--; }
			copy.name = src.name + "(Clone)";
			foreach (MonoBehaviour mb in copy.GetComponentsInChildren<MonoBehaviour>(true)) mb.Refresh();
			return map[original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in src.transform.children) CloneObject(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// Copies what Unity would serialize: every field of an engine type, and the public or
		// [SerializeField] fields of a script; references into the copied hierarchy point at the copy.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool engine = t.Assembly == typeof(Engine).Assembly;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			// A cloned UnityEvent starts empty, unlike Unity's Instantiate, which copies the
			// event's persistent listeners.
			if (value is Events.UnityEventBase) return Activator.CreateInstance(value.GetType());
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			// A List or other non-array value is passed on as the same instance, so a clone shares
			// it with its original and its entries are not remapped, unlike Unity's Instantiate,
			// which gives the copy its own serialized copy.
			return value;
		}

		// Coroutines: each resumes after Update, once what it yielded is done.
		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public double resumeAt;
			public object waitFor;
			public int frame;
			public Coroutine handle = new Coroutine();
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Errors.Add("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive");
				return null;
			}
			Routine r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines.Where(x => x.owner == (object)owner).ToArray()) Finish(r);
		}

		static void Finish(Routine r)
		{
			r.handle.done = true;
			routines.Remove(r);
		}

		static void Advance(Routine r)
		{
			r.frame = frameCount;
			r.waitFor = null;
			r.resumeAt = 0;
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); Finish(r); return; }
				if (r.handle.done) return;
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { Finish(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) r.resumeAt = time + w.seconds - 1e-5;
				else r.waitFor = y;
				return;
			}
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.handle.done || r.frame == frameCount || time < r.resumeAt) continue;
				if (r.waitFor is Coroutine c && !c.done) continue;
				if (r.waitFor is AsyncOperation op && !op.isDone) continue;
				Advance(r);
			}
		}
	}

	public sealed class Coroutine { internal bool done; }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Time
	{
		/// <summary>
		/// Each frame lasts a fixed FrameTime of 0.02 s scaled by timeScale, unlike Unity, where
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : Engine.FrameTime * timeScale; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static int frameCount { get { return Engine.frameCount; } }
	}
}
