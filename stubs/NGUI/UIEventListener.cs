// Stand-in for the UI library's UIEventListener: runs its handlers when the engine delivers the OnClick / OnPress messages to its object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VoidDelegate onLongTap;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	// The listener of the object, added if it has none.
	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
