/*
 * Runs the deck equipment screen as a phased command window: cmdCreate builds the view, cmdShow
 * refreshes the shown deck, and cmdInput loops between accepting presses and handling them. Button
 * handlers only set fields (inputResult_, pasteDialog_, recommendDialog_), which the next cmdInput
 * tick reads. A member press ends input with a move to the equip detail window. A dialog runs with
 * input off, may edit the shown deck in SimParamManager.jsonDeckDatas and send it to the server,
 * and then input starts again from phase 0.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 装備編成: the decks side by side (left/right scrolls them). A member's change, edit or model
	/// button opens its equip detail; the strong edit button recommends or releases the gear of the
	/// whole deck; the copy button keeps the shown deck's equipment and then pastes it into another
	/// deck after a yes/no dialog. Every deck change is sent to the server before input resumes.
	/// </summary>
	public class SimEquipGearWindow : SimWindowBase
	{
		private SimEquipGearView				view_;
		/// <summary>
		/// Set by a member press or taken from SimUIManager.inputResult; once set, phase 1 finishes
		/// input with it.
		/// </summary>
		private SimWindowInputResult			inputResult_;
		// 貼り付け確認ダイアログ / おすすめ編集ダイアログ
		private SysCommandRequest				pasteDialog_;
		private SysCommandRequest				recommendDialog_;
		/// <summary>
		/// The pending equip change request; phase 102 waits on it while it is set, and it is
		/// cleared after its reply.
		/// </summary>
		private SimSeqHttpRequestChangeEquip	changeRequest_;
		// コピー中のデッキ (null ならコピー前)
		private SimJsonHunterData[]				copyHunters_;

		public SimEquipGearWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			bgType = SimBGType.BgEquip;
			menuTitle = SysTextData.GetText("equip_deck_select");
			view_ = new SimEquipGearView();
			return view_;
		}

		public override void cmdCreate()
		{
			// Phase 0 waits for the view's own create command, and the next call, in phase 1, ends
			// this command.
			switch (phase)
			{
			case 0:
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;
			case 1:
				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			// The refresh below picks the deck from userParam.deckNo, which is 1-based, so deck 1
			// is jsonDeckDatas[0].
			SimUIManager.ticker.Setup(TickerDef.EQUIP_GEAR);
			// 装備詳細から戻った時の表示更新
			view_.questDeckSelect.changeDeckDisplay_(SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1]);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		public override void cmdInput()
		{
			switch (phase)
			{
			case 0:
				// Each entry into phase 0 clears the last result and both dialogs, so a result or
				// dialog that was already handled is not seen again.
				inputResult_ = null;
				pasteDialog_ = null;
				recommendDialog_ = null;
				// Each return here from phase 102 has passed removeCallback_ in phase 100, so
				// handlers are not added twice.
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;

			case 1:
				// A dialog opened by a handler takes priority over any input result.
				if (pasteDialog_ != null || recommendDialog_ != null)
				{
					goto case 100;
				}
				// A member press may already have set inputResult_. Only when it has not is the
				// manager's result polled, and the tick returns until a result arrives.
				if (inputResult_ == null)
				{
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) return;
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;

			// ダイアログ・通信待ち
			case 100:
				// When entered by goto from phase 1, phase is still 1, so it is set to 100 here
				// and the increment below leaves 101.
				phase = 100;
				// Input stays off while the dialog or request runs, so presses cannot open a
				// second dialog.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				if (pasteDialog_ != null) WaitRequest(pasteDialog_);
				else if (recommendDialog_ != null) WaitRequest(recommendDialog_);
				phase++;
				break;

			case 101:
				// Only a Yes on the paste dialog pastes; any other answer goes on to phase 102
				// with no request.
				if (pasteDialog_ != null && (int)pasteDialog_.result == SimDialogResult.Yes)
				{
					pasteDeck_();
				}
				else if (recommendDialog_ != null)
				{
					var resultData = (SimEquipRecommendDialog.ResultData)recommendDialog_.result;
					// Done applies recommended gear and Release only strips the gear; any other
					// result changes nothing.
					if (resultData.result == SimUIEquipRecommendDialog.ResultType.Done || resultData.result == SimUIEquipRecommendDialog.ResultType.Release)
					{
						editDeck_(resultData);
					}
				}
				phase++;
				break;

			case 102:
				if (changeRequest_ != null)
				{
					// Stays in phase 102, checking on each tick, until the request is done.
					if (changeRequest_.request.isDone == false) break;
					// 失敗時は表示を更新せずに入力へ戻る
					if (changeRequest_.resCode == CommonResCode.SUCCESS)
					{
						// On success the server's deck list replaces the local one, so the display
						// shows what the server stored.
						SimParamManager.jsonDeckDatas = changeRequest_.jsonResult.deckData;
						view_.questDeckSelect.changeDeckDisplay_(SimParamManager.jsonDeckDatas[deckIndex_()]);
					}
					changeRequest_ = null;
				}
				// With or without a request, input restarts from phase 0.
				goto case 0;
			}
		}

		public override void cmdHide()
		{
			SelfCommand(base.cmdHide, args);
			Done();
		}

		// 表示中のデッキ (0 始まり; deckId は 1 始まり)
		private int deckIndex_()
		{
			return view_.questDeckSelect.deckId - 1;
		}

		/// <summary>
		/// Subscribes every handler and enables deck scrolling; removeCallback_ undoes each step,
		/// so the two must stay matched.
		/// </summary>
		private void addCallback_()
		{
			view_.questDeckSelect.buttonLeft.onPressOn += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn += OnPressRight;
			// ボタン番号 = メンバー番号
			for (int i = 0; i < view_.buttonChanges.Length; i++)
			{
				view_.buttonChanges[i].buttonNo = i;
				view_.buttonChanges[i].onPressOn += OnPressMember;
			}
			for (int i = 0; i < view_.buttonEquipEdits.Length; i++)
			{
				view_.buttonEquipEdits[i].buttonNo = i;
				view_.buttonEquipEdits[i].onPressOn += OnPressMember;
			}
			for (int i = 0; i < view_.modelButtonEquipEdits.Length; i++)
			{
				view_.modelButtonEquipEdits[i].buttonNo = i;
				// The model buttons use onClick instead of onPressOn, and removeCallback_
				// unsubscribes that same event.
				view_.modelButtonEquipEdits[i].onClick += OnPressMember;
			}
			view_.buttonStrongEdit.onPressOn += OnPressStrongEdit;
			view_.buttonCopy.onPressOn += OnPressCopy;
			view_.questDeckSelect.scrollView.enabled = true;
		}

		private void removeCallback_()
		{
			view_.questDeckSelect.buttonLeft.onPressOn -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn -= OnPressRight;
			foreach (SimUIButton button in view_.buttonChanges) button.onPressOn -= OnPressMember;
			foreach (SimUIButton button in view_.buttonEquipEdits) button.onPressOn -= OnPressMember;
			foreach (SimUIButton button in view_.modelButtonEquipEdits) button.onClick -= OnPressMember;
			view_.buttonStrongEdit.onPressOn -= OnPressStrongEdit;
			view_.buttonCopy.onPressOn -= OnPressCopy;
			view_.questDeckSelect.scrollView.enabled = false;
		}

		private void OnPressLeft(int buttonNo)
		{
			view_.questDeckSelect.Scroll(-1);
		}

		private void OnPressRight(int buttonNo)
		{
			view_.questDeckSelect.Scroll(1);
		}

		// メンバーの装備詳細へ
		private void OnPressMember(int buttonNo)
		{
			// buttonNo is the member index set in addCallback_, so it selects that hunter of the
			// shown deck; the detail window also gets the deck and member indices.
			int deckIndex = deckIndex_();
			inputResult_ = new SimWindowInputResult
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimEquipDetailWindow(SimParamManager.jsonDeckDatas[deckIndex].hunterData[buttonNo], deckIndex, buttonNo),
			};
		}

		private void OnPressStrongEdit(int buttonNo)
		{
			// Only creates the dialog request; phase 1 sees recommendDialog_ on its next tick and
			// waits for it.
			recommendDialog_ = new SimEquipRecommendDialog(SimEquipRecommendDialog.EditTargetType.GroupMenbers).request;
		}

		// 1 回目はコピー、以降は貼り付け
		private void OnPressCopy(int buttonNo)
		{
			if (copyHunters_ == null)
			{
				// The first press keeps the shown deck's hunter array and relabels the button as
				// paste. copyHunters_ is assigned only here, so every later press in this window
				// asks to paste.
				copyHunters_ = SimParamManager.jsonDeckDatas[deckIndex_()].hunterData;
				UILabel label = view_.buttonCopy.GetComponentInChildren<UILabel>();
				if (label != null) label.text = SysTextData.GetText("equip_deck_paste");
				return;
			}
			pasteDialog_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("equip_paste_dialog"), SysUIPanelId.Dialog).request;
		}

		// コピーした性別・装備を表示中のデッキへ
		private void pasteDeck_()
		{
			SimJsonHunterData[] hunters = SimParamManager.jsonDeckDatas[deckIndex_()].hunterData;
			// Copies only up to the shorter member count. For example, a deck with 4 members
			// pasted from one with 3 keeps its fourth member unchanged.
			for (int i = 0; i < hunters.Length && i < copyHunters_.Length; i++)
			{
				hunters[i].gender = copyHunters_[i].gender;
				hunters[i].weapon = copyHunters_[i].weapon;
				hunters[i].helmet = copyHunters_[i].helmet;
				hunters[i].armor = copyHunters_[i].armor;
				hunters[i].gauntlet = copyHunters_[i].gauntlet;
			}
			// The change is sent at once, and phase 102 waits for its reply.
			requestChangeEquip_();
		}

		// デッキ全員の装備を外し、Done ならメンバー順におすすめ装備を付ける
		private void editDeck_(SimEquipRecommendDialog.ResultData resultData)
		{
			SimJsonDeckData deckData = SimParamManager.jsonDeckDatas[deckIndex_()];
			for (int i = 0; i < deckData.hunterData.Length; i++)
			{
				// Every member goes through ReleaseEquip first, for both Done and Release.
				SimEquipEditUtil.ReleaseEquip(i, deckData.hunterData[i]);
			}
			if (resultData.result == SimUIEquipRecommendDialog.ResultType.Done)
			{
				foreach (SimJsonHunterData hunter in deckData.hunterData)
				{
					// Recommendation is made per member, keyed by the weapon id the member holds
					// after release; a null result or a null slot leaves that slot as released.
					SimJsonHunterData hitem = SimEquipEditUtil.getRecommendationEquip(deckData, resultData.selectElement, resultData.selectStatus, hunter.weapon.id);
					if (hitem == null) continue;
					if (hitem.weapon != null) hunter.weapon = hitem.weapon;
					if (hitem.helmet != null) hunter.helmet = hitem.helmet;
					if (hitem.armor != null) hunter.armor = hitem.armor;
					if (hitem.gauntlet != null) hunter.gauntlet = hitem.gauntlet;
				}
			}
			requestChangeEquip_();
		}

		// 表示中デッキの "デッキ番号,性別,武器,頭,胴,腕," (SimEquipDetailWindow と同じ形式)
		private void requestChangeEquip_()
		{
			int deckIndex = deckIndex_();
			// Example: shown deck 2 with one hunter of gender 1 and gear unique IDs 10, 11, 12, 13
			// gives "2,1,10,11,12,13,", with a comma after each value.
			string equip = (deckIndex + 1).ToString() + ",";
			foreach (SimJsonHunterData hdata in SimParamManager.jsonDeckDatas[deckIndex].hunterData)
			{
				equip += hdata.gender.ToString() + ",";
				equip += hdata.weapon.uniqueId.ToString() + ",";
				equip += hdata.helmet.uniqueId.ToString() + ",";
				equip += hdata.armor.uniqueId.ToString() + ",";
				equip += hdata.gauntlet.uniqueId.ToString() + ",";
			}
			// deckNo repeats the 1-based deck number that opens the string.
			changeRequest_ = new SimSeqHttpRequestChangeEquip() { equip = equip, deckNo = deckIndex + 1 };
		}
	}
}
