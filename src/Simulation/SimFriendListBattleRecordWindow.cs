/*
 * Shows the players from the friend battle-record request as Request-type cells and lets the user
 * send or cancel a friend request for an entry. cmdCreate waits for the HTTP list, hands the array
 * to SimFriendListView.cmdCreate, refreshes home data and then fills in the title and friend
 * count. cmdInput hooks every cell's buttons and polls until either a tap starts cmdDialog or an
 * input result appears. cmdDialog runs the yes/no dialog, sends the offer or cancel request and
 * shows its confirmation, then drops the entry from playerDatas_ and rebuilds the cells. After
 * that, cmdInput refreshes the count and hooks the new cells again.
 */
using UnityEngine;
using DRAROTEC;


namespace Simulation
{

    public class SimFriendListBattleRecordWindow : SimWindowBase
    {
        /// <summary>
        /// Index into playerDatas_ of the entry cmdDialog is working on; phase 999 removes exactly
        /// this index.
        /// </summary>
        int	listIndex_				= 0;								//リストインデックス取得用
        SimJsonPlayerData playerData_;
        SimFriendListView view_;
        /// <summary>
        /// Set by OnLongTapFriend or taken from SimUIManager.inputResult; once non-null it ends
        /// cmdInput phase 1 with that result.
        /// </summary>
        SimWindowInputResult inputResult_						= null;
        /// <summary>
        /// Set by the click handlers to the running cmdDialog command; cmdInput phase 1 checks it
        /// before anything else.
        /// </summary>
        SysCommandRequest	 cmdRequest_						= null;
        /// <summary>
        /// Created in OnInitialize so the HTTP request is already running when cmdCreate first
        /// polls it; set to null once its list has been taken.
        /// </summary>
        SimSeqHttpRequestFriendBattleRecord friendList_;
        SimJsonPlayerData[] playerDatas_;
        /// <summary>
        /// Chosen dialog path: true sends a friend offer, false cancels one.
        /// </summary>
        bool friendRequest_;

        public SimFriendListBattleRecordWindow()
        {
        }

        public override SimViewBase OnInitialize()
        {
			menuTitle	= SysTextData.GetText("title_friend_battle_record");
            friendList_ = new SimSeqHttpRequestFriendBattleRecord();
            view_ = new SimFriendListView();
            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                // Polled until the request finishes. On failure a fresh request replaces it and
                // phase stays 0, so the load is retried with no limit until one succeeds.
                case 0://フレンド一覧読み込み
                    if (!friendList_.request.isDone)
                    {
                        return;
                    }
                    if (friendList_.isFail)
                    {
                        friendList_ = new SimSeqHttpRequestFriendBattleRecord();
                        break;
                    }
                    // The response's user_list becomes the shared array that the click handlers
                    // and cmdDialog index by each cell's listIndex.
                    playerDatas_ = friendList_.jsonResult.user_list;
                    friendList_ = null;

                    if (view != null)
                    {
                        WaitCommand(view, view.cmdCreate, playerDatas_, SimUICellFriend.CellType.Request);
                    }
                    ++phase;
                    break;

                case 1:	
                    // The home refresh runs before phase 2 reads friendNum and friendMax from
                    // SimParamManager.jsonHome.
                    WaitSequence(new SimSeqUpdateHome());
                    ++phase;
                    break;

                case 2:
                    goMenuTitle = view_.friendTitle.gameObject;
                    view_.friendTitle.menuTitle = SysTextData.GetText("title_friend_battle_record");
                    view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
                    // The view creates no cell for an empty array, so a count of zero means an
                    // empty list and the helper_list message is shown.
                    if (view_.cellFriends.Count == 0)
                    {
                        view_.addMessage(SimEmptyMessageType.helper_list);
                    }
                    Done();
                    break;
            }
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                // Runs on first input and again from phase 102 after each dialog. It clears the
                // last result and request, then hooks the cells present now, which after a rebuild
                // are new cell objects without handlers.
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
                    // A pending dialog command wins over any input result set in the same frame.
                    if (cmdRequest_ != null)
                    {
                        goto case 100;
                    }

        		    // The short-circuit keeps a result already set by a long tap. Only when none
        		    // is set is SimUIManager.inputResult read, and the phase returns until one of
        		    // them is non-null.
        		    if( inputResult_ == null && (inputResult_ = SimUIManager.inputResult) == null)
        		    {
        			    return;
        		    }

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    Done(inputResult_);
                    break;

                // Callbacks are unhooked and button input is stopped before waiting, so no tap can
                // start a second cmdDialog while one runs.
                case 100:
                    phase = 100;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest(cmdRequest_);
                    ++phase;
                    break;

                case 101:
                    {
                        // A dialog command that yields a SimWindowInputResult ends input with it.
                        // cmdDialog here calls Done with no value, so the cast gives null and the
                        // home refresh follows.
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
                        // Shows the friend count refreshed in phase 101, then jumps to phase 0 to
                        // hook the rebuilt cells.
                        view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
                        goto case 0;
                    }
            }
        }


        /// <summary>
        /// Expects args[0] as the playerDatas_ index and args[1] as the path flag. Answering No, a
        /// failed request or a nonzero res ends it with the list unchanged; only a completed offer
        /// or cancel reaches phase 999.
        /// </summary>
        void cmdDialog()
        {
            switch (phase)
            {
                case 0:
                    {
                        phase			= 0;
                        listIndex_		= (int)args[0];
                        friendRequest_	= (bool)args[1];
                        playerData_		= playerDatas_[listIndex_];

                        // Example: a tap on an entry whose friend field is 0 passes true, so the
                        // offer path at 100 asks the friend_request question.
                        if (friendRequest_)
                        {
                            goto case 100;
                        }
                        goto case 200;
                    }


                case 100:
                    phase = 100;
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("friend_request", playerData_.name), SysUIPanelId.Dialog));
                    ++phase;
                    break;

                case 101:
                    // lastRequest holds the yes/no answer from phase 100; Yes moves on to the
                    // offer request.
                    switch ((int)lastRequest.result)
                    {
                        case SimDialogResult.No: Done(); return;
                        case SimDialogResult.Yes: ++phase; break;
                    }
                    break;

                case 102:
                    WaitSequence(new SimSeqHttpRequestFriendOffer() { fid = playerData_.userId });
                    ++phase;
                    break;


                case 103:
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        Done();
                        break;
                    }

                    SimJsonFriendOffer offerResult = (SimJsonFriendOffer)lastRequest.result;
                    // A nonzero res ends the dialog without a message and keeps the entry.
                    if (offerResult.res != 0)
                    {
                        Done();
                        break;
                    }

                    // offer_result picks the confirmation text. Any other value shows none but
                    // still falls through to 999, which removes the entry.
                    switch (offerResult.offer_result)
                    {
                        case 0:	// リクエストを送信しました
                            WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("friend_request_send", playerData_.name), SysUIPanelId.Dialog));
                            break;

                        case 1:	// フレンドになりました
                            WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("friend_make_friend", playerData_.name), SysUIPanelId.Dialog));
                            break;

                        case 2:	// リアルフレンドになりました
                            WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("friend_make_real_friend", playerData_.name), SysUIPanelId.Dialog));
                            break;
                    }
                    goto case 999;

                case 200:
                    phase = 200;
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("friend_request_cancel", playerData_.name), SysUIPanelId.Dialog));
                    ++phase;
                    break;

                // Same yes/no handling as phase 101, here for the cancel question.
                case 201:
                    switch ((int)lastRequest.result)
                    {
                        case SimDialogResult.No: Done(); return;
                        case SimDialogResult.Yes: ++phase; break;
                    }
                    break;

                case 202:
                    WaitSequence(new SimSeqHttpRequestFriendCancel() { fid = playerData_.userId });
                    ++phase;
                    break;


                case 203:
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        Done();
                        break;
                    }

                    // After a successful cancel, the confirmation is queued and the entry is
                    // removed in the same step through phase 999.
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("friend_cancel_send", playerData_.name), SysUIPanelId.Dialog));
                    goto case 999;

                case 999:
                    phase = 999;
                    // RemoveAt's result replaces the array, so later entries shift down by one,
                    // and the cells are rebuilt from the new array. Example: removing index 2 of 6
                    // leaves 5 entries, and the former index 3 becomes 2.
                    playerDatas_ = playerDatas_.RemoveAt(listIndex_);
                    WaitCommand(view_, view_.cmdCreateCell, playerDatas_, SimUICellFriend.CellType.Request);
                    ++phase;
                    break;

                case 1000:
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
			// buttonNo is the cell's position in cellFriends, which the handlers turn back into
			// the cell's listIndex. Handlers are added with +=, so each call is matched by
			// removeCallback_ before cmdInput hooks again.
			foreach(SimUICellFriend cell in view_.cellFriends)
			{
				cell.buttonConfirm.buttonNo = n;
				cell.buttonConfirm.onClick += OnClickFriendConfirm;
                cell.buttonCancel.buttonNo = n;
                cell.buttonCancel.onClick += OnClickFriendCancel;
                cell.button.buttonNo = n;
                cell.button.onClick += OnClickFriend;
                cell.button.onLongTap += OnLongTapFriend;
                ++n;
			}
		}

		void removeCallback_()
		{
		    foreach(SimUICellFriend cell in view_.cellFriends)
			{
                cell.buttonConfirm.onClick -= OnClickFriendConfirm;
                cell.buttonCancel.onClick -= OnClickFriendCancel;
                cell.button.onClick -= OnClickFriend;
                cell.button.onLongTap -= OnLongTapFriend;
			}
		}

		//--------------------------------------------------------
		//			リクエスト登録
		//--------------------------------------------------------

		void OnClickFriendConfirm(int buttonNo)
		{
			// Confirm passes true, so cmdDialog takes the offer path; the returned request is what
			// cmdInput phase 1 waits for.
			int index = view_.cellFriends[buttonNo].listIndex;
			cmdRequest_ = SelfCommand(cmdDialog, index, true);
		}

        void OnClickFriendCancel(int buttonNo)
        {
            int index = view_.cellFriends[buttonNo].listIndex;
            // Cancel passes false, so cmdDialog takes the cancel path.
            cmdRequest_ = SelfCommand(cmdDialog, index, false);
        }

        void OnClickFriend(int buttonNo)
        {
            int index = view_.cellFriends[buttonNo].listIndex;
            // A plain tap picks the path from the entry: a friend value of 0 sends an offer, and
            // any other value cancels.
            bool friendRequest = (0 == playerDatas_[index].friend);
            cmdRequest_ = SelfCommand(cmdDialog, index, friendRequest);
        }

        void OnLongTapFriend(int buttonNo)
        {
            int index = view_.cellFriends[buttonNo].listIndex;
            // A long tap opens no dialog. It sets a result that cmdInput phase 1 returns, moving
            // to a SimHunterDetailWindow for that entry.
            inputResult_ = new SimWindowInputResult();
            inputResult_.changeType = SimWindowChangeType.Next;
            inputResult_.nextWindow = new SimHunterDetailWindow(playerDatas_[index]);
        }
    }
}
