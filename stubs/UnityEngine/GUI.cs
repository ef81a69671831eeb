// Stand-in for the engine's UnityEngine.GUI: immediate-mode GUI controls. Nothing is drawn; the GUI pass
// (EngineHost, after LateUpdate) keeps the texts drawn, and in the next pass a button or toggle answers the
// start's tap on its text, a text field the text typed after its label. Otherwise buttons answer false and
// fields answer the values they were given.
using System;
using System.Collections.Generic;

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

		// The texts of the last pass (a toggle's with its value), its buttons' and toggles' texts and its
		// fields' labels; then those of the pass drawing.
		internal static List<string> texts_ = new List<string>(), drawing_;
		internal static HashSet<string> taps_ = new HashSet<string>(), fields_ = new HashSet<string>(), drawingTaps_, drawingFields_;
		// What the next pass delivers: a tap on a text, a text typed after a label.
		internal static string tap_, typeLabel_, typed_;
		static string label_;

		internal static void Pass_(Action draw)
		{
			drawing_ = new List<string>();
			drawingTaps_ = new HashSet<string>();
			drawingFields_ = new HashSet<string>();
			draw();
			texts_ = drawing_;
			taps_ = drawingTaps_;
			fields_ = drawingFields_;
			tap_ = typeLabel_ = typed_ = null;
		}
		internal static void Drawn_(string text, string shown = null)
		{
			label_ = text;
			if (!string.IsNullOrEmpty(text) && drawing_ != null) drawing_.Add(shown ?? text);
		}
		internal static bool Pressed_(string text, string shown = null)
		{
			Drawn_(text, shown);
			if (text == null || drawing_ == null) return false;
			drawingTaps_.Add(text);
			if (text != tap_) return false;
			tap_ = null;
			return true;
		}
		internal static string Typed_(string text)
		{
			var label = label_;
			Drawn_(text);
			if (label == null || drawing_ == null) return text;
			drawingFields_.Add(label);
			if (label != typeLabel_) return text;
			typeLabel_ = null;
			return typed_;
		}
	}
}
