// Stand-in for the UI library's UIWrapContent: lays its children out in a row or column and reuses those that scroll out of view at the other end.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	public List<Transform> mChildren = new List<Transform>();

	protected UIScrollView mScroll;
	protected bool mHorizontal = false;

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
	}

	protected void Update() { WrapContent(); }

	// Children in name order, then placed one item apart.
	public void SortAlphabetically()
	{
		if (!CacheScrollView()) return;
		CollectChildren();
		mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		ResetChildPositions();
	}

	// Children in the order they stand along the scroll direction, then placed one item apart.
	public void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		CollectChildren();
		if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		ResetChildPositions();
	}

	void CollectChildren()
	{
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; ++i) mChildren.Add(transform.GetChild(i));
	}

	protected bool CacheScrollView()
	{
		mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScroll == null) return false;
		mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
		return true;
	}

	// Horizontal rows go right from zero, vertical columns go down from zero.
	void ResetChildPositions()
	{
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			InitializeItem(t, i);
		}
	}

	// Moves every child that has left the view by more than half the row's length to the row's other end.
	public void WrapContent()
	{
		if (mScroll == null || mScroll.panel == null || mChildren.Count == 0) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 cr = mScroll.panel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint(mScroll.panel.transform.TransformPoint(new Vector3(cr.x, cr.y, 0f)));
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			Vector3 pos = t.localPosition;
			float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
			bool wrapPlus = distance < -extents;
			if (!wrapPlus && distance <= extents) continue;
			if (mHorizontal) pos.x += wrapPlus ? extents * 2f : -extents * 2f;
			else pos.y += wrapPlus ? extents * 2f : -extents * 2f;
			int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
			if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
			{
				t.localPosition = pos;
				UpdateItem(t, i, wrapPlus);
			}
		}
	}

	// Called for a child that has just wrapped; wrapPlus tells whether it moved toward higher positions.
	protected virtual void UpdateItem(Transform item, int index, bool wrapPlus) { InitializeItem(item, index); }

	void InitializeItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		Vector3 pos = item.localPosition;
		int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
