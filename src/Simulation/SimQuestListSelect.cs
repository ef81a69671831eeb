/*
 * Shows a scrollable list of filtered quests and reports which quest the player picks. The window
 * hands its FilterQuestInfo list to the view and waits on the view's create, which loads a scroll
 * view, a cell bar and a background prefab. The view instantiates at most six bars and shows an
 * empty-list message when there are no quests. During input, each bar's button is numbered by its
 * position in CellQuestList; a click stores the chosen quest ID as a Bookmark result and writes
 * the genre name and quest label into the filter dialog passed to the constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// クエストリストビュー
    /// </summary>
    public class SimQuestListSelectView : SimPanelView
    {
        /// <summary>
        /// The panel is set to depth 120 in cmdShow and the scroll view to 121 in cmdCreate, so the
        /// list draws above the panel.
        /// </summary>
        private const int SCROLL_VIEW_DEPTH = 120; ///< ビュー深さ
        /// <summary>
        /// Caps the number of bar objects: for example, 10 quests give 6 bars and 3 quests give 3.
        /// </summary>
        private const int MAX_DISP_SCROLL_CELL = 6;	///< 最大クエストバー表示数

        /// ローカルリソース
        private DRAROTEC.SysResourceRequest[] mRequests;
        private GameObject mScrollViewObject;
        private GameObject mBGScrollViewObject;
        private SimUIScrollView mScrollView;
        private int mCellNum;

        private SimUIEmptyMessage mEmptyMessage;

        /// 読み込むリソース名
        private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab", //SCROLL_VIEW
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/ListSelect/SimQuestListSelectBar.prefab", //CELL
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/ListSelect/SimQuestListSelectBG.prefab", //BG_WINDOW
		};

        /// <summary>
        /// Must be assigned before cmdCreate reaches CREATE_SCROLL_VIEW, which reads its Count; the
        /// window sets it just before waiting on the view's create.
        /// </summary>
        private List<FilterQuestInfo> mQuestDataList = new List<FilterQuestInfo>();
        /// <summary>クエスト情報リスト</summary>
        public List<FilterQuestInfo> QuestDataList
        {
            get { return mQuestDataList; }
            set { mQuestDataList = value; }
        }

        /// <summary>
        /// Filled in CREATE_SCROLL_VIEW in creation order; the window uses each bar's position in
        /// this list as its buttonNo.
        /// </summary>
        private List<SimQuestListSelectCellBar> mCellQuestList = new List<SimQuestListSelectCellBar>();
        /// <summary>クエストリストセルバーリスト</summary>
        public List<SimQuestListSelectCellBar> CellQuestList
        {
            get { return mCellQuestList; }
        }

        /// リソースタイプ
        enum ResourceType
        {
            /// <summary>
            /// Indexes mRequests and ResourceNames in the same order, and SIZE_OF (3) is the count.
            /// </summary>
            SCROLL_VIEW,
            CELL,
            BG_WINDOW,
            SIZE_OF,
        };

        /// クリエイトコマンドのフェーズ
        enum CommandCreatePhase
        {
            INIT, //!< リソースロード
            RESOURCE_WAIT, //!< リソース読み込み待ち
            CREATE_SCROLL_VIEW, //!< スクロールビュー生成
            SET_SCROLL_VIEW, //!< スクロールビュー設定
            DONE, //!< 終了
        }

        /// ショーコマンドのフェーズ
        enum CommandShowPhase
        {
            INIT,
            DONE,
        }

        /// <summary>
        /// 空リスト表示
        /// </summary>
        public void AddMessage(SimEmptyMessageType messageType)
        {
            // Only one empty message is added; later calls return while one exists.
            if (mEmptyMessage != null)
            {
                return;
            }
            mEmptyMessage = SimUIEmptyMessage.AddMessage(mScrollView, messageType);
        }

        /// クリエイトコマンド
        public override void cmdCreate()
        {
            switch ((CommandCreatePhase)phase)
            {
                // リソース読み込み開始
                case CommandCreatePhase.INIT:
                    mRequests = new SysResourceRequest[(int)ResourceType.SIZE_OF];
                    for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i)
                    {
                        mRequests[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }
                    phase = (int)CommandCreatePhase.RESOURCE_WAIT;
                    break;

                // リソース読み込み待ち
                case CommandCreatePhase.RESOURCE_WAIT:
                    for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i)
                    {
                        // An unfinished request returns without changing phase, so the wait
                        // repeats on the next call.
                        if (!mRequests[i].isDone)
                            return;
                    }

                    mBGScrollViewObject = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.BG_WINDOW].prefab);

                    mScrollViewObject = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.SCROLL_VIEW].prefab);
                    mScrollView = mScrollViewObject.GetComponent<SimUIScrollView>();
                    mScrollView.panel.depth = SCROLL_VIEW_DEPTH + 1;

                    phase = (int)CommandCreatePhase.CREATE_SCROLL_VIEW;
                    break;

                case CommandCreatePhase.CREATE_SCROLL_VIEW:
                    // Existing bars are cleared from both the tracked list and the scroll view
                    // before new ones are made.
                    CellQuestList.Clear();
                    mScrollView.ClearCells(true);
                    // WrapCell gets the full quest count, while only up to MAX_DISP_SCROLL_CELL
                    // bars are instantiated below; each bar receives the whole list plus its
                    // index.
                    mScrollView.WrapCell(true, QuestDataList.Count);

                    mCellNum = System.Math.Min(MAX_DISP_SCROLL_CELL, QuestDataList.Count);
                    for (int i = 0; i < mCellNum; ++i)
                    {
                        GameObject obj = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.CELL].prefab);

                        SimQuestListSelectCellBar cell = obj.GetComponentInChildren<SimQuestListSelectCellBar>();
                        cell.Setup(QuestDataList, i, i);
                        mScrollView.AddCell(cell);

                        CellQuestList.Add(cell);
                    }

                    if (QuestDataList.Count <= 0)
                    {
                        // With zero quests no bars are made, and the filter_quest_list empty
                        // message is shown instead.
                        AddMessage(SimEmptyMessageType.filter_quest_list);
                    }

                    phase = (int)CommandCreatePhase.SET_SCROLL_VIEW;
                    break;

                case CommandCreatePhase.SET_SCROLL_VIEW:
                    var panel = SysUIPanelManager.GetPanel(panelId);
                    // Anchoring and the position reset happen one call after the cells are added.
                    mScrollView.SetAnchor(panel.transform, SimUIScrollView.AnchorType.QuestFilter);
                    mScrollView.ResetPosition();
                    phase = (int)CommandCreatePhase.DONE;
                    break;

                // DONE is reached on a separate call, so Done(null) fires one pass after the
                // scroll view is positioned.
                case CommandCreatePhase.DONE:
                    Done(null);
                    break;
            }
        }

        /// ショーコマンド
        public override void cmdShow()
        {
            switch ((CommandShowPhase)phase)
            {
                case CommandShowPhase.INIT:
                    {
                        ShowPanel();
                        UIPanel panel = SysUIPanelManager.GetPanel(panelId).panel;
                        // The panel depth is set right after ShowPanel, and the base show runs on
                        // the following pass.
                        panel.depth = SCROLL_VIEW_DEPTH;
                        phase = (int)CommandShowPhase.DONE;
                    }
                    break;

                case CommandShowPhase.DONE:
                    SelfCommand(base.cmdShow, args);
                    Done(null);
                    break;
            }
        }

        /// リリースコマンド
        public override void cmdRelease()
        {
            // 解放
            Release();
            Done(null);
        }
        protected override void OnDestroy()
        {
            Release();
            base.OnDestroy();
        }

        /// <summary>
        /// Shared by cmdRelease and OnDestroy; each block nulls its field, so a second call skips
        /// whatever the first already freed.
        /// </summary>
        protected void Release()
        {
            mCellQuestList.Clear();
            if (mScrollViewObject != null)
            {
                GameObject.Destroy(mScrollViewObject);
                mScrollViewObject = null;
                mScrollView = null;
            }

            if (mBGScrollViewObject != null)
            {
                GameObject.Destroy(mBGScrollViewObject);
                mBGScrollViewObject = null;
            }

            if (null != mRequests)
            {
                for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i)
                {
                    // Every loaded asset is unloaded, and then the request array is dropped.
                    mRequests[i].UnloadAsset();
                }
                mRequests = null;
            }

            if (mEmptyMessage != null)
            {
                SimUIEmptyMessage.RemoveMessage(mScrollView, mEmptyMessage);
                mEmptyMessage = null;
            }
        }
    }

	/// <summary>
	/// クエストリストウィンドウ
	/// </summary>
	public class SimQuestListSelectWindow : SimWindowBase
	{
        /// クリエイトコマンドのフェーズ
        enum CommandCreatePhase
        {
            INIT, //!< リソースロード
            DONE, //!< 終了
        }

        /// ショーコマンドのフェーズ
        enum CommandShowPhase
        {
            INIT,
            DONE,
        }

        /// 入力コマンドのフェーズ
        enum CommandInputPhase
        {
            INIT,
            INPUT_WAIT,
        }

        private SimQuestListSelectView mView;
		private SimWindowInputResult mInputResult;
        List<SimJsonQuestGenreList> mQuestGenreList = new List<SimJsonQuestGenreList>();
        private string mSelectQuestGenreName;
        private int mSelectQuestID;
        /// <summary>
        /// Passed in by the constructor and given to the view as its QuestDataList in cmdCreate.
        /// </summary>
        private List<FilterQuestInfo> mFilterQuestList = new List<FilterQuestInfo>();
        /// <summary>
        /// The dialog whose genre and quest filter values OnClick overwrites.
        /// </summary>
        private SimQuestRoomFilterDialog mFilterDialog;

		/// コンストラクタ
		public SimQuestListSelectWindow(string selQuestGenreName, List<FilterQuestInfo> filterInfo, SimQuestRoomFilterDialog filterDialog)
		{
            mSelectQuestGenreName = selQuestGenreName;
            mFilterQuestList = filterInfo;
            mFilterDialog = filterDialog;
		}

		/// コマンド登録
		public override SimViewBase OnInitialize()
		{
            menuTitle = SysTextData.GetText("quest_filter_quest_title");
			mView = new SimQuestListSelectView();
			return mView;
		}

		/// クリエイトコマンド
		public override void cmdCreate()
		{
			switch ((CommandCreatePhase)phase)
			{
                case CommandCreatePhase.INIT:
                    // The list is assigned before the view's create starts, so that
                    // CREATE_SCROLL_VIEW sees it.
                    mView.QuestDataList = mFilterQuestList;
                    WaitCommand(mView, mView.cmdCreate);
                    phase = (int)CommandCreatePhase.DONE;
                    break;
                case CommandCreatePhase.DONE:
					Done();
					break;
			}
		}

		/// ショーコマンド
		public override void cmdShow()
		{
			switch ((CommandShowPhase)phase)
			{
				case CommandShowPhase.INIT:
					SimUIManager.ticker.Setup((int)SimMenuMessage.PickupQuest);
					// Only the first incoming argument is passed on to base.cmdShow, so args must
					// hold at least one element.
					SelfCommand(base.cmdShow, new object[] { args[0] });
					phase = (int)CommandShowPhase.DONE;
					break;
				case CommandShowPhase.DONE:
					Done();
					break;
			}
		}

		/// 入力コマンド
		public override void cmdInput()
		{
			switch ((CommandInputPhase)phase)
			{
				// 初期化
				case CommandInputPhase.INIT:
					// Clears any earlier result, hooks every bar, starts accepting presses and
					// moves to INPUT_WAIT.
					mInputResult = null;
					AddCallback();
					SimUIManager.BeginAcceptButtonPress();
					phase = (int)CommandInputPhase.INPUT_WAIT;
					break;

				// 入力待ち。
				case CommandInputPhase.INPUT_WAIT:
					// OnClick sets mInputResult directly; otherwise SimUIManager.inputResult is
					// polled, and null means keep waiting.
					if (mInputResult == null)
					{
						mInputResult = SimUIManager.inputResult;
						if (mInputResult == null)
						{
							return;
						}
					}
					RemoveCallback();
					SimUIManager.EndAcceptButtonPress();
					Done(mInputResult);
					break;
			}
		}

		//=========================================================================================
		// 内部処理.
		//=========================================================================================
		/// コールバック登録処理
		private void AddCallback()
		{
            int i = 0;
            foreach (var item in mView.CellQuestList)
            {
                // buttonNo is the bar's index in CellQuestList (for example, the third bar gets
                // 2), which OnClick uses to look the bar up again.
                item.CellButton.buttonNo = i;
                item.CellButton.onClick += OnClick;
                ++i;
            }
		}
        /// コールバック解除処理
        private void RemoveCallback()
		{
            foreach (var item in mView.CellQuestList)
            {
                item.CellButton.onClick -= OnClick;
            }
		}

		/// ボタン押下時の処理
		private void OnClick(int buttonNo)
		{
            // Builds a Bookmark result carrying the quest ID, then updates the filter dialog with
            // the genre from the constructor and the quest label; ID 0 is shown as the unspecified
            // text instead of a title.
            mSelectQuestID = mView.CellQuestList[buttonNo].QuestID;
			mInputResult = new SimWindowInputResult()
			{
                changeType = SimWindowChangeType.Bookmark,
                result = mSelectQuestID
            };
            mFilterDialog.QuestGenreFilterValue = mSelectQuestGenreName;
            mFilterDialog.QuestFilterValue = mSelectQuestID == 0 ? SysTextData.GetText("quest_filter_unspecified") : SimQuestUtil.GetQuestTitleOneLine (mSelectQuestID);
		}
	}
}
