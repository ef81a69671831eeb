// Stand-in for the UI library's NGUIText: text measuring. Every printable character is one unit wide and one line high.
using UnityEngine;

static public class NGUIText
{
	static public Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		int lines = 1, width = 0, lineWidth = 0;
		foreach (char c in text)
		{
			if (c == '\n') { ++lines; lineWidth = 0; continue; }
			if (char.IsControl(c) || c == '\u200b' || c == '\ufeff') continue;
			if (++lineWidth > width) width = lineWidth;
		}
		return new Vector2(width, width > 0 ? lines : 0);
	}
}
