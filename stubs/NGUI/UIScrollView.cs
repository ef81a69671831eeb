// Stand-in for the UI library's UIScrollView: moves its content inside its panel's clip region and keeps its scroll bars in step.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public enum DragEffect
	{
		Momentum,
		MomentumAndSpring,
	}

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	// Whether the player may scroll the view.
	public bool enableScroll = true;

	protected UIPanel mPanel;
	protected bool mOverrideBounds = false;
	protected Bounds mBounds;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	// No drag input reaches the stand-in: the view is never being dragged.
	public bool isDragging { get { return false; } }

	// The content's bounds in this object's space: only those given to OverrideBounds are known.
	public void OverrideBounds(bool enable, Bounds bounds)
	{
		mOverrideBounds = enable;
		mBounds = bounds;
		UpdateScrollbars();
	}

	// Moves the content by the offset; the clip region moves the other way so it stays in place on screen.
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars();
	}

	// Moves the content by an offset given in world space.
	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	// Back to the start: the clip offset returns to zero.
	public void ResetPosition()
	{
		UIPanel p = panel;
		if (p == null) return;
		Vector2 co = p.clipOffset;
		MoveRelative(new Vector3(co.x, co.y, 0f));
	}

	// Scrolls along the view's movement by the amount.
	public void Scroll(float delta)
	{
		if (!enabled || !enableScroll || delta == 0f) return;
		if (movement == Movement.Vertical) MoveRelative(new Vector3(0f, delta, 0f));
		else MoveRelative(new Vector3(delta, 0f, 0f));
	}

	// Sets the bars from where the clip region lies within the content.
	public void UpdateScrollbars()
	{
		UIPanel p = panel;
		if (!mOverrideBounds || p == null) return;
		Vector4 cr = p.finalClipRegion;
		Vector3 min = mBounds.min, max = mBounds.max;
		if (horizontalScrollBar != null && max.x - min.x > cr.z)
			horizontalScrollBar.value = (cr.x - 0.5f * cr.z - min.x) / (max.x - min.x - cr.z);
		if (verticalScrollBar != null && max.y - min.y > cr.w)
			verticalScrollBar.value = (max.y - cr.y - 0.5f * cr.w) / (max.y - min.y - cr.w);
	}

	// Moves the content to where the bars say.
	public void UpdatePosition()
	{
		UIPanel p = panel;
		if (!mOverrideBounds || p == null) return;
		Vector4 cr = p.finalClipRegion;
		Vector3 min = mBounds.min, max = mBounds.max;
		Vector3 shift = Vector3.zero;
		if (horizontalScrollBar != null && max.x - min.x > cr.z)
			shift.x = min.x + horizontalScrollBar.value * (max.x - min.x - cr.z) - (cr.x - 0.5f * cr.z);
		if (verticalScrollBar != null && max.y - min.y > cr.w)
			shift.y = max.y - verticalScrollBar.value * (max.y - min.y - cr.w) - (cr.y + 0.5f * cr.w);
		if (shift.x != 0f || shift.y != 0f) MoveRelative(-shift);
	}
}
