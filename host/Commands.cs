// The start's commands, typed one a line between frames: what a player's touches and keyboard would
// deliver, as the UI camera would (tap, type) or to the engine's immediate GUI, fingers on the screen
// (touch), a pause (wait) and a look at the screen (screen).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using DRAROTEC;

namespace Host
{
	public static class Commands
	{
		// Frames still to run before the next command is taken.
		public static int waitFrames;

		// Runs one command line; answers what it prints.
		public static string Execute(string line)
		{
			var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return string.Empty;
			// All that follows the command, spaces and all.
			var rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
			case "tap":
				if (words.Length < 2) break;
				// The engine's immediate GUI (the debug menus) draws over the screen: its button or toggle of that text
				// (spaces and all, TEXT#i the i-th) takes the tap, else the object of that name.
				if (EngineHost.TapGUI(rest)) return string.Empty;
				return Tap(rest);
			case "type":
				if (words.Length < 2) break;
				// Its text field after the longest drawn label that the line begins with.
				if (EngineHost.TypeGUI(rest)) return string.Empty;
				// The value runs the game's handlers: as from the engine's input, an exception they throw is logged and the start goes on.
				try { return Type(words[1], words.Length > 2 ? words[2] : string.Empty); }
				catch (Exception e) { Debug.LogException(e); return string.Empty; }
			case "touch":
				int fingers;
				if (words.Length < 2 || !int.TryParse(words[1], out fingers)) break;
				EngineHost.Touch(fingers);
				return string.Empty;
			case "wait":
				int frames;
				if (words.Length < 2 || !int.TryParse(words[1], out frames)) break;
				waitFrames = frames;
				return string.Empty;
			case "screen":
				return Screen();
			}
			return "usage: tap NAME | type NAME TEXT | touch FINGERS | wait N | screen";
		}

		// The touch the UI camera delivers: press, release and click to the object and to the event
		// listeners its components hold, and the mouse button down for the next frame.
		public static string Tap(string name)
		{
			var go = Find(name);
			if (go == null) return "tap: no active object " + name;
			var targets = new List<GameObject> { go };
			foreach (var c in go.GetComponents<MonoBehaviour>())
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.FieldType == typeof(UIEventListener) && f.GetValue(c) is UIEventListener l && l != null && l.gameObject != go && !targets.Contains(l.gameObject))
						targets.Add(l.gameObject);
			EngineHost.PressMouse();
			foreach (var t in targets) t.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			foreach (var t in targets) t.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			foreach (var t in targets) t.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			return string.Empty;
		}

		// The keyboard's text into the input, submitted.
		public static string Type(string name, string text)
		{
			var go = Find(name);
			// A slider takes the number typed as the place the finger drags it to (0..1).
			var slider = go == null ? null : go.GetComponentsInChildren<UIProgressBar>().FirstOrDefault();
			float to;
			if (slider != null && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out to)) { slider.value = to; return string.Empty; }
			// A pull-down takes the item named.
			var popup = go == null ? null : go.GetComponentInChildren<UIPopupList>();
			if (popup != null && popup.items.Contains(text)) { popup.value = text; return string.Empty; }
			var input = go == null ? null : go.GetComponentInChildren<UIInput>();
			if (input == null) return "type: no active input " + name;
			input.value = text;
			input.Submit();
			return string.Empty;
		}

		// The active windows, buttons and toggles by name, and the label texts.
		public static string Screen()
		{
			var text = new StringBuilder();
			var objects = Active();
			text.AppendLine("windows: " + string.Join(", ", Windows().Select(w => w.GetType().Name)));
			// A button is an object with an event listener or a SimUIButton (whose listener is its part);
			// a name that several share is given as NAME#i, as tap takes it.
			var buttons = objects.Where(go => go.GetComponents<Simulation.SimUIButton>().Length > 0
				|| (go.GetComponents<UIEventListener>().Length > 0 && (go.transform.parent == null || go.transform.parent.GetComponents<Simulation.SimUIButton>().Length == 0))).ToList();
			text.AppendLine("buttons: " + string.Join(", ", buttons.Select(go => Unique(go, objects))));
			text.AppendLine("toggles: " + string.Join(", ", objects.SelectMany(go => go.GetComponents<UIToggle>()).Select(t => t.name + "=" + t.value)));
			text.AppendLine("labels: " + string.Join(" | ", objects.SelectMany(go => go.GetComponents<UILabel>()).Where(l => !string.IsNullOrEmpty(l.text)).Select(l => l.text)));
			if (EngineHost.GUITexts.Count > 0) text.AppendLine("gui: " + string.Join(" | ", EngineHost.GUITexts));
			return text.ToString();
		}

		// The active object of that name, or whose path ends with it ("a/b"); "NAME#2" takes the third match.
		public static GameObject Find(string name)
		{
			int index = 0;
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index)) name = name.Substring(0, hash);
			return Active().Where(go => ("/" + Path(go.transform)).EndsWith("/" + name)).Skip(index).FirstOrDefault();
		}

		// The windows the command manager runs (windows are commands, not objects), oldest first.
		public static List<Simulation.SimWindowBase> Windows()
		{
			var windows = new List<Simulation.SimWindowBase>();
			var manager = SysCommandManager.instance;
			if (manager != null) Commands_(Field_<List<SysCommandExecuter>>(manager, "executers_"), windows);
			return windows;
		}
		static void Commands_(List<SysCommandExecuter> commands, List<Simulation.SimWindowBase> windows)
		{
			foreach (var command in commands.ToArray())
			{
				if (command.isDestroyed) continue;
				if (command is Simulation.SimWindowBase window) windows.Add(window);
				Commands_(Field_<List<SysCommandExecuter>>(command, "childCommands_"), windows);
			}
		}
		static T Field_<T>(object o, string name)
		{
			for (var t = o.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(o);
			}
			return default(T);
		}

		// The name tap finds the object by: its name, with #i where several active objects share it.
		static string Unique(GameObject go, List<GameObject> objects)
		{
			var same = objects.Where(o => o.name == go.name).ToList();
			return same.Count == 1 ? go.name : go.name + "#" + same.IndexOf(go);
		}

		static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

		// The active objects in hierarchy order.
		static List<GameObject> Active()
		{
			var all = new List<GameObject>();
			foreach (Transform root in UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null)) Walk(root, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all)
		{
			if (!t.gameObject.activeInHierarchy) return;
			all.Add(t.gameObject);
			for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), all);
		}
	}
}
