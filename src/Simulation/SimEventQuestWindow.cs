/*
 * Runs the event quest list window. It fetches the event quest list from the server, and also the
 * general quest list when none is cached, then hands the event list to SimEventQuestView. Commands
 * are polled state machines on phase, run in the order OnInitialize, cmdCreate, cmdShow, cmdInput.
 * Button callbacks only record an outcome: a SimWindowInputResult in inputResult_, or a parallel
 * unlock or region command in cmdRequest_ that cmdInput waits on. The fetched list lives in
 * SimParamManager.jsonEventQuestList and is shared by the view, the unlock flow and the key
 * counts.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    ///   รายการอีเวนต์เควส.
    /// </summary>
	public class SimEventQuestWindow : SimWindowBase
	{
		private SimEventQuestView view_;
		private SimWindowInputResult inputResult_;
		private SimSeqHttpRequestEventQuestList eventQuestList_;
		private DRAROTEC.SysCommandRequest cmdRequest_;
		private SimSeqHttpRequestQuestList questList_;
		private SimLocationResult          location_;		// รายละเอียดตำแหน่ง
		private SimJsonRegionQuestList     regionList_;		// รายการเควสท้องถิ่น

		public SimEventQuestWindow()
			: base()
		{
		}

		public override SimViewBase OnInitialize()
		{
            // Only creates request objects here; cmdCreate polls their isDone and results.
            menuTitle = DRAROTEC.SysTextData.GetText("title_event_quest");

			// รายการอีเวนต์เควสจากเซิร์ฟเวอร์
			eventQuestList_ = new SimSeqHttpRequestEventQuestList() {
                potato = DRAROTEC.SysAccount.accountId,
			};

			// The general quest list is requested only when no cached list exists, and cmdCreate
			// phase 1 makes the same check before touching questList_.
			if ( SimParamManager.jsonQuestList == null ) {
				// รายการเควสจากเซิร์ฟเวอร์
				questList_ = new SimSeqHttpRequestQuestList() {
                    potato = DRAROTEC.SysAccount.accountId,
				};
			}

			view_ = new SimEventQuestView();

			return view_;
		}

		public override void cmdShow()
		{
			switch ( phase )
			{
			case 0:
				// This reads the list stored by cmdCreate, so cmdCreate must have finished before
				// cmdShow runs.
				view_.buttonRanking.isDisplay = SimParamManager.jsonEventQuestList.rankingEvent;

				phase++;
				break;

			case 1:
				SelfCommand( base.cmdShow, args[0] );

				Done();
				break;
			}
		}

		public override void cmdCreate()
		{
			switch ( phase ) {

			case 0:
				// While the request is still running, break keeps phase 0 and the request is
				// polled again on the next call.
				if ( !eventQuestList_.request.isDone ) break;

				// On failure a fresh request replaces the old one and phase stays 0, so fetching
				// repeats until a request succeeds.
				if ( eventQuestList_.isFail ) {
					// ลองใหม่.
					eventQuestList_ = new SimSeqHttpRequestEventQuestList() {
                        potato = DRAROTEC.SysAccount.accountId,
					};
				}
				else {
					SimParamManager.jsonEventQuestList = eventQuestList_.jsonResult;

					phase++;
				}
				break;

			case 1:
				if ( SimParamManager.jsonQuestList == null ) {
					if ( !questList_.request.isDone ) break;
					
					// A failed quest list request is also replaced, and break keeps phase 1 so the
					// new request is polled.
					if ( questList_.isFail ) {
						// ลองใหม่.
						questList_ = new SimSeqHttpRequestQuestList() {
                            potato = DRAROTEC.SysAccount.accountId,
						};
						break;
					}
					
					SimParamManager.jsonQuestList = questList_.jsonResult;
				}
				
				phase++;
				break;

			// The event list becomes args[0] of the view's cmdCreate, which builds one cell per
			// questData entry in order.
			case 2:
				// สร้างวิว
				WaitCommand( view_, view_.cmdCreate, SimParamManager.jsonEventQuestList );

				phase++;
				break;

			case 3:
				// When the first multi-mission flag is set, a tutorial arrow is attached to the
				// first cell's button with screen offset (0, -130). This needs the list to hold at
				// least one quest.
				if ( SimParamManager.isSelectMultiMission != null && SimParamManager.isSelectMultiMission[ 0 ] ) {
					Vector2 screenPos = new Vector2( 0.0f, -130.0f );
					WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, view_.cells[ 0 ].button.transform, true, screenPos );
				}

				Done();
				break;
			}
		}

		public override void cmdRelease()
		{
			// チュートリアル矢印を破棄する。
			if ( SimUIManager.tutorialArrow != null ) {
				// The arrow was created as a child of a cell button, so it is removed before the
				// view destroys its objects.
				WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy );
			}

			WaitCommand( view_, view_.cmdRelease );

			Done();
		}

		public override void cmdInput()
		{
			switch ( phase ) {

			case 0:
				// Phase is set explicitly because case 101 jumps here with goto, which leaves
				// phase unchanged.
				phase = 0;
				inputResult_ = null;
				cmdRequest_  = null;

				// コールバック関数 追加
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				phase++;
				break;

			case 1:
				// A callback has started a parallel command. Presses stop being accepted, then the
				// command is awaited. Phase goes to 100 and then 101, so the next call lands in
				// case 101.
				if ( cmdRequest_ != null ) {
					phase = 100;

					// コールバック関数 削除
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					// เรียกใช้โครูติน เมธอด.
					WaitRequest( cmdRequest_ );
					phase++;
				}
				else {
					// Otherwise a result recorded by a callback is used, or else
					// SimUIManager.inputResult. If there is neither, break keeps phase 1 and
					// polling continues.
					if ( inputResult_ == null ) {
						inputResult_ = SimUIManager.inputResult;
						if ( inputResult_ == null ) break;
					}

					// This runs before Done so the multi-mission flag matches the chosen exit.
					MultiTutorialBack();

					// コールバック関数 削除
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					Done( inputResult_ );
				}
				break;

			case 100:
				phase = 100;

				// コールバック関数 削除
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();

				// เรียกใช้โครูติน เมธอด.
				WaitRequest( cmdRequest_ );
			
				phase++;
				break;

			case 101:
				// cmdUnlock and cmdRegion can end with Done() and no result, such as after a No
				// answer, a failed request or a failed location lookup. The cast then yields null,
				// and goto case 0 re-adds the callbacks and waits for input again.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if ( inputResult_ != null ) {
					Done( inputResult_ );
				}
				else {
					goto case 0;
				}
				break;
			}
		}

		// ปลดล็อก.
		private void cmdUnlock()
		{
			// args[0] is the button number. It equals the questData index because cells were
			// created and numbered in questData order, and it is re-read on every call.
			int buttonNo = (int)args[ 0 ];
			SimJsonEventQuestData data = SimParamManager.jsonEventQuestList.questData[ buttonNo ];

			switch ( phase ) {

			// Example: needing 3 keys while holding 2 gives 3 > 2, which shows the shortage
			// dialog; holding 3 goes to the confirm dialog instead.
			case 0:
				phase = 0;
			
				if ( data.unlockItemNum > getItemPossession_( data.unlockItemId ) ) goto case 300; // ไอเทมไม่พอ.

				goto case 100;

			case 100:
				// Phase is reassigned because this case is entered by goto, so the phase++ below
				// yields 101.
				phase = 100;
			
				// ข้อความแสดงคำถาม.
				string description = "quest_dialog_event_unlock";
				string[] textArgs =
				{
					SimItemUtil.GetItemName( data.unlockItemId ),
					data.unlockItemNum.ToString(),
					data.unlockHour.ToString(),
					getItemPossession_( data.unlockItemId ).ToString()
				};

				WaitSequence( SimSeqMessageDialog.CreateYesNo( DRAROTEC.SysTextData.GetText( description, textArgs ),
				                                              DRAROTEC.SysUIPanelId.Dialog ) );

				phase++;
				break;

			case 101:
				// Only Yes continues to the server request at phase 200. Anything else ends the
				// command with no window result.
				int result = (int)lastRequest.result;

				switch ( result ) {

				case SimDialogResult.Yes:
					phase = 200; // ปลดล็อก.
					break;

				case SimDialogResult.No:
				default:
					Done();
					break;
				}
				break;

			case 200:
				phase = 200;

				// เปินกุญแจ.
				WaitSequence( new SimSeqHttpRequestEventQuestOpen() {
					eventQuestId = data.eventQuestId,
				} );

				phase++;
				break;

			case 201:
				// A failed open ends here, so no keys are deducted and the quest stays locked. On
				// success the held count drops by unlockItemNum (5 gold keys minus 3 leaves 2).
				// The data and cell are then marked unlocked, so a later press opens the quest
				// directly. The limit text is rebuilt from unlockHour.
				if ( !SimHttpUtil.IsSuccess( lastRequest ) ) {
					Done();
					return;
				}

				// ลดจำนวนไอเทม
				setItemPossession_( data.unlockItemId, getItemPossession_( data.unlockItemId ) - data.unlockItemNum );

				// ปลดล็อกจากภาพรวม
				view_.cells[ buttonNo ].locked = data.isLock = false;

				// อัปเดตช่วงเวลา.
				view_.cells[ buttonNo ].limit =
					data.limit = DRAROTEC.SysTextData.GetText( "quest_invasion_time", data.unlockHour.ToString() );

				// eventType 11 opens the ranking difficulty window and any other type opens the
				// quest difficulty window, the same choice OnPressQuest makes.
				SimParamManager.isRankingQuest = data.eventType == 11;
				if ( SimParamManager.isRankingQuest ) {
					Done( new SimWindowInputResult() {
						nextWindow = new SimRankingDifficultyWindow( data ),
						changeType = SimWindowChangeType.Open,
					} );
					break;
				}
				Done( new SimWindowInputResult() {
					nextWindow = new SimQuestDifficultyWindow( SimParamManager.jsonEventQuestList.questData[ buttonNo ] ),
					changeType = SimWindowChangeType.Open,
				} );
				break;

			case 300:
				phase = 300;

				// ไอเทมไม่พอ.
				string description2 = "quest_dialog_event_luck_item";
				string[] args2 =
				{
					SimItemUtil.GetItemName( data.unlockItemId ),
					data.unlockItemNum.ToString(),
					getItemPossession_( data.unlockItemId ).ToString()
				};

				WaitSequence( SimSeqMessageDialog.CreateClose( DRAROTEC.SysTextData.GetText( description2, args2 ),
				                                              DRAROTEC.SysUIPanelId.Dialog ) );

				phase++;
				break;

			case 301:
                Done();
				break;
			}
		}

		// จำนวนไอเทมที่มี
		private int getItemPossession_( int itemId )
		{
			// Only the two ids handled here have a count. Any other id logs and returns 0, so any
			// positive unlockItemNum counts as a shortage.
			switch ( itemId ) {
			case 20000004:		// กุญแจทอง.
				return SimParamManager.jsonEventQuestList.goldKey;

			case 20000005:		// กุญแจแพลทินัม.
				return SimParamManager.jsonEventQuestList.platinaKey;

			default:
				DRAROTEC.SysDebug.Log( "Unknown itemId: {0}".FormatString( itemId ) );
				return 0;
			}
		}

		// ตั้งค่าจำนวนไอเทมที่มี.
		private void setItemPossession_( int itemId, int num )
		{
			// The count is written to the shared list and to the key display together so both show
			// the same number; unknown ids only log.
			switch ( itemId ) {
			case 20000004:		// กุญแจทอง.
				SimParamManager.jsonEventQuestList.goldKey = num;
				view_.key.goldKey = num;		// ゴールドキーを更新する。
				break;

			case 20000005:		// กุญแจแพลทินัม.
				SimParamManager.jsonEventQuestList.platinaKey = num;
				view_.key.platinaKey = num;		// プラチナキーを更新する。
				break;

			default:
				DRAROTEC.SysDebug.Log( "Unknown itemId: {0}".FormatString( itemId ) );
				break;
			}
		}

		// ท้องถิ่น.
		private void cmdRegion()
		{
			switch ( phase ) {

			// The flow gets the device location, requests regional quests for it, then opens the
			// regional quest window. When the list is empty it shows the server message and/or web
			// page instead.
			case 0:
				phase = 0;
				
				// getGPS.
				WaitSequence( new SimSeqGetLocation( false ) );
				
				phase++;
				break;
				
			case 1:
				location_ = (SimLocationResult)lastRequest.result;
				
				// A failed location lookup ends with no result, which sends cmdInput back to
				// waiting for input.
				if ( location_.succeed == false ) {
					Done();
					break;
				}
				
				phase = 100;
				goto case 100;

			case 100:
				phase = 100;

				// Latitude is sent as pos_x and longitude as pos_y.
				WaitSequence( new SimSeqHttpRequestRegionQuestList {
					pos_x = location_.latitude,
					pos_y = location_.longitude,
				} );
			
				phase++;
				break;
			
			case 101:
				if ( SimHttpUtil.IsFail( lastRequest ) ) {
					Done();
					return;
				}
				
				regionList_ = (SimJsonRegionQuestList)lastRequest.result;
				// With at least one quest, the regional quest window opens as the next window and
				// the message and URL are skipped.
				if ( regionList_.questData.Length > 0 ) {
					Done( new SimWindowInputResult() {
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimRegionQuestWindow( regionList_ ),
					} );
					break;
				}
				
				phase = 200;
				goto case 200;
				
			case 200:
				phase = 200;
				
				// ประกาศข้อความ.
				if ( regionList_.message.IsNullOrEmpty() ) {
					goto case 201;
				}
				
				WaitSequence( SimSeqMessageDialog.CreateConfirm( regionList_.message, DRAROTEC.SysUIPanelId.Dialog ) );
				
				phase++;
				break;
				
			case 201:
				phase = 201;
				
				// Web view.
				if ( regionList_.url.IsNullOrEmpty() ) {
					goto case 202;
				}
				
				Done( new SimWindowInputResult() {
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimWebViewWindow( DRAROTEC.SysTextData.GetText( "title_region_quest" ), regionList_.url, WebViewSize.Window ),
				} );
				break;
				
			case 202:
				phase = 202;

				Done();
				break;
			}
		}
				
		// เพิ่ม callback.
		private void addCallback_()
		{
			// ปุ่มเควส.
			int buttonNo = 0;
			// Buttons are numbered 0, 1, 2 and so on in cells order, and OnPressQuest uses that
			// number as a questData index.
			foreach ( var cell in view_.cells ) {
				cell.button.buttonNo = buttonNo;
				// Handlers are added each time cmdInput restarts at case 0, so removeCallback_
				// must run before every restart or one press would fire twice.
				cell.button.onClick += OnPressQuest;
				buttonNo++;
			}
			
			view_.buttonRegion.onPressOn += OnPressRegion;
			view_.buttonRanking.onPressOn += OnPressRanking;
		}

		private void removeCallback_()
		{
			foreach ( var cell in view_.cells ) {
				cell.button.onClick -= OnPressQuest;
			}
			
			view_.buttonRegion.onPressOn -= OnPressRegion;
			view_.buttonRanking.onPressOn -= OnPressRanking;
		}

		// ปุ่มจัดการกิจกรรม.
		private void OnPressQuest( int buttonNo )
		{
			SimJsonEventQuestData data = SimParamManager.jsonEventQuestList.questData[ buttonNo ];

			// A locked quest starts cmdUnlock in parallel, and cmdInput sees cmdRequest_ on its
			// next call and waits for it.
			if ( data.isLock ) {
				// ปลดล็อก
				cmdRequest_ = SelfCommandParallel( cmdUnlock, buttonNo );
				return;
			}

			// ประเภทเควส
			SimParamManager.isRankingQuest = data.eventType == 11;
			if ( SimParamManager.isRankingQuest ) {
				inputResult_ = new SimWindowInputResult() {
					nextWindow = new SimRankingDifficultyWindow( data ),
					changeType = SimWindowChangeType.Open,
				};
			}
			else {
				inputResult_ = new SimWindowInputResult() {
					nextWindow = new SimQuestDifficultyWindow( data ),
					changeType = SimWindowChangeType.Open,
				};
			}

			// アイコン削除。
			if ( SimUIManager.tutorialArrow != null ) {
				// Once a quest is chosen, the tutorial arrow is no longer needed.
				SimUIManager.tutorialArrow.Release();
			}
		}

		// ปุ่มเควสท้องถิ่น.
		private void OnPressRegion( int buttonNo )
		{
			// The region lookup runs as a parallel command so cmdInput can wait for its window
			// result.
			cmdRequest_ = SelfCommandParallel( cmdRegion );
		}

		// ปุ่มจัดอันดับ.
		private void OnPressRanking( int buttonNo )
		{
			// The ranking main window uses change type Next, unlike the Open used for the
			// difficulty windows.
			inputResult_ = new SimWindowInputResult()
			{
				nextWindow = new SimRankingMainWindow(),
				changeType = SimWindowChangeType.Next,
			};
		}

		/// <summary>
		/// ยกเลิกการสอนมัลติเมื่อออกจากหน้าจอ.
		/// </summary>
		private void MultiTutorialBack()
		{
			// This clears the first multi-mission flag when the window is left by anything other
			// than an Open change, so cmdCreate no longer adds the tutorial arrow. Open results
			// such as the difficulty windows keep the flag.
			if ( inputResult_ == null ) return;

			// ไม่ใช่การเปิดหน้าต่าง
			if ( inputResult_.changeType != SimWindowChangeType.Open ) {
				if ( SimParamManager.isSelectMultiMission != null ) {
					SimParamManager.isSelectMultiMission[ 0 ] = false;
				}
			}
		}
	}
}
