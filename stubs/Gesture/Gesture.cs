// Stand-in for the touch-gesture library's event hub. A headless run has no touch screen or
// mouse, so no gesture is recognised and no event is raised; handlers are only kept.
using System;
using UnityEngine;

public static class Gesture
{
	public static event Action<SwipeInfo> onSwipeE;
	public static event Action<Tap> onLongTapE;
	public static event Action<Vector2> onTouchDownE;
	public static event Action<Vector2> onTouchUpE;
	public static event Action<Vector2> onMouse1DownE;
	public static event Action<Vector2> onMouse1UpE;
	public static event Action<Vector2> onMouse2DownE;
	public static event Action<Vector2> onMouse2UpE;
}
