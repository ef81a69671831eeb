/*
 * Tweens a UIScrollView on the same object between two positions by moving it relatively each
 * frame instead of setting its transform directly; Begin starts from the current position.
 */
using UnityEngine;

/// <summary>
/// Tween the scroll view's position.
/// </summary>

[AddComponentMenu("NGUI/Support/Tween Scroll View Position")]
public class TweenScrollViewPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	[HideInInspector]
	public bool worldSpace = false;

	UIScrollView mScrollView;

	public UIScrollView cachedScrollView
	{
		get
		{
			if(mScrollView == null)
				mScrollView = GetComponent<UIScrollView>();
			return mScrollView;
		}
	}

	/// <summary>
	/// Tween's current value.
	/// </summary>
	[System.Obsolete("Use 'value' instead")]
	public Vector3 position { get { return this.value; } set { this.value = value; } }


	public Vector3 value
	{
		get
		{
			// With worldSpace off, this reads the same local position the setter measures from,
			// since the scroll view comes from GetComponent on this object.
			return worldSpace ? transform.position : transform.localPosition;
		}
		set
		{
			// Moves by the gap between target and current local position, e.g. from (0,100,0) to
			// (0,300,0) it calls MoveRelative with (0,200,0).
			Vector3 startMoveVec = value - cachedScrollView.transform.localPosition;
			cachedScrollView.MoveRelative(startMoveVec);
		}
	}

	void Awake()
	{
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenScrollViewPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenScrollViewPosition comp = UITweener.Begin<TweenScrollViewPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;

		// A non-positive duration jumps straight to pos and disables the tween.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	[ContextMenu("Set 'From' to current value")]
	public override void SetStartToCurrentValue () { from = value; }

	[ContextMenu("Set 'To' to current value")]
	public override void SetEndToCurrentValue () { to = value; }

	[ContextMenu("Assume value of 'From'")]
	void SetCurrentValueToStart () { value = from; }

	[ContextMenu("Assume value of 'To'")]
	void SetCurrentValueToEnd () { value = to; }
}
