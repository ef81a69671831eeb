/*
 * Shows the user's friend list and lets them remove a friend or toggle the favorite mark on one.
 * cmdCreate waits for the friend-list HTTP request and passes its friendList to SimFriendListView
 * as FriendList cells. It then refreshes home data and sets the title, friend count and empty
 * message. cmdInput hooks each cell's tap and long tap, then either returns an input result or
 * runs cmdDialog and comes back to hook the cells again. cmdDialog shows a button dialog whose
 * choice leads to a remove or favorite request, then updates playerDatas_ and the visible cells to
 * match.
 */
using System;
using DRAROTEC;

namespace Simulation
{

    public class SimFriendListWindow : SimWindowBase
    {
        /// <summary>
        /// Index into playerDatas_ of the friend under the open dialog.
        /// </summary>
        int	listIndex_				= 0;								//リストインデックス取得用
        SimJsonPlayerData playerData_;
        SimFriendListView view_;
        /// <summary>
        /// Set by OnLongTapFriend or taken from SimUIManager.inputResult; once non-null it ends
        /// input with that result.
        /// </summary>
        SimWindowInputResult inputResult_						= null;
        /// <summary>
        /// The cmdDialog command started by OnPressFriend; cmdInput phase 1 checks it first.
        /// </summary>
        SysCommandRequest	 cmdRequest_						= null;
        SimSeqHttpRequestFriendList friendList_;
        SimJsonPlayerData[] playerDatas_;

        public SimFriendListWindow()
        {
        }

        public override SimViewBase OnInitialize()
        {
			menuTitle	= SysTextData.GetText("title_friend_list");
            // Created here so the request is already running when cmdCreate polls it.
            friendList_ = new SimSeqHttpRequestFriendList();
            view_ = new SimFriendListView();
            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                // On failure a new request replaces the old one and phase stays 0, so the load
                // repeats until it succeeds.
                case 0:	// フレンド一覧読み込み
                    if (!friendList_.request.isDone)
                    {
                        return;
                    }
                    if (friendList_.isFail)
                    {
                        friendList_ = new SimSeqHttpRequestFriendList();
                        break;
                    }

                    playerDatas_	= friendList_.jsonResult.friendList;
                    friendList_		= null;

                    if (view != null)
                    {
                        WaitCommand(view, new Action(view.cmdCreate), playerDatas_, SimUICellFriend.CellType.FriendList);
                    }
                    ++phase;
                    break;

                case 1:	// フッター更新
                    WaitSequence(new SimSeqUpdateHome());
                    ++phase;
                    break;

                case 2:
                    goMenuTitle = view_.friendTitle.gameObject;
                    view_.friendTitle.menuTitle = SysTextData.GetText("title_friend_list");
                    view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
                    // No cells means an empty friendList, so the friend_list message is shown.
                    if (view_.cellFriends.Count == 0)
                    {
                        view_.addMessage(SimEmptyMessageType.friend_list);
                    }
                    Done();
                    break;
            }
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                // Runs first and again from phase 102. It resets the result and request and hooks
                // the cells present now, which after a dialog are the rebuilt ones.
                case 0:
                    {
                        phase = 0;
                        inputResult_ = null;
                        cmdRequest_ = null;

                        addCallback_();

                        SimUIManager.BeginAcceptButtonPress();
                        ++phase;
                    }
                    break;

                case 1:
                    if (cmdRequest_ != null)
                    {
                        goto case 100;
                    }

        		    // A result set by a long tap is kept; otherwise SimUIManager.inputResult is
        		    // polled until it is non-null.
        		    if( inputResult_ == null && (inputResult_ = SimUIManager.inputResult) == null)
        		    {
        			    return;
        		    }

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    Done(inputResult_);
                    break;

                // Unhooks the cells and stops button input before waiting, so no second dialog can
                // start.
                case 100:
                    phase = 100;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest(cmdRequest_);
                    ++phase;
                    break;

                case 101:
                    {
                        // cmdDialog calls Done with no value, so the cast gives null and the home
                        // refresh follows.
                        inputResult_ = cmdRequest_.result as SimWindowInputResult;
                        if (inputResult_ != null)
                        {
                            Done(inputResult_);
                            break;
                        }

                        WaitSequence(new SimSeqUpdateHome());
                        ++phase;
                    }
                    break;

                case 102:
                    {
                        // Shows the refreshed friend count, then hooks the rebuilt cells through
                        // phase 0.
                        view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
                        goto case 0;
                    }
            }
        }

        public override void cmdShow()
        {
            // Sets the friend-list ticker, then runs the base show command with the same argument
            // before finishing.
            SimUIManager.ticker.Setup(TickerDef.OPTION_FRIEND_LIST);
            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        /// <summary>
        /// args[0] is the playerDatas_ index that OnPressFriend took from the tapped cell.
        /// </summary>
        void cmdDialog()
        {
            switch (phase)
            {
                case 0:
                    phase			= 0;
                    listIndex_		= (int)args[0];
                    playerData_		= playerDatas_[listIndex_];

                    // A favorite friend gets two buttons, cancel and remove-favorite, with no
                    // option to remove the friend. Other friends get cancel, remove and favorite.
                    if (playerData_.favorite)
                    {
                        string message = SysTextData.GetText("friend_dialog_break_fail");
                        SimDialogButtonInfo buttonNo = new SimDialogButtonInfo();
                        buttonNo.text = SysTextData.GetText("common_cancel");
                        buttonNo.color = SimDialogButtonColor.Red;

                        SimDialogButtonInfo buttonYes = new SimDialogButtonInfo();
                        buttonYes.text = SysTextData.GetText("common_friend_favorite_break");
                        buttonYes.color = SimDialogButtonColor.Green;

                        WaitSequence(new SimSeqMessageDialog(message, buttonNo, buttonYes, null));
                    }
                    else
                    {
                        string message = SysTextData.GetText("friend_dialog_favorite", playerData_.name);
                        SimDialogButtonInfo buttonCancel = new SimDialogButtonInfo();
                        buttonCancel.text = SysTextData.GetText("common_cancel");
                        buttonCancel.color = SimDialogButtonColor.Red;

                        SimDialogButtonInfo buttonBreak = new SimDialogButtonInfo();
                        buttonBreak.text = SysTextData.GetText("common_friend_break");
                        buttonBreak.color = SimDialogButtonColor.Green;

                        SimDialogButtonInfo buttonOk = new SimDialogButtonInfo();
                        buttonOk.text = SysTextData.GetText("common_friend_favorite");
                        buttonOk.color = SimDialogButtonColor.Green;

                        WaitSequence(new SimSeqMessageDialog(message, buttonCancel, buttonBreak, buttonOk));
                    }

                    ++phase;
                    break;

                case 1:
                    // The result is read as the 1-based position of the pressed button, in the
                    // order passed to the dialog. Example: for a non-favorite friend, button 3
                    // goes to phase 200 and marks a favorite, while button 1 ends the dialog with
                    // nothing changed.
                    if (playerData_.favorite)
                    {
                        switch ((int)lastRequest.result)
                        {
                            case 1: Done(); return;
                            case 2: phase = 200; break;
                        }
                    }
                    else
                    {
                        switch ((int)lastRequest.result)
                        {
                            case 1: Done(); return;
                            case 2: phase = 100; break;
                            case 3: phase = 200; break;
                        }
                    }
                    break;

                case 100:
                    phase = 100;
                    // The remove request is sent with the friend's userId.
                    WaitSequence(new SimSeqHttpRequestFriendRemove() { fid = playerData_.userId });
                    ++phase;
                    break;

                case 101:
                    // A failed request ends the dialog and keeps the list as it is.
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        Done();
                        break;
                    }

                    // Later entries shift down one index after the removal, so the cells are
                    // rebuilt from the new array before the confirmation is shown.
                    playerDatas_ = playerDatas_.RemoveAt(listIndex_);
                    WaitCommand(view_, view_.cmdCreateCell, playerDatas_, SimUICellFriend.CellType.FriendList);
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("friend_breaked"), SysUIPanelId.Dialog));
                    ++phase;
                    break;

                case 102:
                    Done();
                    break;

                case 200:
                    phase = 200;
                    // The same request is sent both to set and to clear the favorite; the current
                    // flag decides which one phase 201 reports.
                    WaitSequence(new SimSeqHttpRequestFriendFavorite() { fid = playerData_.userId });
                    ++phase;
                    break;

                case 201:
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        Done();
                        break;
                    }

                    // The flag is flipped locally after success rather than read back from the
                    // response.
                    playerData_.favorite = !playerData_.favorite;
                    // Only cells showing this entry are updated; with at most five cells, the
                    // entry may have none in view.
                    foreach (SimUICellFriend cell in view_.cellFriends)
                    {
                        if (cell.listIndex == listIndex_)
                        {
                            cell.favorite = playerData_.favorite;
                        }
                    }

                    // The message follows the new state: true gives friend_favorite, false gives
                    // friend_break_favorite.
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(playerData_.favorite ? SysTextData.GetText("friend_favorite") : SysTextData.GetText("friend_break_favorite"), SysUIPanelId.Dialog));
                    ++phase;
                    break;

                case 202:
                    Done();
                    break;
            }
        }

        //--------------------------------------------------------
        //			コールバック
        //--------------------------------------------------------
        void addCallback_()
		{
			// クリック時
			int n = 0;
			// buttonNo is the position in cellFriends, which the handlers map to the cell's
			// listIndex. Handlers are added with +=, so each call is matched by removeCallback_
			// before cmdInput hooks again.
			foreach(SimUICellFriend cell in view_.cellFriends)
			{
                cell.button.buttonNo = n;
                cell.button.onClick += OnPressFriend;
                cell.button.onLongTap += OnLongTapFriend;
                ++n;
			}
		}

		void removeCallback_()
		{
            foreach (SimUICellFriend cell in view_.cellFriends)
            {
                cell.button.onClick -= OnPressFriend;
                cell.button.onLongTap -= OnLongTapFriend;
			}
		}

		//--------------------------------------------------------
		//			リクエスト登録
		//--------------------------------------------------------



        void OnPressFriend(int buttonNo)
        {
            // The cell's listIndex, not its position, is what cmdDialog uses to index
            // playerDatas_.
            int index = view_.cellFriends[buttonNo].listIndex;
            cmdRequest_ = SelfCommand(cmdDialog, index);
        }

        void OnLongTapFriend(int buttonNo)
        {
            int index = view_.cellFriends[buttonNo].listIndex;
            // A long tap opens no dialog. It sets a result that cmdInput phase 1 returns to move
            // to a SimHunterDetailWindow for that friend.
            inputResult_ = new SimWindowInputResult();
            inputResult_.changeType = SimWindowChangeType.Next;
            inputResult_.nextWindow = new SimHunterDetailWindow(playerDatas_[index]);
        }
    }
}
