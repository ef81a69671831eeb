// Stand-in for the UI library's UIPanel: a group of widgets with alpha, depth and an optional clip region. Drawing is plain.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public OnClippingMoved onClipMove;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	// Own alpha times that of the panel above.
	public float finalAlpha
	{
		get
		{
			UIPanel parentPanel = transform.parent != null ? Find(transform.parent) : null;
			return parentPanel != null ? parentPanel.finalAlpha * mAlpha : mAlpha;
		}
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x != value.x || mClipOffset.y != value.y)
			{
				mClipOffset = value;
				if (onClipMove != null) onClipMove(this);
			}
		}
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	// The clip region moved by the clip offset: x, y centre, z width, w height.
	public Vector4 finalClipRegion
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	// The clip region's size; an unclipped panel spans the screen.
	public float width { get { return mClipping != UIDrawCall.Clipping.None ? mClipRange.z : Screen.width; } }
	public float height { get { return mClipping != UIDrawCall.Clipping.None ? mClipRange.w : Screen.height; } }

	// Corners of the clip region in world space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			return NGUIMath.WorldCorners(transform, cr.x - 0.5f * cr.z, cr.y - 0.5f * cr.w, cr.z, cr.w);
		}
	}

	// The panel that holds the given transform: on it or on one above it.
	static public UIPanel Find(Transform trans)
	{
		for (; trans != null; trans = trans.parent)
		{
			UIPanel panel = trans.GetComponent<UIPanel>();
			if (panel != null) return panel;
		}
		return null;
	}
}
