// Stand-in for the UI library's UIProgressBar: keeps a 0..1 value and calls its change handlers when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	static public UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected float mValue = 1f;

	public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }
	public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; } }

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}
}
