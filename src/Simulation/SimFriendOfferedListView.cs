/*
 * Builds the friend-request screen: a tab bar, a scroll list of friend cells, a title and a
 * refusal button. cmdCreate loads the five prefabs asynchronously, waits for all of them, places
 * them on the panel and runs cmdCreateCell for the Decide list. cmdCreateCell can be rerun with a
 * list type, player array and cell type to rebuild the cells. It chooses the cell button and the
 * empty message by list type. release_ removes everything and unloads the prefabs, called from
 * cmdRelease or OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{

    public class SimFriendOfferedListView : SimPanelView
    {
        /// <summary>
        /// Order must match ResourceType, whose values index both this array and the requests.
        /// </summary>
        string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendApplicationTab2.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellFriend_Launch.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendTitle.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Friend/SimMenuSubRefusal.prefab",
        };

        private enum ResourceType
        {
            Tab = 0,
            ScrollView,
            Cell,
            Title,
            Refusal,
            /// <summary>
            /// Count of resources, used as the array size and the loop bound; it must stay the last
            /// value.
            /// </summary>
            Num,
        }

        SysResourceRequest[] requests_;
        UnityEngine.GameObject goScrollView_;
        UnityEngine.GameObject goFriendTitle_;
        SimUIScrollView scrollView_;
        List<SimUICellFriend> cellFriends_ = new List<SimUICellFriend>();
        /// <summary>
        /// Most cell objects created; WrapCell is given the full list length.
        /// </summary>
        int NUM_CELLS = 5;  // 表示フレンド数

        SimJsonPlayerData[] playerDatas_;
        SimUICellFriend.CellType cellType_;
        SimUIFriendTitle friendTitle_;
        SimUICompeTab2 friendTab_;
        SimFriendOfferedListType listType_;
        SimUIEmptyMessage emptyMessage_;
        SimUIButton buttonRefusal_;

        /// <summary>
        /// Exposed so a window can hook the tab, cells and refusal button; cellFriends is refilled
        /// on each cmdCreateCell.
        /// </summary>
        public SimUICompeTab2 friendTab
        {
            get { return friendTab_; }
        }

        public SimUIScrollView scrollView
        {
            get { return scrollView_; }
        }

        public List<SimUICellFriend> cellFriends
        {
            get { return cellFriends_; }
        }

        public SimUIFriendTitle frendTitle
        {
            get { return friendTitle_; }
        }

        public SimUIButton buttonRefusal
        {
            get { return buttonRefusal_; }
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    playerDatas_  = (SimJsonPlayerData[])args[0];
                    cellType_ = (SimUICellFriend.CellType)(int)args[1];

                    requests_ = new SysResourceRequest[(int)ResourceType.Num];

                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }

                    ++phase;
                    break;

                // Polled until every load is done; nothing is placed before all the prefabs are
                // ready.
                case 1:
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        if (!requests_[i].isDone)
                        {
                            return;
                        }
                    }

                    // タブ作成
                    friendTab_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.Tab].prefab).GetComponent<SimUICompeTab2>();
                    friendTab_.Setup(0, true);

                    {
                        // Each tab button's buttonNo is its position in tabButton, starting at 0,
                        // so a click handler can tell the tabs apart.
                        int i = 0;
                        foreach (SimUIEquipTabIcon icon in friendTab_.tabButton)
                        {
                            icon.button.buttonNo = i++;
                        }
                    }
                    // コンテンツ作成
                    goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

                    // セルを作成 (フレンドの数だけ作る)
                    SelfCommand(cmdCreateCell, SimFriendOfferedListType.Decide, playerDatas_, cellType_);

                    goFriendTitle_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.Title].prefab);
                    friendTitle_ = goFriendTitle_.GetComponent<SimUIFriendTitle>();

                    buttonRefusal_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Refusal].prefab).GetComponent<SimUIButton>();
                    ++phase;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        public void cmdCreateCell()
        {
            switch (phase)
            {
                case 0:
                    // The args are the list type as an int, the player array and the cell type, in
                    // that order; cmdCreate passes Decide as the list type.
                    listType_ = (SimFriendOfferedListType)(int)args[0];
                    playerDatas_ = (SimJsonPlayerData[])args[1];
                    cellType_ = (SimUICellFriend.CellType)(int)args[2];

                    scrollView_.ClearCells();
                    cellFriends_.Clear();

                    // Any shown empty message is removed before the rebuild, so one is added again
                    // below only if the new list is empty.
                    if (emptyMessage_ != null)
                    {
                        SimUIEmptyMessage.RemoveMessage(scrollView_, emptyMessage_);
                        emptyMessage_ = null;
                    }

                    scrollView_.WrapCell(true, playerDatas_.Length);

                    // Example: 8 entries give 5 cells with WrapCell told 8; 0 entries give no
                    // cells, the empty message and a disabled refusal button.
                    int num = System.Math.Min(NUM_CELLS, playerDatas_.Length);

                    for (int i = 0; i < num; i++)
                    {
                        GameObject go = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab);
                        SimUICellFriend cell = go.GetComponent<SimUICellFriend>();
                        scrollView_.AddCell(cell);
                        cellFriends_.Add(cell);
                        cell.Setup(playerDatas_, i, i, cellType_);

                        // The Cancel list shows cancel buttons; every other list type shows
                        // confirm.
                        if (listType_ == SimFriendOfferedListType.Cancel)
                        {
                            cell.FriendButton(SimFriendOfferedButton.Cancel);
                        }
                        else
                        {
                            cell.FriendButton(SimFriendOfferedButton.Confirm);
                        }
                    }

                    if (num == 0)
                    {
                        if (emptyMessage_ == null)
                        {
                            // The message depends on the list type: friend_offered_cancel for
                            // Cancel, otherwise friend_offered_response.
                            SimEmptyMessageType messageType = listType_ == SimFriendOfferedListType.Cancel ? SimEmptyMessageType.friend_offered_cancel : SimEmptyMessageType.friend_offered_response;
                            emptyMessage_ = SimUIEmptyMessage.AddMessage(scrollView_, messageType);
                        }

                        buttonRefusal_.isEnable = false;
                    }

                    ++phase;
                    break;

                case 1:
                    // Anchors with the WithTab option, matching the tab bar placed at the top in
                    // cmdCreate.
                    scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.WithTab);
                    ++phase;
                    break;

                case 2:
                    scrollView_.ResetPosition();
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Both this and OnDestroy call release_. Every step checks for null and clears its field,
        /// so a second call does nothing.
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

            // Removed before the scroll view is destroyed, because RemoveMessage takes
            // scrollView_.
            if (emptyMessage_ != null)
            {
                SimUIEmptyMessage.RemoveMessage(scrollView_, emptyMessage_);
                emptyMessage_ = null;
            }

            if (friendTab_ != null)
            {
                Destroy(friendTab_.gameObject);
                friendTab_ = null;
            }

            if (goScrollView_ != null)
    		{
    			Destroy(goScrollView_);
    			goScrollView_   = null;
    			scrollView_ = null;
    		}

            // All entries were set in cmdCreate phase 0, so each request is unloaded here.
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

            if (buttonRefusal_ != null)
            {
                Destroy(buttonRefusal_.gameObject);
                buttonRefusal_ = null;
            }
        }
    }
}
