/*
 * Builds a recycled list on NGUI's UIScrollView and UIWrapContent2: a fixed number of clones of a
 * template cell are reused as the view scrolls, and the wrap content's index range covers the full
 * item count. Callers set the template with SetListItem and then call Create. Create applies the
 * limit, clones the cells and installs the item callback, and one frame later sorts the cells and
 * resets the view. Vertical lists use wrap indices from -(limit-1) to 0, which the item callback
 * turns positive before passing them on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Simulation
{
    public class SimUILoopScrollView : MonoBehaviour
    {
        //-------------------------------------------------------
        public delegate void OnCreate(OnCreateData data);
        public delegate void OnInitializeItem(OnInitializeItemData data);
        /// <summary>
        /// Passed to OnCreate once for each clone made in Create, with the clone and its creation
        /// order from 0 upward.
        /// </summary>
        public struct OnCreateData
        {
            public readonly GameObject mGameObject;
            public readonly int mIndex;

            public OnCreateData(GameObject gameObject, int index)
            {
                mGameObject = gameObject;
                mIndex = index;
            }
        }
        /// <summary>
        /// Passed to OnInitializeItem whenever the wrap content sets up a cell, after
        /// SetOnInitializeItem has made both indices non-negative.
        /// </summary>
        public struct OnInitializeItemData
        {
            public readonly GameObject mGameObject;
            public readonly int mWrapIndex;
            public readonly int mRealIndex;

            public OnInitializeItemData(GameObject gameObject, int wrapIndex, int realIndex)
            {
                mGameObject = gameObject;
                mWrapIndex = wrapIndex;
                mRealIndex = realIndex;
            }
        }
        //-------------------------------------------------------

        [SerializeField]
        private GameObject mGameObject = null;
        [SerializeField]
        private UIScrollView mUIScrollView = null;
        [SerializeField]
        private UIWrapContent2 mUIWrapContent = null;

        /********************************
        メンバ変数
         *********************************/
        List<SimUICell> mListItems = new List<SimUICell>(); // 再使用するリスト
        int mLimit; // 表示するアイテム数
        int mReusedCount; //リストアイテム数
        /// <summary>
        /// Live list of the cloned cells, filled by Create and emptied by Clear.
        /// </summary>
        public List<SimUICell> ListItems
        {
            get { return mListItems; }
        }

        /// <summary>
        /// The reusedCount last passed to Create; it can exceed the number of clones made when the
        /// limit is smaller.
        /// </summary>
        public int ReusedCount
        {
            get { return mReusedCount; }
        }

        /// <summary>
        /// Template cloned by Create and set through SetListItem, which must run before Create or
        /// MoveCenterTargetItem because both use it without a null check.
        /// </summary>
        SimUICell mListItemObj = null; // 表示に使用するリストアイテム


        public void SetParent(GameObject obj)
        {
            SetParent(obj.transform);
        }

        public void SetParent(Transform tra)
        {
            // Resets position and scale so the list sits at the new parent's origin at unit scale.
            transform.parent = tra;
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;

            // depth
            var parentWidget = tra.gameObject.GetComponent<UIWidget>();
            if (parentWidget != null)
            {
                // parent window
                var panel = mUIScrollView.GetComponent<UIPanel>();
                if (panel != null)
                {
                    // Depths stack above the parent widget: for a parent at depth 10 the panel
                    // gets 11, the scroll bar backgrounds 12 and their foregrounds 13.
                    panel.depth = parentWidget.depth + 1;
                }

                // verticalScrollBar
                if (mUIScrollView.verticalScrollBar != null)
                {
                    mUIScrollView.verticalScrollBar.foregroundWidget.depth = parentWidget.depth + 3;
                    mUIScrollView.verticalScrollBar.backgroundWidget.depth = parentWidget.depth + 2;
                }

                // horizontalScrollBar
                if (mUIScrollView.horizontalScrollBar != null)
                {
                    mUIScrollView.horizontalScrollBar.foregroundWidget.depth = parentWidget.depth + 3;
                    mUIScrollView.horizontalScrollBar.backgroundWidget.depth = parentWidget.depth + 2;
                }
            }
        }

        public void SetListItem(SimUICell cell)
        {
            mListItemObj = cell;
            // Wrap spacing is the template height truncated to an int, e.g. 88.6 becomes 88; every
            // cell is spaced by this value.
            mUIWrapContent.itemSize = (int)cell.height;
        }

        public void SetViewRect(Rect rcView)
        {
            // Moves the widget to the rectangle's x and y, keeping z, and sizes both the widget
            // and the panel clip to the rectangle's width and height.
            var widget = mGameObject.GetComponent<UIWidget>();
            var panel = mUIScrollView.GetComponent<UIPanel>();

            // widget
            mGameObject.transform.localPosition = new Vector3(rcView.x
                                                                , rcView.y
                                                                , mGameObject.transform.localPosition.z);
            widget.width = (int)rcView.width;
            widget.height = (int)rcView.height;

            // panel
            panel.baseClipRegion = new Vector4(0, 0
                                                , rcView.width
                                                , rcView.height);

            // scroll bar
            switch (mUIScrollView.movement)
            {
                // Only the scroll bar on the movement axis is resized, to the full view length;
                // that bar must be assigned because it is used without a null check.
                case UIScrollView.Movement.Vertical:
                    mUIScrollView.verticalScrollBar.foregroundWidget.height = (int)rcView.height;
                    mUIScrollView.verticalScrollBar.backgroundWidget.height = (int)rcView.height;
                    break;
                case UIScrollView.Movement.Horizontal:
                    mUIScrollView.horizontalScrollBar.foregroundWidget.width = (int)rcView.width;
                    mUIScrollView.horizontalScrollBar.backgroundWidget.width = (int)rcView.width;
                    break;
            }
        }

        public void SetVerticalScrollBarMargin(float margin)
        {
            var vsb = mUIScrollView.verticalScrollBar;
            if (vsb != null)
            {
                // The margin becomes the bar's local x; the horizontal version sets local y
                // instead.
                vsb.transform.localPosition = new Vector3(margin
                                                            , vsb.transform.localPosition.y
                                                            , vsb.transform.localPosition.z);
            }
        }

        public void SetHorizontalScrollBarMargin(float margin)
        {
            var hsb = mUIScrollView.horizontalScrollBar;
            if (hsb != null)
            {
                hsb.transform.localPosition = new Vector3(hsb.transform.localPosition.x
                                                            , margin
                                                            , hsb.transform.localPosition.z);
            }
        }
        public void SetSoftness(int x, int y)
        {
            mUIScrollView.panel.clipSoftness = new Vector2(x, y);
        }

        /// <summary>
        /// 初期化 
        /// </summary>
        /// <param name="limit">リミット</param>
        /// <param name="reusedCount">リサイクルの数</param>
        /// <param name="onCreate">作成時の処理</param>
        /// <param name="onInitializeItem">OnInitializeItem 値</param>
        /// <param name="onCompleted">完了時の処理</param>
        public void Create(
              int limit
            , int reusedCount
            , OnCreate onCreate
            , OnInitializeItem onInitializeItem
            , System.Action onCompleted = null
            )
        {
            // SetLimit must run first, because the private Create caps the clone count by mLimit.
            SetLimit(limit);

            Create(reusedCount, onCreate);

            SetOnInitializeItem(onInitializeItem);

            // 指定フレーム後に位置合わせを行う
            StartCoroutine(DelayMethod(() =>
            {
                // Sorting and resetting wait one frame through DelayMethod after the clones are
                // parented; onCompleted runs after the reset.
                ResetPosition();
                if (onCompleted != null)
                {
                    onCompleted();
                }
            }));
        }

        private void Create(int reusedCount, OnCreate onCreate = null)
        {
            mReusedCount = reusedCount;

            // The template is activated only while cloning so every clone starts active, then it
            // is hidden again.
            mListItemObj.gameObject.SetActive(true);
            // Clones are capped at the item count: reusedCount 8 with limit 3 makes 3 cells, while
            // reusedCount 8 with limit 50 makes 8 that are recycled.
            int n = Mathf.Min(mReusedCount, mLimit);
            for (int i = 0; i < n; i++)
            {
                GameObject cell = Instantiate(mListItemObj.gameObject) as GameObject;
                cell.name = cell.name.Replace("(Clone)", string.Empty);
                cell.transform.parent = mUIWrapContent.transform;
                cell.transform.localScale = Vector3.one;
                // Each name is the negated index in four digits: 0 gives 0000 and 2 gives -0002.
                // ResetPosition sorts the wrap content's children by these names.
                cell.name = (-i).ToString("0000");

                if (onCreate != null)
                {
                    // onCreate sees the clone before its SimUICell is added to mListItems.
                    onCreate(new OnCreateData(cell, i));
                }

                // The SimUICell may sit on the clone or on any child; the first one found is
                // stored.
                mListItems.Add(cell.GetComponentInChildren<SimUICell>());
            }

            mListItemObj.gameObject.SetActive(false);
        }

        public void Clear(System.Action onComplete = null)
        {
            // Destroyed cells are also removed from the wrap content's child list here. Unity
            // destroys objects at the end of the frame, so onComplete waits one frame.
            mListItems.ForEach(c => Destroy(c.gameObject));
            mListItems.Clear();
            mUIWrapContent.mChildren.Clear();

            StartCoroutine(DelayMethod(() =>
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            }));
        }

        /// <summary>
        /// 並び順にしてリセットします
        /// </summary>
        public void ResetPosition()
        {
            mUIWrapContent.SortAlphabetically();
            mUIScrollView.ResetPosition();
        }

        /// <summary>
        /// アイテム更新処理切り替え
        /// </summary>
        public void SetOnInitializeItem(OnInitializeItem value)
        {
            // Null removes the callback; otherwise a wrapper adjusts the indices before calling
            // value.
            if (value == null)
            {
                mUIWrapContent.onInitializeItem = null;
                return;
            }

            mUIWrapContent.onInitializeItem
                    = (GameObject go, int wrapIndex, int realIndex) =>
            {
                // With a single reused cell both indices are forced to 0.
                if (mReusedCount == 1)
                {
                    wrapIndex = 0;
                    realIndex = 0;
                }

                // Vertical indices run from -(limit-1) to 0, so taking the absolute value turns -5
                // into item 5.
                wrapIndex = Mathf.Abs(wrapIndex);
                realIndex = Mathf.Abs(realIndex);

                if (value != null)
                {
                    value(new OnInitializeItemData(go, wrapIndex, realIndex));
                }
            };
        }


        /********************************
         限界値セット
         *********************************/
        public void SetLimit(int limit)
        {
            // A limit of zero or less is ignored and leaves the previous range and mLimit
            // unchanged.
            if (limit <= 0)
            {
                return;
            }

            switch (mUIScrollView.movement)
            {
                case UIScrollView.Movement.Vertical:
                    // For limit 10 the vertical range is -9 to 0 and the horizontal range 0 to 9;
                    // any other movement keeps the old range but still stores mLimit.
                    mUIWrapContent.minIndex = -(limit - 1);
                    mUIWrapContent.maxIndex = 0;
                    break;
                case UIScrollView.Movement.Horizontal:
                    mUIWrapContent.minIndex = 0;
                    mUIWrapContent.maxIndex = limit - 1;
                    break;
            }

            mLimit = limit;

            // 表示範囲外アイテムをすべて移動させる
            var uiScrollBounds = mUIWrapContent.GetComponent<UIScrollBounds>();
            // Needs a UIScrollBounds on the wrap content object; its Update is called directly
            // before UpdateView moves the view and refreshes the scroll bars.
            uiScrollBounds.Update();
            UpdateView();
        }


        /********************************
         スクロール操作
         *********************************/

        public void Scroll(float delta)
        {
            mUIScrollView.Scroll(delta);
        }

        public void SetActive(bool isActive)
        {
            mGameObject.SetActive(isActive);
        }

        /// <summary>
        /// WrapContentを再コールバックする
        /// </summary>
        public void UpdateView()
        {
            mUIScrollView.MoveAbsolute(Vector3.zero);
            mUIScrollView.UpdateScrollbars();
        }

        /// <summary>
        /// 相対値で移動させる
        /// </summary>
        /// <param name="relative">移動量</param>
        public void MoveRelative(Vector3 relative)
        {
            mUIScrollView.MoveRelative(relative);
        }

        /// <summary>
        /// X方向へ相対移動させる
        /// </summary>
        /// <param name="relativeX">移動量</param>
        public void MoveRelativeX(float relativeX)
        {
            MoveRelative(new Vector3(relativeX, 0f, 0f));
        }

        /// <summary>
        /// Y方向へ相対移動させる
        /// </summary>
        /// <param name="relativeY">移動量</param>
        public void MoveRelativeY(float relativeY)
        {
            float remaining = relativeY;
            float panelHeight = mUIScrollView.panel.height;
            // Moves in steps no longer than the panel height: 1000 with a 400-high panel moves
            // 400, 400 and then 200. A zero or negative amount moves nothing.
            while (remaining > 0)
            {
                float distance = System.Math.Min(remaining, panelHeight);
                MoveRelative(new Vector3(0, distance, 0));
                remaining -= panelHeight;
            }
        }

        /// <summary>
        /// 絶対値で移動させる
        /// </summary>
        /// <param name="absolute">移動量</param>
        public void MoveAbsolute(Vector3 absolute)
        {
            mUIScrollView.MoveAbsolute(absolute);
        }

        /// <summary>
        /// X方向へ絶対移動させる
        /// </summary>
        /// <param name="absoluteX">移動量</param>
        public void MoveAbsoluteX(float absoluteX)
        {
            MoveAbsolute(new Vector3(absoluteX, 0f, 0f));
        }

        /// <summary>
        /// Y方向へ絶対移動させる
        /// </summary>
        /// <param name="absoluteY">移動量</param>
        public void MoveAbsoluteY(float absoluteY)
        {
            MoveAbsolute(new Vector3(0f, absoluteY, 0f));
        }

        /// <summary>
        /// 対象のアイテムを中央へ移動させる
        /// </summary>
        /// <param name="index">移動したいアイテムのインデックス</param>
        public void MoveCenterTargetItem(int index)
        {
            // アイテムの高さ
            float itemHeight = mListItemObj.height;

            // スクロール（Panel）の高さ内の表示可能アイテム数
            float displayItemCount_ = (float)System.Math.Floor((double)mUIScrollView.panel.height / (double)itemHeight);

            // 表示可能アイテム数の半数
            float halfItemCount = displayItemCount_ * 0.5f;
            // Offset by half the visible count less half an item so the target lands mid-view: a
            // 500 panel with 100-high items shows 5 items, giving an offset of 2, so index 7
            // starts the view at item 5 and moves 500.
            halfItemCount -= 0.5f;

            float itemIndex = index - halfItemCount;

            // 両端であれば、target位置を変更
            if (itemIndex < 0)
            {
                // Near the start the view begins at item 0, so index 1 moves nothing.
                itemIndex = 0;
            }
            else if (itemIndex > (float)mLimit - (int)displayItemCount_)
            {
                // Near the end the view starts at mLimit minus the visible count: with 20 items
                // and 5 visible, index 19 starts at 15 and moves 1500. The move is relative to the
                // current scroll position.
                itemIndex = (float)mLimit - displayItemCount_;
            }

            // Y軸方向への移動量を算出
            float sumHeight = itemIndex * (itemHeight);

            // Y軸方向へ移動
            MoveRelativeY(sumHeight);
        }

        /// <summary>
        /// 指定フレーム後に処理を実行
        /// </summary>
        /// <param name="action"></param>
        private IEnumerator DelayMethod(System.Action action)
        {
            // Waits exactly one frame before running the action.
            for (int i = 0; i < 1; i++)
            {
                yield return null;
            }
            action();
        }
    }
}
