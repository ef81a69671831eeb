// Stand-in for the UI library's UIToggle: a checkbox that keeps its state and calls its change handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = true;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			mIsActive = value;
			EventDelegate.Execute(onChange);
		}
	}

	// A click flips the state.
	void OnClick() { if (enabled) value = !value; }
}
