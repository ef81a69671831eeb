/*
 * Runs the friend-add screen shown after a quest. The constructor queues first-face bonus rewards,
 * and cmdCreate runs a home update, builds the view and fills in the title and first-face flags.
 * cmdInput returns one reward dialog per call while rewards remain. After that it waits for close,
 * a long tap that opens hunter detail, or a cell button that starts cmdDialog. cmdDialog confirms
 * with the player, may send a friend offer and marks the cell Pending.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	//! 説明：フレンド追加画面.
	public class SimResultFriendWindow : SimWindowBase
	{
		private int listIndex_;
		private SimJsonPlayerData playerData_;
		private SimResultFriendView view_;
		private SimWindowInputResult inputResult_;
		private SimJsonQuestResultData questResult_;
		private SimWindowInputResult dialogResult_;
		private SysCommandRequest cmdRequest_;
		private bool friendRequest_;
		/// <summary>
		/// Queue of rewards still to show; cmdInput removes the head entry each time it builds a
		/// dialog result for it.
		/// </summary>
		private List<SimJsonFirstFaceBonusData> getReward_ = new List<SimJsonFirstFaceBonusData>();

		public SimResultFriendWindow(SimJsonQuestResultData questResult)
		{
			questResult_ = questResult;

			for(int i = 0; i < questResult_.firstFaceBonus.Length; i++){
				// Entries whose reward itemId is 0 are never queued.
				if(questResult_.firstFaceBonus[i].reward.itemId != 0){
					getReward_.Add(questResult_.firstFaceBonus[i]);
				}			
			}
		}

		// 画面Viewの初期化を行う
		public override SimViewBase OnInitialize()
		{
			view_ = new SimResultFriendView();
			return view_;
		}

		// Unityリソースの読み込みを要求する
		public override void cmdCreate()
		{
			switch (phase) {
				case 0:
					WaitSequence(new SimSeqUpdateHome());
					++phase;
					break;
				case 1:
					WaitCommand(view_, view_.cmdCreate, questResult_);
					++phase;
					break;
				case 2:
					setupScreen_();
					++phase;
					break;
				case 3:
					Done();
					break;
			}
		}

		// 入力ハンドラ登録
		public override void cmdInput()
		{
			switch (phase) {
				case 0:    // ユーザ入力の受け付けを開始する
					// Needed when cases 101 or 201 jump back with goto case 0 while phase holds
					// another value.
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					dialogResult_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					view_.resultFriend.gameObject.SetActive(true);

					// With a queued reward, dialogResult_ is set before any input, so case 200
					// skips its wait and case 201 returns the Open result. Each later cmdInput
					// call handles the next reward until the queue is empty.
					if(getReward_.Count > 0){
						dialogResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Open,
							nextWindow = new SimItemGetDialogWindow(getReward_[0].reward, getReward_[0].firstFaceNum),
						};
						SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
						getReward_.Remove(getReward_[0]);

						if(dialogResult_ != null) {
							goto case 200;
						}
					}

					++phase;
					break;
				case 1:    // ユーザの操作を待つ
					// Cell buttons store the SelfCommand request in cmdRequest_, which moves the
					// flow to the branch that waits for cmdDialog.
					if (cmdRequest_ != null) {
						goto case 100;
					}

					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
					}
					if (inputResult_ == null) {
						return;
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					// The panel is hidden before the result is returned; case 0 shows it again.
					view_.resultFriend.gameObject.SetActive(false);
					Done(inputResult_);
					break;

				case 200:
					phase = 200;
					if (dialogResult_ == null)
					{
						dialogResult_ = SimUIManager.inputResult;
						if (dialogResult_ == null)
						{
							return;
						}
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					++phase;
					break;
				case 201:    // 入力完了
					if (dialogResult_ != null)
					{
						Done(dialogResult_);
						return;
					}
					goto case 0;


				case 100:
					phase = 100;
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					++phase;
					break;
				case 101:    // 入力完了
					// cmdDialog's result ends the command only if it is a SimWindowInputResult;
					// otherwise goto case 0 re-registers callbacks and waits again.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null) {
						Done(inputResult_);
						return;
					}
					goto case 0;
			}
		}

		// フレンド申請処理
		private void cmdDialog()
		{
			switch (phase) {
				case 0:
					// args are the stranger index from the cell's listIndex and whether this is a
					// request (true) or a cancel (false).
					listIndex_ = (int)args[0];
					friendRequest_ = (bool)args[1];
					playerData_ = questResult_.stranger[listIndex_];
					goto case 1;
				case 1:
					phase = 1;
					if(friendRequest_){
						goto case 100;
					} else {
						goto case 200;
					}

				case 100:
					phase = 100;
					WaitSequence(SimSeqMessageDialog.CreateYesNo(
					SysTextData.GetText("friend_request", playerData_.name), SysUIPanelId.Dialog));
					++phase;
					break;
				case 101:
					// Only Yes or No move on; any other value leaves the phase at 101 so the check
					// repeats on the next call.
					switch ((int)lastRequest.result) {
						case SimDialogResult.No: // いいえ
							Done();
							break;
						case SimDialogResult.Yes: // はい
							++phase;
							break;
					}
					break;
				case 102:
					WaitSequence(new SimSeqHttpRequestFriendOffer() {
						fid = playerData_.userId,
						isResult = 1,
					});
					++phase;
					break;
				case 103:
					// A failed request or a non-success response ends the command without changing
					// the cell button.
					if (SimHttpUtil.IsFail(lastRequest)) {
						Done();
						break;
					}
					var friendOffer = (SimJsonFriendOffer)lastRequest.result;
					if (friendOffer.res != CommonResCode.SUCCESS) {
						Done();
						break;
					}

					// offer_result picks the message, 0, 1 or 2; any other value shows no message
					// but still marks the cell Pending.
					switch (friendOffer.offer_result) {
						case 0:
							WaitSequence(SimSeqMessageDialog.CreateConfirm(
								SysTextData.GetText("friend_request_send", playerData_.name),
								SysUIPanelId.Dialog));
							break;
						case 1:
							WaitSequence(SimSeqMessageDialog.CreateConfirm(
								SysTextData.GetText("friend_make_friend", playerData_.name),
								SysUIPanelId.Dialog));
							break;
						case 2:
							WaitSequence(SimSeqMessageDialog.CreateConfirm(
								SysTextData.GetText("friend_make_real_friend", playerData_.name),
								SysUIPanelId.Dialog));
							break;
					}
					goto case 999;

				case 200:
					phase = 200;
					WaitSequence(SimSeqMessageDialog.CreateYesNo(
						SysTextData.GetText("friend_cancel", playerData_.name), SysUIPanelId.Dialog));
					++phase;
					break;
				case 201:
					switch ((int)lastRequest.result) {
						case SimDialogResult.No: // いいえ
							Done();
							break;
						case SimDialogResult.Yes: // はい
							++phase;
							break;
					}
					break;
				case 202:
					// The cancel path sends no request; after Yes it only marks the cell Pending.
					goto case 999;
				case 999:
					view_.cellFriends[listIndex_].FriendButton(SimFriendOfferedButton.Pending);
					Done();
					break;
			}
		}

		// コールバック登録
		private void addCallback_()
		{
			int index = 0;
			foreach (var friendInfo in view_.cellFriends) {
				// Button numbers are positions in cellFriends, and the handlers map them to
				// strangers through each cell's listIndex.
				friendInfo.buttonConfirm.buttonNo = index;
				friendInfo.buttonConfirm.onClick += OnClickFriendConfirm;
				friendInfo.buttonCancel.buttonNo = index;
				friendInfo.buttonCancel.onClick += OnClickFriendCancel;
				friendInfo.button.buttonNo = index;
				friendInfo.button.onClick += OnClickFriend;
				friendInfo.button.onLongTap += OnLongTapFriend;
				++index;
			}
			view_.resultFriend.buttonClose.onClick += OnClickClose;
		}

		// コールバック削除
		private void removeCallback_()
		{
			foreach (var friendInfo in view_.cellFriends) {
				friendInfo.buttonConfirm.onClick -= OnClickFriendConfirm;
				friendInfo.buttonCancel.onClick -= OnClickFriendCancel;
				friendInfo.button.onClick -= OnClickFriend;
				friendInfo.button.onLongTap -= OnLongTapFriend;
			}
			view_.resultFriend.buttonClose.onClick -= OnClickClose;
		}

		private void OnClickFriendConfirm(int buttonNo)
		{
			int index = view_.cellFriends[buttonNo].listIndex;
			cmdRequest_ = SelfCommand(cmdDialog, index, true);
		}

		private void OnClickFriendCancel(int buttonNo)
		{
			int index = view_.cellFriends[buttonNo].listIndex;
			cmdRequest_ = SelfCommand(cmdDialog, index, false);
		}

		/// <summary>
		/// Tapping the cell itself behaves like the Confirm button.
		/// </summary>
		private void OnClickFriend(int buttonNo)
		{
			int index = view_.cellFriends[buttonNo].listIndex;
			cmdRequest_ = SelfCommand(cmdDialog, index, true);
		}

		private void OnLongTapFriend(int buttonNo)
		{
			int index = view_.cellFriends[buttonNo].listIndex;
			// Setting inputResult_ directly lets cmdInput case 1 return a Next transition to that
			// stranger's hunter detail.
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimHunterDetailWindow(questResult_.stranger[index]),
			};
		}

		private void OnClickClose(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Exit,
			};
		}

		private void setupScreen_()
		{
			// Remaining slots are friendMax minus friendNum; for example, 50 and 47 put "3" into
			// the friend_rest text.
			int friendRest = SimParamManager.jsonHome.userParam.friendMax - SimParamManager.jsonHome.userParam.friendNum;
			view_.resultFriend.labelTitle.text = SysTextData.GetText("friend_rest", friendRest.ToString());

			for (int i = 0; i < view_.cellFriends.Count; i++ ){
				// Cell i is paired with stranger i because the view created the cells in that
				// order; a firstface value of 1 sets the flag.
				view_.cellFriends[i].firstFace = questResult_.stranger[i].firstface == 1;
			}
		}
	}
}
