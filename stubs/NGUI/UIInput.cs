// Stand-in for the UI library's UIInput: a text field that keeps its value, shows it on its label and calls its change handlers and runs its submit handlers when the start's type command submits it.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue;

	protected bool mSelected;

	public bool isSelected
	{
		get { return mSelected; }
		set { mSelected = value; }
	}

	public string value
	{
		get { return mValue ?? ""; }
		set
		{
			string val = value ?? "";
			if (mValue == val) return;
			mValue = val;
			if (label != null) label.text = val;
			EventDelegate.Execute(onChange);
		}
	}

	// The keyboard's submit: runs the submit handlers.
	public void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}
