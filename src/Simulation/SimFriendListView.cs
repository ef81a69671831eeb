/*
 * Builds the scroll list of friend cells used by both friend-list windows. cmdCreate loads the
 * scroll view, cell and title prefabs asynchronously and waits for all of them. It then places the
 * scroll view and title on the panel and runs cmdCreateCell. A window can rerun cmdCreateCell with
 * a new array to rebuild the cells. release_ undoes all of this and is called from either
 * cmdRelease or OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
    public class SimFriendListView : SimPanelView
    {

        /// <summary>
        /// Order must match ResourceType: each path is loaded at the index of its enum value.
        /// </summary>
        string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellFriend_Launch.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendTitle.prefab",
        };


        enum ResourceType
        {
            ScrollView = 0,
            Cell,
            Title,
            /// <summary>
            /// Count of resources, used as the request array size and the loop bound; it must stay
            /// the last value.
            /// </summary>
            Num,
        }

        SysResourceRequest[] requests_;
        UnityEngine.GameObject goScrollView_;
        UnityEngine.GameObject goFriendTitle_;
        SimUIScrollView scrollView_;    
        List<SimUICellFriend> cellFriends_ = new List<SimUICellFriend>();
        /// <summary>
        /// Upper bound on the cell objects created; the scroll view is given the full list length
        /// through WrapCell.
        /// </summary>
        int NUM_CELLS = 5;  // 表示フレンド数

        SimJsonPlayerData[] playerDatas_;
        SimUICellFriend.CellType cellType_;
        SimUIFriendTitle friendTitle_;
        SimUIEmptyMessage emptyMessage_;

        /// <summary>
        /// Exposed so windows can hook button callbacks. The list is cleared and refilled on every
        /// cmdCreateCell, so hooks must be added again after a rebuild.
        /// </summary>
        public List<SimUICellFriend> cellFriends
        {
            get { return cellFriends_; }
        }

        public SimUIFriendTitle friendTitle
        {
            get { return friendTitle_; }
        }

        public void addMessage(SimEmptyMessageType messageType)
        {
            // Adds at most one message; later calls do nothing while one is shown.
            if (emptyMessage_ == null)
            {
                emptyMessage_ = SimUIEmptyMessage.AddMessage(scrollView_, messageType);
            }
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // args[0] is the player array and args[1] is the cell type passed as an int.
                    playerDatas_  = (SimJsonPlayerData[])args[0];
                    cellType_ = (SimUICellFriend.CellType)(int)args[1];

                    requests_ = new SysResourceRequest[(int)ResourceType.Num];

                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }

                    
                    ++phase;
                    break;

                // Returns until every load is done, so this phase is polled and the prefabs are
                // used only once all are ready.
                case 1:
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        if (!requests_[i].isDone)
                        {
                            return;
                        }
                    }

                    // コンテンツ作成  
                    goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

                    // セルを作成 (フレンドの数だけ作る)
                    SelfCommand(cmdCreateCell, playerDatas_, cellType_);

                    goFriendTitle_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.Title].prefab);
                    friendTitle_ = goFriendTitle_.GetComponent<SimUIFriendTitle>();

                    ++phase;

                    break;

                case 2:
                    Done();
                    break;
            }
        }
        /// <summary>
        /// Reads the same two args as cmdCreate. Old cells are cleared first, so a rebuild never
        /// keeps stale entries.
        /// </summary>
        public void cmdCreateCell()
        {
            switch (phase)
            {
                case 0:
                    scrollView_.ClearCells();
                    cellFriends_.Clear();
            
                    // アップデートで増える可能性も考慮してフレンドリストから直接値をもらう
                    playerDatas_  = (SimJsonPlayerData[])args[0];
                    cellType_ = (SimUICellFriend.CellType)(int)args[1];

                    scrollView_.WrapCell(true, playerDatas_.Length);

                    // Example: 12 players give 5 cell objects with WrapCell told 12; 3 players
                    // give 3 cells; an empty array gives none.
                    int friendMax = System.Math.Min(NUM_CELLS, playerDatas_.Length);

                    for (int i = 0; i < friendMax; i++)
                    {
                        GameObject go = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab);
                        SimUICellFriend cell = go.GetComponent<SimUICellFriend>();
                        scrollView_.AddCell(cell);
                        cellFriends_.Add(cell);
                        cell.Setup(playerDatas_, i, i, cellType_);			

                        // Request-type cells get the confirm button.
                        if (cellType_ == SimUICellFriend.CellType.Request)
                        {
                            cell.FriendButton(SimFriendOfferedButton.Confirm);
                        }
                    }

                    // Only removes the empty message when entries exist; adding it for an empty
                    // list is left to the window through addMessage.
                    if (friendMax > 0 && emptyMessage_ != null)
                    {
                        SimUIEmptyMessage.RemoveMessage(scrollView_, emptyMessage_);
                        emptyMessage_ = null;
                    }
                    ++phase;
                    break;

                case 1:
                    // Anchoring and then resetting the scroll position happen in later phases,
                    // after the cells have been added.
                    scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform);
                    ++phase;
                    break;

                case 2:
                    scrollView_.ResetPosition();
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Both this and OnDestroy call release_. Each step is guarded by a null check and nulls
        /// its field, so a second call does nothing.
        /// </summary>
        public override void cmdRelease()
        {
            release_();
            Done();
        }

		protected override void OnDestroy()
		{
			release_();
			
			base.OnDestroy();
		}

        protected void release_()
        {
            cellFriends_.Clear();

            // The empty message is removed while scrollView_ is still set, because the scroll view
            // is destroyed and nulled next.
            if (emptyMessage_ != null)
            {
                SimUIEmptyMessage.RemoveMessage(scrollView_, emptyMessage_);
                emptyMessage_ = null;
            }
            if (goScrollView_ != null)
    		{
    			Destroy(goScrollView_);
    			goScrollView_   = null;
    			scrollView_ = null;
    		}

            // Every entry was filled in cmdCreate phase 0, so each request is unloaded once here.
            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; i++)
                {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }

            if (goFriendTitle_ != null)
            {
                Destroy(goFriendTitle_);
                goFriendTitle_   = null;
            }
        }
    }
}
