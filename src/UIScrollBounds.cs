/*
 * Toggles left and right scroll arrows and sizes a widget on the wrap content so an NGUI scroll
 * bar can span its item range. Awake finds the parent scroll view, the wrap content on this object
 * and the bar for the movement axis. Each Update shows arrows from the bar value, hides both when
 * content fits the view, then recalculates sizes through CalcSize.
 */
using UnityEngine;

/// <summary>
/// Scroll bar bounds.
/// </summary>
[DisallowMultipleComponent]
public sealed class UIScrollBounds : MonoBehaviour
{
    /// <summary>
    /// Left arrow
    /// </summary>
    [SerializeField]
    private GameObject mLeftArrow;
    /// <summary>
    /// Right arrow
    /// </summary>
    [SerializeField]
    private GameObject mRightArrow;

    /// <summary>
    /// UI Scroll View
    /// </summary>
    private UIScrollView mUIScrollView;
    /// <summary>
    /// UI WrapContent
    /// </summary>
    private UIWrapContent2 mUIWrapContent;
    /// <summary>
    /// UI ScrollBar
    /// </summary>
    private UIScrollBar mUIScrollBar;
    /// <summary>
    /// UI Widget
    /// </summary>
    private UIWidget mUIWidget;
    /// <summary>
    /// Widget size
    /// </summary>
    private int mUIWidgetSize;
    /// <summary>
    /// Scroll view size
    /// </summary>
    private int mUIScrollViewSize;

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        // GetComponentInParent also searches this object itself.
        mUIScrollView = GetComponentInParent<UIScrollView>();
        mUIWrapContent = GetComponent<UIWrapContent2>();
        // For other movement types the bar stays null, so Update returns at once.
        switch (mUIScrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:
                // The cast yields null for a bar that is not a UIScrollBar, which also stops
                // Update.
                mUIScrollBar = mUIScrollView.horizontalScrollBar as UIScrollBar;
                break;

            case UIScrollView.Movement.Vertical:
                mUIScrollBar = mUIScrollView.verticalScrollBar as UIScrollBar;
                break;
        }
    }

    /// <summary>
    /// Update
    /// </summary>
    public void Update()
    {
        // エラー回避
        if (mUIScrollView == null
            || mUIWrapContent == null
            || mUIScrollBar == null)
        {
            return;
        }

        // スクロールバーの値、矢印の表示を調整
        var value = mUIScrollBar.value;
        if (mLeftArrow != null)
        {
            // At value 0 the view is at its start, so the left arrow hides. At 1 the right arrow
            // hides.
            mLeftArrow.SetActive(0.0f < value);
        }
        if (mRightArrow != null)
        {
            mRightArrow.SetActive(value < 1.0f);
        }

        // スクロールビューより要素が小さい時は矢印非表示
        if (mUIWidgetSize <= mUIScrollViewSize)
        {
            if (mLeftArrow != null)
            {
                mLeftArrow.SetActive(false);
            }
            if (mRightArrow != null)
            {
                mRightArrow.SetActive(false);
            }
        }

        // 表示領域再計算
        CalcSize();
    }

    /// <summary>
    /// サイズ再計算
    /// </summary>
    private void CalcSize()
    {
        // 条件が満たされていない時は処理しない
        if (mUIScrollView == null
            || mUIWrapContent == null)
        {
            return;
        }

        // インデックスのずれを補正して、要素数計算
        var min = mUIWrapContent.minIndex < 0 ? mUIWrapContent.minIndex - 1 : mUIWrapContent.minIndex;
        var count = Mathf.Abs(mUIWrapContent.maxIndex - min);

        // リストコンテンツにスクロールバーをアタッチ
        mUIWidget = mUIWrapContent.GetComponent<UIWidget>() ?? mUIWrapContent.gameObject.AddComponent<UIWidget>();
        // Example: itemSize 100 and count 10 give 1000, trimmed to 950 below.
        mUIWidgetSize = mUIWrapContent.itemSize * count;
        if (count == 0)
        {
            // An empty range still gets a nonzero size, so the trim below applies.
            mUIWidgetSize = 2;
        }
        // pivotの位置でスクロールビューよりちょっと手前で止まることがあるので補正
        if (2 <= mUIWidgetSize)
        {
            mUIWidgetSize -= (int)(mUIWrapContent.itemSize * 0.5f);
        }

        if (mUIScrollBar == null)
        {
            mUIScrollBar = mUIWidget.GetComponent<UIScrollBar>() ?? mUIWidget.gameObject.AddComponent<UIScrollBar>();
        }

        // ビューと方向ごとに値を設定
        switch (mUIScrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:

                // スクロールバーをスクロールビューに設定
                mUIScrollView.horizontalScrollBar = mUIScrollBar;

                // 幅を計算して設定
                mUIWidget.pivot = UIWidget.Pivot.Left;
                mUIWidget.width = mUIWidgetSize;
                // finalClipRegion holds the view's width in z and its height in w.
                mUIScrollViewSize = (int)mUIScrollView.panel.finalClipRegion.z;
                break;

            case UIScrollView.Movement.Vertical:

                // 逆さまになるので、x座標だけ補正
                float x = mUIWidget.transform.localPosition.x;

                // スクロールバーをスクロールビューに設定
                mUIScrollView.verticalScrollBar = mUIScrollBar;

                // 高さを計算して設定
                mUIWidget.pivot = UIWidget.Pivot.Top;
                mUIWidget.height = mUIWidgetSize;
                mUIScrollViewSize = (int)mUIScrollView.panel.finalClipRegion.w;

                // スクロールバーの不具合対策
                mUIWidget.transform.localPosition = new Vector3(
                    x,
                    mUIWidget.transform.localPosition.y,
                    mUIWidget.transform.localPosition.z);
                break;
        }
    }
}
