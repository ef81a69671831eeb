// Stand-in for the UI library's UIPopupList: a drop-down list that keeps its items and chosen value and calls its change handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			EventDelegate.Execute(onChange);
		}
	}

	// The first item is chosen at the start when none is set; a value set before the start is chosen anew, so that
	// the change handlers hooked since then run for it.
	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0) value = items[0];
		else if (!string.IsNullOrEmpty(mSelectedItem)) { string set = mSelectedItem; mSelectedItem = null; value = set; }
	}

	// Position of the chosen value within the items; -1 when it is none of them.
	public int Index
	{
		get { return items.IndexOf(mSelectedItem); }
		set { if (value >= 0 && value < items.Count) this.value = items[value]; }
	}
}
