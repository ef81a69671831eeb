// Stand-in for the UI library's NGUIMath: helper arithmetic for widgets.
using UnityEngine;

static public class NGUIMath
{
	// Pixel rectangle to 0..1 texture coordinates, with y counted from the bottom.
	static public Rect ConvertToTexCoords(Rect rect, int width, int height)
	{
		Rect final = rect;
		if (width != 0f && height != 0f)
			final = new Rect(rect.xMin / width, 1f - rect.yMax / height, rect.width / width, rect.height / height);
		return final;
	}

	static public Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	// The rectangle's corners, from its own space to world space: bottom-left, top-left, top-right, bottom-right.
	static public Vector3[] WorldCorners(Transform t, float x0, float y0, float width, float height)
	{
		float x1 = x0 + width, y1 = y0 + height;
		return new Vector3[]
		{
			t.TransformPoint(new Vector3(x0, y0)),
			t.TransformPoint(new Vector3(x0, y1)),
			t.TransformPoint(new Vector3(x1, y1)),
			t.TransformPoint(new Vector3(x1, y0)),
		};
	}
}
