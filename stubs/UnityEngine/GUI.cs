// Stand-in for the engine's UnityEngine.GUI: immediate-mode GUI controls. Nothing is drawn; the GUI pass
// (EngineHost, after LateUpdate) keeps the texts drawn, and in the next pass a button or toggle answers the
// start's tap on its text (the i-th of that text with #i), a text field the text typed after its label.
// Otherwise buttons answer false and fields answer the values they were given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text) { Drawn_(text); }
		public static bool Button(Rect position, string text) { return Pressed_(text); }
		public static string TextField(Rect position, string text, int maxLength)
		{
			text = Typed_(text);
			return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
		public static bool Toggle(Rect position, bool value, string text) { return Pressed_(text, text + "=" + value) ? !value : value; }

		// Each thing the last pass drew, and the pass drawing: what it is (a label, a button or toggle to "tap", a
		// field to "type" into, by its label), its text and what the screen shows of it (a toggle's with its value).
		internal static List<(string kind, string text, string shown)> drawn_ = new List<(string, string, string)>(), drawing_;
		// What the next pass delivers: a tap on a text (its tapIndex_-th button or toggle), a text typed after a label.
		internal static string tap_, typeLabel_, typed_;
		internal static int tapIndex_;
		static string label_;

		internal static void Pass_(Action draw)
		{
			drawing_ = new List<(string, string, string)>();
			draw();
			drawn_ = drawing_;
			drawing_ = null;
			tap_ = typeLabel_ = typed_ = null;
		}
		internal static void Drawn_(string text, string kind = "label", string shown = null)
		{
			label_ = text;
			drawing_?.Add((kind, text, shown ?? text));
		}
		internal static bool Pressed_(string text, string shown = null)
		{
			var index = drawing_?.Count(d => d.kind == "tap" && d.text == text);
			Drawn_(text, "tap", shown);
			if (drawing_ == null || text == null || text != tap_ || index != tapIndex_) return false;
			tap_ = null;
			return true;
		}
		internal static string Typed_(string text)
		{
			var label = label_;
			if (drawing_ != null && label != null && label == typeLabel_)
			{
				text = typed_;
				typeLabel_ = null;
			}
			Drawn_(label, "type", text);
			label_ = null;
			return text;
		}
	}
}
