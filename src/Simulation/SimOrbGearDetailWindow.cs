/*
 * Drives the equipment detail screen where decorative orbs are tried on and removed from one gear
 * piece. It keeps two copies of the gear: initGearData_ is the baseline that the server returns,
 * and gearData_ is the tentative version being edited. IsChangeOrb compares their orb ids slot by
 * slot. Every rebuild goes through RequestTryOrb, which encodes the gear and slot unique ids, and
 * a phase of cmdCreate or cmdInput polls the resulting request. cmdInput is a phase machine that
 * jumps between numbered blocks with goto, and cmdRelease or a Yes answer on leaving writes the
 * baseline back into SimParamManager.jsonEquipDatas.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 装備詳細モーダル.
	/// </summary>
	public class SimOrbGearDetailWindow
		: SimWindowBase
	{ // class SimOrbGearDetailWindow.

		/// <summary>
		/// ビュー.
		/// </summary>
		private SimGearDetailView	view_			= null;

		/// <summary>
		/// 入力結果.
		/// </summary>
		private SimWindowInputResult inputResult_	= null;

		/// <summary>
		/// コマンドリクエスト.
		/// </summary>
		private SysCommandRequest	cmdRequest_		= null;

		/// <summary>
		/// 装備データ.
		/// </summary>
		private SimJsonGearData		gearData_		= null;

		/// <summary>
		/// ダイアログフラグ格納用.
		/// </summary>
		private bool[]				isShowDialog_	= new bool[4];

		/// <summary>
		/// 装飾玉付けてないデータ格納用.
		/// </summary>
		private SimJsonGearData		initGearData_	= null;

		/// <summary>
		/// 仮想装着セットユニークID.
		/// </summary>
		private long[]				setUniqueId_	= new long[4];

        /// <summary>
        /// Pending try-equip request. RequestTryOrb replaces it, and cmdCreate phase 0 and cmdInput
        /// phases 101, 203 and 301 poll it until done, then read the gear data and the remaining
        /// removal count from its result.
        /// </summary>
        private SimSeqHttpRequestOrbTryEquip requestTryEquip_ = null;

		/// <summary>
		/// スキル消失リクエスト.
		/// </summary>
		private SimSeqHttpRequestOrbRemove	requestRemove_	= null;

		/// <summary>
		/// 装備データ取得リクエスト.
		/// </summary>
		private SimSeqHttpRequestGetEquipData requestJsonEquip_ = null;

		/// <summary>
		/// 性別.
		/// </summary>
		private int					gender_			= 0;

		/// <summary>
		/// 装備番号.
		/// </summary>
		private int					gearNo_			= 0;

		/// <summary>
		/// 武器ID.
		/// </summary>
		private int					weaponId_		= 0;

		/// <summary>
		/// Back判定用.
		/// </summary>
		private bool				isBackScene_	= false;

		/// <summary>
		/// Trytrue判定用.
		/// </summary>
		private bool				isTryOrb_		= false;

		/// <summary>
		/// ポップアップ閉じた時の画面遷移判定用.
		/// </summary>
		private bool				isJumpMedalExchange_ = false;

		/// <summary>
		/// 消失玉枠の個数.
		/// </summary>
		private int					orbRemoveNum_		= 0;

		/// <summary>
		/// 最後に消した玉枠の番号.
		/// </summary>
		private int					selectRemoveOrbNum_	= 0;

		/// <summary>
		/// 戻る時に装飾玉状態を戻さない用フラグ.
		/// </summary>
		private bool				isNoneBack_			= false;

		/// <summary>
		/// 強化画面から戻ったフラグ.
		/// </summary>
		private bool				isEquipReload_		= false;

		/// <summary>
		/// 装備確認に推移した時の装飾玉初期化処理.
		/// </summary>
		private bool				isInitGearSet		= false;

		/// <summary>
		/// 装備用インスタンス生成.
		/// </summary>
		public SimOrbGearDetailWindow(SimJsonGearData gearData, int weaponId, int gearNo, int gender)
		{ // SimOrbGearDetailWindow().
			gearData_		= gearData;
			weaponId_		= weaponId;
			gearNo_			= gearNo;
			gender_			= gender;

			// Cleared so that only a later set of this shared flag sends cmdInput phase 0 to the
			// rebuild at case 300.
			SimParamManager.isOrbEquip = false;
		} // SimOrbGearDetailWindow().

		/// <summary>
		/// ビューを初期化.
		/// </summary>
		/// <returns>ビュー.</returns>
		public override SimViewBase OnInitialize()
		{ // OnInitialize().
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData_);
			// A base type of 110 or above gets the weapon title and anything lower gets the guard
			// title; OnPressChange uses the same cutoff.
			menuTitle = SysTextData.GetText(
				baseData.type >= 110 ? "title_detail_weapon" : "title_detail_guard");
			isBackScene_ = false;
			view_ = new SimGearDetailView();
			// Runs only while no baseline exists yet: it flags the slots that already hold an orb
			// and starts the try-equip request that cmdCreate phase 0 waits for.
			if (initGearData_ == null)
			{ // if.
				SetOrbDialogFlg(gearData_);
				RequestTryOrb(gearData_);
			} // if.
			return view_;
		} // OnInitialize().

		// services.
		/// <summary>
		/// コマンド.ビューを作る.
		/// </summary>
		public override void cmdCreate()
		{ // cmdCreate().
			switch (phase)
			{ // switch.
			case 0:
                // The first response becomes the baseline and sets the removal count; gearData_
                // itself stays as it was passed in.
                if (requestTryEquip_ != null)
                {
                    if (!requestTryEquip_.request.isDone)
                    {
                        break;
                    }
                    initGearData_ = requestTryEquip_.jsonResult.gearData;
                    orbRemoveNum_ = requestTryEquip_.jsonResult.remove;
                    SetOrbDialogFlg(initGearData_);
                    requestTryEquip_ = null;
                }
				phase = phase + 1;
				break;

			case 1:
				// ビュー.
				WaitCommand(view_, view_.cmdCreate);
				phase = phase + 1;
				break;

			case 2:
				// Builds the view from the tentative data, hides the profile buttons not used here
				// and shows the decide button disabled until SetTryOrbText finds a changed slot.
				view_.Setup(gearData_, weaponId_, gender_);
				goMenuTitle = view_.gearTitle.gameObject;
				view_.gearProfile.buttonFavorite.isDisplay = false;
				view_.gearProfile.buttonAwake.isDisplay    = false;
				view_.gearProfile.buttonStrengthen.isDisplay = false;
				view_.gearProfile.buttonEvolve.isDisplay     = false;
				view_.gearProfile.buttonOrbOk.isDisplay = true;
				view_.gearProfile.buttonOrbOk.isEnable = false;
				OrbButtonSetup();

				Done();
				break;
			} // switch.
		} // cmdCreate().

		/// <summary>
		/// ビューを表示.
		/// </summary>
		public override void cmdShow()
		{ // cmdShow().
			SimWindowChangeType changeType =
				(SimWindowChangeType) args[0];
			// On return from another window the tentative data is reloaded from the shared list,
			// and isBackScene_ makes cmdInput phase 0 request a rebuild at case 100.
			if (changeType == SimWindowChangeType.Back)
			{ // if.
				gearData_ = SimParamManager.jsonEquipDatas.gear[gearNo_];
				isBackScene_ = true;
			} // if.

			SimUIManager.ticker.Setup(TickerDef.EQUIP_ATTACH_ORB_SELECT);

			SelfCommand(base.cmdShow, args[0]);
			Done();
		} // cmdShow().

		/// <summary>
		/// コマンド.入力受付.
		/// </summary>
		public override void cmdInput()
		{ // cmdInput().
			switch (phase)
			{ // switch.
			// Phase 0 resets per-round state, registers callbacks and starts accepting input;
			// cases 101, 201, 202, 301, 401 and 501 also jump back here when they finish.
			case 0: // 初期化処理.
				phase = 0;
				inputResult_ = null;
				cmdRequest_			= null;
				isTryOrb_ = false;

				addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				// 装備チェンジ.
				view_.gearModel.SetDisplayHunterModel(!view_.modelSubSwitch.isSelectGear);
				view_.monsterModel.gameObject.SetActive(view_.modelSubSwitch.isSelectGear);

				// A set isOrbEquip also marks isEquipReload_, so a later exit by Back refetches
				// all equipment data through case 600.
				if (SimParamManager.isOrbEquip == true)
				{ // if.
					isEquipReload_ = true;
					SimParamManager.isOrbEquip = false;
					goto case 300;
				} // if.

				if (isBackScene_ == true)
				{ // if.
					isBackScene_ = false;
					gearData_ = SimParamManager.jsonEquipDatas.gear[gearNo_];
					goto case 100;
				} // if.

				phase = phase + 1;
				break;

			// The checks run in a fixed order: medal exchange dialog, then pending remove dialog,
			// then rebuild after a local removal, and only then ordinary input. The medal check
			// must come first because that dialog also sets cmdRequest_.
			case 1: // 通常処理.
				// ポップアップ閉じた時の画面遷移判定用.
				if (isJumpMedalExchange_ == true)
				{ // if.
					isJumpMedalExchange_ = false;
					goto case 500;
				} // if.
				// 通信リクエストが設定されていたら、相手の終了を待つ.
				if (cmdRequest_ != null)
				{
					// cmdRequest_ here comes from the yes/no dialog opened in OnPressRemove.
					goto case 200;
				}

				// 装飾玉を外した後は作り直しリクエストへ.
				if (isTryOrb_ == true)
				{ // if.
					isTryOrb_ = false;
					// OrbRemove sets isTryOrb_ after a slot without a server-attached orb was
					// emptied locally.
					goto case 100;
				} // if.

				// 入力情報を取得する.
				if (inputResult_ == null) {
					// When no handler has set inputResult_, the window-level result is polled;
					// while it is null, phase stays 1 for the next call.
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) {
						break;
					}
				}
				// Leaving to top or back with orb changes first asks for confirmation through case
				// 400; without changes isNoneBack_ is set before leaving.
				if (inputResult_.changeType == SimWindowChangeType.Top ||
					inputResult_.changeType == SimWindowChangeType.Back )
				{ // if.
					if (IsChangeOrb() == true)
					{ // if.
						cmdRequest_ = 
							SimSeqMessageDialog.CreateYesNo(
								SysTextData.GetText("equip_orb_change_text02"),
								SysUIPanelId.Dialog).request;
						goto case 400;
					} // if.
					isNoneBack_ = true;
				} // if.

				// After a server-side change, leaving by Back refetches the full equipment data
				// before Done, so the shared list matches the server.
				if (isEquipReload_ == true && 
					inputResult_.changeType == SimWindowChangeType.Back)
				{ // if.
					requestJsonEquip_ = new SimSeqHttpRequestGetEquipData();
					goto case 600;
				} // if.

				// Any other result, such as Next or Open from the button handlers, ends input with
				// the callbacks removed.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;

			// Rebuilds the tentative gear: RequestTryOrb sends the current gearData_, and case 101
			// replaces gearData_ with the server's version and refreshes the view without touching
			// the baseline.
			case 100: // 作り直しリクエスト.
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				RequestTryOrb(gearData_);
				phase = phase + 1;
				break;

			case 101: // 作り直しレスポンス.
				if ( !requestTryEquip_.request.isDone )
				{
					break;
				}
				gearData_ = requestTryEquip_.jsonResult.gearData;
				orbRemoveNum_ = requestTryEquip_.jsonResult.remove;
				view_.gearProfile.Setup(gearData_);
				view_.gearTitle.Setup(gearData_);
				OrbButtonSetup();
				SetTryOrbText();
				goto case 0;

			case 200: // 返答待ち.
				phase = 200;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase = phase + 1;
				break;

			case 201: // 返答判定.
				// Yes removes the baseline orb in the chosen slot on the server, and No returns to
				// phase 0. Any other result leaves phase at 201, so the result is read again on
				// the next call.
				int resultIndex = (int)cmdRequest_.result;
				if (resultIndex == SimDialogResult.Yes)
				{ //if.
					isEquipReload_ = true;
					requestRemove_ = new SimSeqHttpRequestOrbRemove();
					// The id comes from the baseline, because that slot was flagged as holding an
					// orb the server reports as attached.
					requestRemove_.uniqueId = initGearData_.orb[selectRemoveOrbNum_].uniqueId;
					phase = phase + 1;
				} //if.
				else if(resultIndex == SimDialogResult.No)
				{ // if.
					goto case 0;
				} // if.
				break;
				
			case 202: // 返答待ち.
				if ( !requestRemove_.request.isDone )
				{
					break;
				}
				// On success the slot is emptied in the baseline, the tentative data and the
				// shared list. One removal is used up, and the slot's flag is cleared so later
				// removals of it skip the dialog. isTryOrb_ is reset because the rebuild is driven
				// from here and not through phase 1.
				if (requestRemove_.isSuccess)
				{ // if.
					SimJsonOrbData resultOrbData = new SimJsonOrbData();
					OrbRemove(selectRemoveOrbNum_);
					initGearData_.orb[selectRemoveOrbNum_] = resultOrbData;
					gearData_.orb[selectRemoveOrbNum_] = resultOrbData;
					orbRemoveNum_ = orbRemoveNum_ - 1;
					isShowDialog_[selectRemoveOrbNum_] = false;
					isTryOrb_ = false;
					// A new baseline is requested from the updated baseline data; case 203 stores
					// it and then case 100 rebuilds the tentative copy.
					RequestTryOrb(initGearData_);
				}
				else
				{ // if.
					goto case 0;
				} // if.
				// Setting the phase before the jump keeps polling at 203 while the request is not
				// done.
				phase = 203;

				goto case 203;

			case 203: // 作り直しレスポンス.
				if ( !requestTryEquip_.request.isDone )
				{
					break;
				}
				initGearData_ = requestTryEquip_.jsonResult.gearData;
				orbRemoveNum_ = requestTryEquip_.jsonResult.remove;
				SetOrbDialogFlg(initGearData_);
				goto case 100;

			// Used after isOrbEquip was set. Unlike case 100, the response becomes the new
			// baseline while the view keeps showing gearData_.
			case 300: // 作り直しリクエスト.
				phase = 300;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				RequestTryOrb(gearData_);
				phase = phase + 1;
				break;

			case 301: // 作り直しレスポンス.
				if ( !requestTryEquip_.request.isDone )
				{
					break;
				}
				initGearData_ = requestTryEquip_.jsonResult.gearData;
				orbRemoveNum_ = requestTryEquip_.jsonResult.remove;
				SetOrbDialogFlg(initGearData_);
				view_.gearProfile.Setup(gearData_);
				view_.gearTitle.Setup(gearData_);
				OrbButtonSetup();
				SetTryOrbText();
				goto case 0;

			case 400: // 返答待ち.
				phase = 400;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase = phase + 1;
				break;

			case 401: // 返答判定.
				// Yes replaces the shared entry with the baseline and sets isNoneBack_ so
				// cmdRelease doesn't do it again; No returns to phase 0 with input reopened.
				int result = (int)cmdRequest_.result;
				if (result == SimDialogResult.Yes)
				{ // if.
					SimParamManager.jsonEquipDatas.gear[gearNo_] = initGearData_;
					isNoneBack_ = true;
					if(isEquipReload_ == true &&
						inputResult_.changeType == SimWindowChangeType.Back)
					{ // if.
						requestJsonEquip_ = new SimSeqHttpRequestGetEquipData();
						goto case 600;
					} // if.
					Done(inputResult_);
				}
				else if(result == SimDialogResult.No)
				{ // if.
					goto case 0;
				} // if.
				break;

			case 500: // 返答待ち.
				phase = 500;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase = phase + 1;
				break;

			case 501: // 返答判定.
				result = (int)cmdRequest_.result;
				// A result of 2 opens the medal exchange screen as a new top window with the gacha
				// menu selected; any other result goes back to phase 0.
				if (result == 2)
				{ // if.
					var resultInput = new SimWindowInputResult();
					resultInput.changeType = SimWindowChangeType.Top;
					resultInput.nextWindow =
						new SimGachaMedalExchangeWindow(2);
					resultInput.select = SimMenuButtonSelect.Gacha;
					Done(resultInput);
					break;
				} // if.
                goto case 0;

			// Case 600 waits for the equipment refetch, and 601 stores the whole result as the
			// shared equipment data before finishing with the saved input result.
			case 600: // 返答待ち.
				phase = 600;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(requestJsonEquip_.request);
				phase = phase + 1;
				break;

			case 601: // 返答判定.
				if (requestJsonEquip_.request.isDone == false) {
					break;
				}
				SimParamManager.jsonEquipDatas = requestJsonEquip_.jsonResult;
				requestJsonEquip_ = null;
				Done(inputResult_);
				break;
			} // switch.
		} // cmdInput().

		/// <summary>
		/// コマンド.リソース解放する.
		/// </summary>
		public override void cmdRelease()
		{ // cmdRelease().
			// Leaving with orb changes restores the baseline into the shared list, unless
			// isNoneBack_ shows that the exit path already handled it.
			if(IsChangeOrb() == true && isNoneBack_ == false)
			{ // if.
				SimParamManager.jsonEquipDatas.gear[gearNo_] = initGearData_;
			} // if.

			// ビュー.
			WaitCommand(view_, view_.cmdRelease);

			Done();
		} // cmdRelease().

		// delegate method.
		/// <summary>
		/// コールバックを追加する.
		/// </summary>
		private void addCallback_()
		{ // addCallback_().
			view_.gearProfile.buttonZoom.onPressOn += this.OnPressZoom;
			view_.modelSubSwitch.switchButton.onPressOn += OnPressModelSwitch;
			view_.gearProfile.buttonOrbOk.onPressOn += this.OnPressDecide;
			// Each orb slot gets its own set of handlers, tagged with its slot index as buttonNo;
			// the orb icon is hooked only when present. removeCallback_ walks the same slots to
			// unhook them.
			for (int i = 0; i < gearData_.orb.Length; ++i)
			{ // for.
				view_.gearProfile.orbPlates.orbPlates[i].buttonEquip.buttonNo = i;
				view_.gearProfile.orbPlates.orbPlates[i].buttonEquip.onPressOn += OnPressChange;

				view_.gearProfile.orbPlates.orbPlates[i].buttonRemove.buttonNo = i;
				view_.gearProfile.orbPlates.orbPlates[i].buttonRemove.onPressOn += OnPressRemove;

				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.buttonNo = i;
				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap += OnPressDetail;

				if(view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null)
				{ // if.
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.buttonNo = i;
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap += OnPressDetail;
				} // if.
			} // for.
		} // addCallback_().

		/// <summary>
		/// コールバックを削除する.
		/// </summary>
		private void removeCallback_()
		{ // removeCallback_().
			view_.gearProfile.buttonZoom.onPressOn -= this.OnPressZoom;
			view_.modelSubSwitch.switchButton.onPressOn -= OnPressModelSwitch;
			view_.gearProfile.buttonOrbOk.onPressOn -= this.OnPressDecide;
			for (int i = 0; i < gearData_.orb.Length; ++i)
			{ // for.
				view_.gearProfile.orbPlates.orbPlates[i].buttonEquip.onPressOn -= OnPressChange;
				view_.gearProfile.orbPlates.orbPlates[i].buttonRemove.onPressOn -= OnPressRemove;
				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap -= OnPressDetail;
				if(view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null)
				{ // if.
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap -= OnPressDetail;
				} // if.
			} // for.
		} // removeCallback_().

		/// <summary>
		/// 決定した時の処理.
		/// </summary>
		private void OnPressDecide(int buttonNo)
		{ // OnPressDecide().
			// Ignored while the zoom animation plays. Without orb changes it leaves inputResult_
			// untouched, so the press does nothing.
			if (view_.gearProfile.zoomAnimation.isPlaying == true)
			{ // if.
				return;
			} // if.
			if (IsChangeOrb() == true)
			{
				// Opens the change confirmation with both the baseline and the tentative data.
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Open;
				inputResult_.nextWindow = 
					new SimOrbChangeDialogWindow(
						initGearData_,
						gearData_,
						gearNo_ );
			}
		} // OnPressDecide().

		/// <summary>
		/// 付け替えをした時の処理.
		/// </summary>
		private void OnPressChange(int buttonNo)
		{ // OnPressChange().
			if (view_.gearProfile.zoomAnimation.isPlaying == true)
			{ // if.
				return;
			} // if.
			// Every type of 110 or above is collapsed to 110 before the orb selection opens; for
			// example, type 113 becomes 110 while type 20 stays 20.
			int weaponType			= SimBaseDataUtil.GetBaseData(gearData_).type;
			if(SimBaseDataUtil.GetBaseData(gearData_).type >= 110)
			{ // if.
				weaponType = 110;
			} // if.
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimOrbChangeWindow(weaponType, gearNo_, buttonNo, gearData_);
		} // OnPressChange().

		/// <summary>
		/// 玉枠を消去する時の処理.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressRemove(int buttonNo)
		{ // OnPressRemove().
			if (view_.gearProfile.zoomAnimation.isPlaying == true)
			{ // if.
				return;
			} // if.
			// A flagged slot holds an orb the server reports as attached, so removing it needs a
			// server call and uses up a removal. Unflagged slots hold only a tentative orb and are
			// cleared locally through OrbRemove.
			if (isShowDialog_[buttonNo] == true)
			{ // if.
				selectRemoveOrbNum_ = buttonNo;
				if(orbRemoveNum_ > 0)
				{ // if.
					// The text arguments are the current count and the count after removal; with
					// orbRemoveNum_ at 3 they are "3" and "2".
					string[] key = { orbRemoveNum_.ToString(), (orbRemoveNum_-1).ToString() };
					cmdRequest_ = 
						SimSeqMessageDialog.CreateYesNo(
							SysTextData.GetText("equip_orb_remove_dialog_text01", key),
							SysUIPanelId.Dialog).request;
				}
				else
				{ // if.
					// With no removals left, a two-button dialog is shown, and
					// isJumpMedalExchange_ routes phase 1 to case 500 instead of case 200.
					isJumpMedalExchange_ = true;
					cmdRequest_ = 
						new SimSeqMessageDialog(
							SysTextData.GetText("equip_orb_remove_dialog_text02"),
							new SimDialogButtonInfo(){
								text = SysTextData.GetText("common_later"),
								color = SimDialogButtonColor.Red 
							},
							new SimDialogButtonInfo(){
								text = SysTextData.GetText("common_medal_exchange"),
								color = SimDialogButtonColor.Green
							},
							null ).request;
				} // if.
			}
			else
			{ // if.
				OrbRemove(buttonNo);
			} // if.
		} // OnPressRemove().

		/// <summary>
		/// 実際に消去を行う処理.
		/// </summary>
		private void OrbRemove(int num)
		{ // OrbRemove().
			// Empties the slot in both the tentative data and the shared entry; isTryOrb_ then
			// makes cmdInput phase 1 request a rebuild at case 100. Case 202 also calls this and
			// resets the flag afterwards.
			isTryOrb_ = true;
			SimJsonOrbData resultOrbData = new SimJsonOrbData();
			gearData_.orb[num] = resultOrbData;
			SimParamManager.jsonEquipDatas.gear[gearNo_].orb[num] = resultOrbData;
		} // OrbRemove().

		/// <summary>
		/// 玉枠詳細表示処理.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressDetail(int buttonNo)
		{ // OnPressDetail().
			// Opens the orb profile for the slot icon's data; unlike the other handlers it has no
			// zoom-animation check.
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Open;
			inputResult_.nextWindow =
				new SimOrbProfileDialogWindow( view_.gearProfile.orbPlates.orbPlates[buttonNo].orbIcon.orbData );
		} // OnPressDetail().

		/// <summary>
		/// 防具ズーム.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressZoom(int buttonNo)
		{ // OnPressZoom().
			if (view_.gearProfile.zoomAnimation.isPlaying == true)
			{ // if.
				return;
			} // if.
			// Button 0 zooms in by playing both animations forward without flipping; any other
			// number plays them in reverse and flips the model.
			if (buttonNo == 0)
			{ // if.
				view_.gearProfile.SetupZoom(false);
				view_.gearProfile.zoomAnimation.PlayForward();
				view_.gearModel.zoomAnimation.PlayForward();
				view_.gearModel.ChangeFlip(false);
			}
			else
			{ // if.
				view_.gearProfile.SetupZoom(true);
				view_.gearProfile.zoomAnimation.PlayReverse();
				view_.gearModel.zoomAnimation.PlayReverse();
				view_.gearModel.ChangeFlip(true);
			} // if.
		} // OnPressZoom().

		/// <summary>
		/// 仮のリストを作る.
		/// </summary>
		private void RequestTryOrb(SimJsonGearData gearData)
		{ // createList.
			// Builds the comma-separated request: the gear unique id, then four slot unique ids,
			// each with a trailing comma. For gear 900 with a flagged orb 12 in slot 0 and no free
			// matches elsewhere, the result is "900,12,0,0,0,".
			string param = string.Empty;
			long[] resultUniqueId = new long[4];
			// setUniqueId_ is reset and filled slot by slot, so that GetUniqueId, through
			// IsEquipOrb, won't pick the same owned orb for two slots.
			setUniqueId_ = new long[4];
			param = gearData.uniqueId.ToString() + ",";
			for(int i = 0; i < gearData.orb.Length; ++i)
			{ // for.
				if(gearData.orb[i] == null)
				{ // if.
					continue;
				} // if.
				// Flagged slots keep the unique id of the orb already attached. Other slots look
				// up a free owned orb with the same id and level, giving 0 when none exists. Null
				// slots stay 0.
				if(isShowDialog_[i] == true)
				{
					setUniqueId_[i] = gearData.orb[i].uniqueId;
					resultUniqueId[i] = gearData.orb[i].uniqueId;
				}
				else
				{
					long num = GetUniqueId(gearData.orb[i].id, gearData.orb[i].level, gearData);
					setUniqueId_[i] = num;
					resultUniqueId[i] = num;
				} // if.
			} // for.
			
			// Always four slot entries, whatever the gear's slot count; slots that weren't filled
			// are sent as 0.
			for(int i = 0; i < 4; ++i)
			{ // for.
				param = param + resultUniqueId[i].ToString() + ",";
			} // for.
			
			requestTryEquip_ = new SimSeqHttpRequestOrbTryEquip();
			requestTryEquip_.equip = param;
		} // createList().

		/// <summary>
		/// 玉一覧の中からユニークIDを返す.
		/// </summary>
		/// <param name="orbId">玉ID.</param>
		/// <param name="orbLevel">玉Lv.</param>
		/// <returns>玉一覧データのユニークID.</returns>
		private long GetUniqueId(int orbId, int orbLevel, SimJsonGearData gearData = null)
		{ // GetUniqueId().
			// Returns the first owned orb in list order that matches id and level and that
			// IsEquipOrb reports as free; returns 0 when there is none.
			foreach (SimJsonOrbData orbData in SimParamManager.jsonEquipDatas.orb)
			{ // foreach.
				if (orbData.id == orbId && orbData.level == orbLevel &&
					IsEquipOrb(orbData.uniqueId, gearData))
				{ // if.
					return orbData.uniqueId;
				} // if.
			} // foreach.
			
			return 0;
		} // GetUniqueId().

		/// <summary>
		/// 装備していない玉か返す.
		/// </summary>
		/// <returns><c>true</c>装備してない玉です.<c>false</c>装備してる玉です.</returns>
		/// <param name="uniqueId">ユニークID.</param>
		private bool IsEquipOrb(long uniqueId, SimJsonGearData gearData = null)
		{ // IsEquipOrb().
			// 通常装備済みの判定
			foreach (SimJsonGearData gear in SimParamManager.jsonEquipDatas.gear)
			{ // foreach.
				// 自分が装着している装備を除外
				if(gearData != null && gearData.uniqueId == gear.uniqueId)
				{ // if.
					continue;
				} // if.
				// Null slots are skipped; a match on any gear other than the excluded one marks
				// the orb as in use and returns false.
				foreach (SimJsonOrbData orb in gear.orb)
				{ // foreach.
					if (orb == null)
					{ // if.
						continue;
					} // if.
					if (orb.uniqueId == uniqueId)
					{ // if.
						return false;
					} // if.
				} // foreach.
			} // foreach.
			
			// 仮装着に設定してあるユニークIDの判定
			for(int i=0; i<setUniqueId_.Length; ++i)
			{ // for.
				// The orb also counts as taken when it was already chosen for an earlier slot of
				// the request being built in RequestTryOrb; true means it passed both checks.
				if(uniqueId == setUniqueId_[i])
				{ // if.
					return false;
				} // if.
			} // for.

			return true;
		} // IsEquipOrb().

		/// <summary>
		/// 玉の装着に変更があったか判定する.
		/// </summary>
		/// <returns><c>true</c>変更がある.<c>false</c>変更がない.</returns>
		private bool IsChangeOrb()
		{ // IsChangeOrb().
			// Compares orb ids slot by slot between the tentative and the baseline data; a
			// difference in level alone doesn't count as a change.
			for(int i = 0; i < gearData_.orb.Length; ++i)
			{ // for.
				if(gearData_.orb[i].id != initGearData_.orb[i].id)
				{ // if.
					return true;
				} // if.
			} // for.
			return false;
		} // IsChangeOrb().

		/// <summary>
		/// 玉プレートの初期化時処理.
		/// </summary>
		private void OrbButtonSetup()
		{ // OrbIconSetUp().
			int index = 0;
			// The slot index follows the order of gearData_.orb: an occupied slot (id not 0) shows
			// the remove and detail buttons, and an empty slot shows only the equip button.
			foreach(SimJsonOrbData orbData in gearData_.orb)
			{ // foreach.
				if(orbData.id != 0)
				{ // if.
					view_.gearProfile.orbPlates.orbPlates[index].buttonEquip.gameObject.SetActive(false);
					view_.gearProfile.orbPlates.orbPlates[index].buttonRemove.gameObject.SetActive(true);
					view_.gearProfile.orbPlates.orbPlates[index].buttonDetail.gameObject.SetActive(true);
				}
				else
				{ // if.
					view_.gearProfile.orbPlates.orbPlates[index].buttonEquip.gameObject.SetActive(true);
					view_.gearProfile.orbPlates.orbPlates[index].buttonRemove.gameObject.SetActive(false);
					view_.gearProfile.orbPlates.orbPlates[index].buttonDetail.gameObject.SetActive(false);
				} // if.
				index = index + 1;
			} // foreach.
		} // OrbIconSetUp().

		/// <summary>
		/// モデル切り替え切替
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		void OnPressModelSwitch(int buttonNo)
		{
			// Toggles between gear and monster display; the hunter model is shown only when gear
			// is not selected.
			view_.modelSubSwitch.SetButtonObject(!view_.modelSubSwitch.isSelectGear);
			view_.gearModel.InitRotation(false);
			view_.gearModel.SetDisplayHunterModel(!view_.modelSubSwitch.isSelectGear);
			view_.monsterModel.gameObject.SetActive(view_.modelSubSwitch.isSelectGear);
		}

		/// <summary>
		/// 玉枠消失時のダイアログ表示用フラグ格納.
		/// </summary>
		/// <param name="gearData">ギア情報.</param>
		private void SetOrbDialogFlg( SimJsonGearData gearData )
		{ // SetOrbDialogFlg().
			// Only sets flags and never clears them, so a slot stays flagged from any earlier
			// baseline until case 202 clears it after a server removal.
			for(int i = 0; i < gearData.orb.Length; ++i)
			{ // for.
				if(gearData.orb[i].id != 0)
				{ // if.
					isShowDialog_[i] = true;
				} // if.
			} // for.
		} // SetOrbDialogFlg().

		/// <summary>
		/// 玉ボタン上のテキスト切り替え用処理.
		/// </summary>
		private void SetTryOrbText()
		{ // SetTryOrbText().
			bool result = false;

			// Each slot whose id differs from the baseline gets the decide prompt, and the decide
			// button is enabled only when at least one slot differs.
			for(int i=0; i<gearData_.orb.Length; ++i)
			{ // for.
				if(gearData_.orb[i].id != initGearData_.orb[i].id)
				{ // if.
					view_.gearProfile.orbPlates.orbPlates[i].textMessage = SysTextData.GetText("equip_orb_push_decide");
					result = true;
				} // if.
			} // for.
			view_.gearProfile.buttonOrbOk.isEnable = result;
		} // SetTryOrbText().

	} // class SimOrbGearDetailWindow.
} // namespace Simulation.
