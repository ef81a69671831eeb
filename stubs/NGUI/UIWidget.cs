// Stand-in for the UI library's UIWidget: a sized, coloured, anchored element of a panel. Drawing is plain.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	protected bool mChanged = true;
	protected UIPanel mPanel;

	public UIDrawCall drawCall;

	public Color color
	{
		get { return mColor; }
		set { if (!mColor.Equals(value)) { mColor = value; MarkAsChanged(); } }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { if (mColor.a != value) { mColor.a = value; MarkAsChanged(); } }
	}

	// The alpha the widget shows with: its own times its panel's.
	public float finalAlpha
	{
		get { return panel != null ? mColor.a * panel.finalAlpha : mColor.a; }
	}

	public int depth
	{
		get { return mDepth; }
		set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } }
	}

	public virtual int width
	{
		get { return mWidth; }
		set { if (mWidth != value) { mWidth = value; MarkAsChanged(); } }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { if (mHeight != value) { mHeight = value; MarkAsChanged(); } }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public Pivot pivot
	{
		get { return mPivot; }
		set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } }
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(pivot); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// Corners of the widget in world space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			return NGUIMath.WorldCorners(transform, -po.x * mWidth, -po.y * mHeight, mWidth, mHeight);
		}
	}

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = UIPanel.Find(transform);
			return mPanel;
		}
	}

	public virtual Material material { get { return null; } set { } }
	public virtual Texture mainTexture { get { Material mat = material; return mat != null ? mat.mainTexture : null; } set { } }
	public virtual Shader shader { get { Material mat = material; return mat != null ? mat.shader : null; } set { } }

	public virtual bool hasVertices { get { return false; } }

	public virtual void MarkAsChanged() { mChanged = true; }

	public void RemoveFromPanel()
	{
		mPanel = null;
		drawCall = null;
	}

	// Anchors all four sides to the target with pixel offsets (left, bottom, right, top).
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
		UpdateAnchor();
	}

	// Sizes the widget to the anchor target's rectangle less the offsets.
	public void UpdateAnchor()
	{
		Transform t = leftAnchor.target;
		if (t == null || t != rightAnchor.target || t != topAnchor.target || t != bottomAnchor.target) return;
		UIWidget tw = t.GetComponent<UIWidget>();
		UIPanel tp = tw == null ? t.GetComponent<UIPanel>() : null;
		float tWidth = tw != null ? tw.width : tp != null ? tp.width : 0f;
		float tHeight = tw != null ? tw.height : tp != null ? tp.height : 0f;
		width = Mathf.RoundToInt((rightAnchor.relative - leftAnchor.relative) * tWidth + rightAnchor.absolute - leftAnchor.absolute);
		height = Mathf.RoundToInt((topAnchor.relative - bottomAnchor.relative) * tHeight + topAnchor.absolute - bottomAnchor.absolute);
	}

	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }

	// The frame's changes are taken up after every Update: nothing is drawn.
	protected void LateUpdate() { mChanged = false; }
}
