// The stand-in's own host API, not an engine class: the scenes a start registers, the frame loop
// that calls the behaviours' messages, coroutines, end-of-frame Destroy and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> gameObjects_ = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours_ = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines_ = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys_ = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Type[]>> scenes_ = new List<KeyValuePair<string, Type[]>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods_ = new Dictionary<(Type, string, int), MethodInfo>();
		static int pendingScene_ = -1;
		static bool quitDone_;

		// Frames Run goes on for when it is asked to run until Application.Quit.
		public const int FrameCap = 3000;

		public static string CurrentScene { get; private set; }
		internal static bool quitRequested_;
		public static bool QuitRequested { get { return quitRequested_; } }
		public static event Action<string> SceneLoaded;
		// Called before each frame that Run runs; true when it did something, which starts the frame cap afresh.
		public static Func<bool> BetweenFrames;

		// Scene index is the order of registration.
		public static void RegisterScene(string name, params Type[] rootBehaviours)
		{
			scenes_.Add(new KeyValuePair<string, Type[]>(name, rootBehaviours));
		}
		public static void LoadFirstScene()
		{
			if (scenes_.Count == 0) Debug.LogError("No scene is registered.");
			else LoadScene_(0);
		}

		internal static int SceneIndex_(string name) { return scenes_.FindIndex(s => s.Key == name); }
		internal static bool RequestLoad_(int index)
		{
			if (index < 0 || index >= scenes_.Count) return false;
			pendingScene_ = index;
			return true;
		}

		// A touch: the mouse button is down in the next frame and up in the one after.
		public static void PressMouse() { Input.downFrame_ = Time.frameCount + 1; }
		// Fingers on the screen for the next frame.
		public static void Touch(int fingers)
		{
			Input.touchFrame_ = Time.frameCount + 1;
			Input.fingers_ = fingers;
		}

		// The GUI pass's texts (a button's or toggle's text that repeats with #i), and the start's GUI commands: a
		// tap on the button or toggle of that text ("TEXT#i": the i-th), or text typed into the field drawn after
		// the longest label that the line begins with, in the next GUI pass; false when the last drew none.
		public static IList<string> GUITexts
		{
			get
			{
				var d = GUI.drawn_;
				Func<string, int, int> taps = (text, n) => d.Take(n).Count(e => e.kind == "tap" && e.text == text);
				return d.Select((e, i) => e.kind != "tap" || e.text == null || taps(e.text, d.Count) < 2 ? e.shown
					: e.text + "#" + taps(e.text, i) + e.shown.Substring(e.text.Length)).Where(s => !string.IsNullOrEmpty(s)).ToList();
			}
		}
		public static bool TapGUI(string text)
		{
			int index = 0;
			int hash = text.LastIndexOf('#');
			if (hash > 0 && int.TryParse(text.Substring(hash + 1), out index)) text = text.Substring(0, hash);
			if (GUI.drawn_.Count(d => d.kind == "tap" && d.text == text) <= index) return false;
			GUI.tap_ = text;
			GUI.tapIndex_ = index;
			return true;
		}
		public static bool TypeGUI(string line)
		{
			var label = GUI.drawn_.Where(d => d.kind == "type" && d.text != null && (line + " ").StartsWith(d.text + " ", StringComparison.Ordinal))
				.Select(d => d.text).OrderByDescending(t => t.Length).FirstOrDefault();
			if (label == null) return false;
			GUI.typeLabel_ = label;
			GUI.typed_ = line.Substring(label.Length).TrimStart();
			return true;
		}

		// Runs the given number of frames, or until Application.Quit (at most FrameCap) when frames <= 0.
		// As the engine does, a frame that ends early waits out the rest of its 1/Application.targetFrameRate
		// seconds, so the game's clock keeps pace with the machine's (network answers, timeouts).
		public static int Run(int frames)
		{
			int limit = frames > 0 ? frames : FrameCap;
			int n = 0;
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (n < limit && !quitRequested_)
			{
				var start = clock.Elapsed.TotalMilliseconds;
				if (BetweenFrames != null && BetweenFrames() && frames <= 0) n = 0;
				RunFrame();
				n++;
				if (Application.targetFrameRate <= 0) continue;
				var wait = 1000.0 / Application.targetFrameRate - (clock.Elapsed.TotalMilliseconds - start);
				if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(wait));
			}
			return n;
		}

		public static void RunFrame()
		{
			Time.Advance_();
			foreach (var mb in behaviours_.ToArray())
			{
				if (mb.started_ || mb.destroyed_ || !mb.isActiveAndEnabled) continue;
				mb.started_ = true;
				object result;
				if (Call_(mb, "Start", null, out result) && result is IEnumerator routine)
					StartCoroutine_(mb, routine, null);
			}
			Message_("FixedUpdate");
			Message_("Update");
			StepCoroutines_();
			Message_("LateUpdate");
			GUI.Pass_(() => Message_("OnGUI"));
			DestroyDue_();
			if (pendingScene_ >= 0) LoadScene_(pendingScene_);
			if (quitRequested_ && !quitDone_)
			{
				quitDone_ = true;
				foreach (var mb in behaviours_.ToArray())
					if (!mb.destroyed_) Call_(mb, "OnApplicationQuit", null, out _);
				PlayerPrefs.Save();
			}
		}

		// For tests: destroys every object and forgets scenes, time, the log callback and the prefs held in memory.
		public static void Reset()
		{
			foreach (var go in gameObjects_.ToArray())
				if (go.transform.parent == null) DestroyNow_(go);
			gameObjects_.Clear();
			behaviours_.Clear();
			coroutines_.Clear();
			destroys_.Clear();
			scenes_.Clear();
			pendingScene_ = -1;
			CurrentScene = null;
			quitRequested_ = false;
			quitDone_ = false;
			SceneLoaded = null;
			BetweenFrames = null;
			Input.downFrame_ = Input.touchFrame_ = -1;
			GUI.Pass_(() => { });
			Application.logCallback_ = Application.logCallbackThreaded_ = null;
			Time.Reset_();
			PlayerPrefs.Reset_();
		}

		static void LoadScene_(int index)
		{
			pendingScene_ = -1;
			foreach (var go in gameObjects_.ToArray())
				if (go.transform.parent == null && !go.dontDestroyOnLoad_) DestroyNow_(go);
			// As in the engine, what the old scene's OnDestroy asked to destroy goes with it, before the next frame.
			DestroyDue_();
			var scene = scenes_[index];
			CurrentScene = scene.Key;
			Console.WriteLine("LoadLevel: " + scene.Key);
			var root = new GameObject(scene.Key);
			foreach (var type in scene.Value) root.AddComponent(type);
			SceneLoaded?.Invoke(scene.Key);
			// The load ends its frame: what the new scene's Awake destroyed (a singleton's second copy) is gone before any Start.
			DestroyDue_();
		}

		// Does each Destroy whose time has come.
		static void DestroyDue_()
		{
			foreach (var d in destroys_.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys_.Remove(d);
				DestroyNow_(d.Key);
			}
		}

		static void Message_(string message)
		{
			foreach (var mb in behaviours_.ToArray())
				if (mb.started_ && !mb.destroyed_ && mb.isActiveAndEnabled) Call_(mb, message, null, out _);
		}

		// Calls the behaviour's method of that name (public or not, in its class or a base); an
		// exception it throws is logged as the engine does. False when there is no such method.
		internal static bool Call_(MonoBehaviour mb, string name, object[] args, out object result)
		{
			result = null;
			int argc = args == null ? 0 : args.Length;
			var key = (mb.GetType(), name, argc);
			MethodInfo method;
			if (!methods_.TryGetValue(key, out method))
			{
				var found = new List<MethodInfo>();
				for (var t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && !m.IsGenericMethodDefinition));
				methods_[key] = method = found.FirstOrDefault(m => m.GetParameters().Length == argc) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			if (method == null) return false;
			try
			{
				result = method.Invoke(mb, argc == 0 || method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		internal static void Added_(Component c, bool activate)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) return;
			mb.awoken_ = mb.started_ = mb.live_ = false;
			behaviours_.Add(mb);
			if (!activate) return;
			mb.awoken_ = true;
			Call_(mb, "Awake", null, out _);
			TryEnable_(mb);
		}

		static void TryEnable_(MonoBehaviour mb)
		{
			if (mb.live_ || !mb.awoken_ || mb.destroyed_ || !mb.enabled || !mb.gameObject.activeInHierarchy) return;
			mb.live_ = true;
			Call_(mb, "OnEnable", null, out _);
		}
		static void TryDisable_(MonoBehaviour mb)
		{
			if (!mb.live_) return;
			mb.live_ = false;
			Call_(mb, "OnDisable", null, out _);
		}

		internal static void EnabledChanged_(MonoBehaviour mb)
		{
			if (mb.enabled) TryEnable_(mb);
			else TryDisable_(mb);
		}

		// The object became active or inactive in the hierarchy: Awake, OnEnable or OnDisable for
		// its behaviours and its children's; coroutines of what goes inactive stop.
		internal static void ActiveChanged_(GameObject go, bool nowActive)
		{
			foreach (var c in go.components_.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed_) continue;
				if (nowActive)
				{
					if (!go.activeInHierarchy) return;
					if (!mb.awoken_)
					{
						mb.awoken_ = true;
						Call_(mb, "Awake", null, out _);
					}
					TryEnable_(mb);
				}
				else
				{
					TryDisable_(mb);
					StopCoroutines_(mb, co => true);
				}
			}
			foreach (var child in go.transform.children_.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged_(child.gameObject, nowActive);
		}

		internal static void ScheduleDestroy_(Object obj, float at)
		{
			destroys_.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void DestroyNow_(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed_) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) ActiveChanged_(go, false);
				DestroyTree_(go);
				go.transform.parent?.children_.Remove(go.transform);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				DestroyComponent_(c);
				c.gameObject.components_.Remove(c);
			}
			else obj.destroyed_ = true;
		}
		// An object's own components go first, then the children still under it: a child that their
		// OnDestroy moved elsewhere (an icon handed back to its pool) lives on.
		static void DestroyTree_(GameObject go)
		{
			foreach (var c in go.components_.ToArray()) DestroyComponent_(c);
			foreach (var child in go.transform.children_.ToArray()) DestroyTree_(child.gameObject);
			go.destroyed_ = true;
			gameObjects_.Remove(go);
		}
		static void DestroyComponent_(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				TryDisable_(mb);
				if (mb.awoken_) Call_(mb, "OnDestroy", null, out _);
				StopCoroutines_(mb, co => true);
				behaviours_.Remove(mb);
			}
			c.destroyed_ = true;
		}

		internal static Coroutine StartCoroutine_(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner_ = owner, routine_ = routine, methodName_ = methodName };
			coroutines_.Add(co);
			Step_(co);
			return co;
		}

		internal static void StopCoroutines_(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var co in coroutines_.ToArray())
				if (co.owner_ == (object)owner && which(co))
				{
					co.done_ = true;
					coroutines_.Remove(co);
				}
		}

		static void Step_(Coroutine co)
		{
			if (co.done_) return;
			co.steppedFrame_ = Time.frameCount;
			co.waitFor_ = null;
			bool more;
			try { more = co.routine_.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (co.done_) return;
			if (!more)
			{
				co.done_ = true;
				coroutines_.Remove(co);
				foreach (var waiting in coroutines_.ToArray())
					if (waiting.waitFor_ == co) Step_(waiting);
				return;
			}
			var y = co.routine_.Current;
			if (y is WaitForSeconds w) co.resumeAt_ = Time.time + w.seconds_;
			if (y is IEnumerator nested)
			{
				var child = StartCoroutine_(co.owner_, nested, null);
				if (child != null && !child.done_) co.waitFor_ = child;
				return;
			}
			co.waitFor_ = y is Coroutine c && c.done_ ? null : y;
		}

		static bool Ready_(Coroutine co)
		{
			var y = co.waitFor_;
			if (co.steppedFrame_ == Time.frameCount) return false;
			if (y == null) return true;
			if (y is WaitForSeconds) return Time.time >= co.resumeAt_;
			if (y is Coroutine c) return c.done_;
			var isDone = y.GetType().GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
			if (isDone != null && isDone.PropertyType == typeof(bool)) return (bool)isDone.GetValue(y);
			return true;
		}

		static void StepCoroutines_()
		{
			foreach (var co in coroutines_.ToArray())
			{
				if (co.done_) continue;
				if (co.owner_.destroyed_)
				{
					co.done_ = true;
					coroutines_.Remove(co);
					continue;
				}
				if (Ready_(co)) Step_(co);
			}
		}
	}
}
