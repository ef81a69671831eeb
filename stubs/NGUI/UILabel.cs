// Stand-in for the UI library's UILabel: a widget showing text. It keeps and returns its text; drawing is plain.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			string val = value ?? "";
			if (mText != val) { mText = val; MarkAsChanged(); }
		}
	}
}
