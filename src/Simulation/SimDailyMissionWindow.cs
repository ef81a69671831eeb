/*
 * Runs the mission list screen. It fetches mission data over HTTP, builds the view, lets the
 * player switch among normal, daily and event tabs, and on a mission tap either claims that
 * mission's reward or sends the player to the screen the mission points to. cmdCreate, cmdInput,
 * cmdDialog and cmdBattle each switch on this.phase, so a step starts a wait (WaitCommand,
 * WaitSequence, WaitRequest or SelfCommand), moves the phase on, and the next call resumes from
 * there. Steps share state through fields: missionMode_ and missionType_ decide the tab layout and
 * which list a tapped index reads, and getReward_ with rewardMissionType_ passes a successful
 * claim to the next cmdInput pass. SimParamManager.jsonMission holds the latest mission JSON and
 * is fetched again after each claim, while jsonLoginData's tutorial id changes the starting tab,
 * arrow placement and which buttons respond.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation {
	/// <summary>
	/// シミュレーションデイリーミッションウィンドウ.
	/// </summary>
	public class SimDailyMissionWindow : SimWindowBase {
		/// <summary>
		/// 一覧インデックス.
		/// </summary>
		private int	listIndex_;

		/// <summary>
		/// 画面.
		/// </summary>
		private SimDailyMissionView	view_;

		/// <summary>
		/// リクエスト.
		/// </summary>
		private SimSeqHttpRequestMission	requestMission_;

		/// <summary>
		/// 入力結果.
		/// </summary>
		private SimWindowInputResult	inputResult_;

		/// <summary>
		/// 入力リクエスト.
		/// </summary>
		private SysCommandRequest	cmdRequest_;

		/// <summary>
		/// 選択タブ.
		/// </summary>
		private int	selectedTab_;

		/// <summary>
		/// デイリーミッションデータ.
		/// </summary>
		private SimJsonMissionData	missionData_;

		/// <summary>
		/// 通常ミッションデータ.
		/// </summary>
		private SimJsonNormalMissionItemData	normalMissionData_;

		/// <summary>
		/// イベントミッションデータ.
		/// </summary>
		private SimJsonEventMissionItemData	eventMissionData_;

		/// <summary>
		/// タブ切り替えロック.
		/// </summary>
		private bool	tabChangeLock_ = true;
		/// <summary>
		/// 残り時間.
		/// </summary>
		private float 	timeLimit_;
		/// <summary>
		/// 報酬を取得したか.
		/// </summary>
		private bool	getReward_;
		/// <summary>
		/// ミッションモード.
		/// </summary>
		private MissionMode	missionMode_;

		/// <summary>
		/// ミッション種別.
		/// </summary>
		private MissionType	missionType_;

		/// <summary>
		/// ミッション変更フラグ.
		/// </summary>
		private bool	missionChange_;

		/// <summary>
		/// 遷移先.
		/// </summary>
		private int 	transition_;

		/// <summary>
		/// シナリオ.
		/// </summary>
		private string	scenario_;

		/// <summary>
		/// シナリオ.
		/// </summary>
		private SimSeqScenario	tutorialScenario_;

		/// <summary>
		/// ミッションID.
		/// </summary>
		private int missionId_;

		/// <summary>
		/// ミッションクリックフラグ.
		/// </summary>
		private bool	clickMission_;
		/// <summary>
		/// Type of the mission whose reward was just claimed, saved in cmdDialog case 101 so the
		/// next cmdInput pass reads the reward from the matching record even if missionType_
		/// changes in the meantime.
		/// </summary>
		private MissionType rewardMissionType_;

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public SimDailyMissionWindow(MissionType missionType = MissionType.Normal) {
			// missionType_ is set before SetTutorialInit so that tutorial ids can override it with
			// Event; missionMode_ starts as FullOpen and is recomputed by MissionTabSetting once
			// server data arrives.
			missionType_ = missionType;
			SetTutorialInit();
			missionMode_ = MissionMode.FullOpen;
		}

		/// <summary>
		/// ウィンドウ初期化.
		/// </summary>
		override public SimViewBase	OnInitialize() {
			// The mission request created below is polled by cmdCreate phase 0, which also fills
			// in the view returned here.
			SysAudioPlayer.PlayBGM("bgm_sim_common");

			// タイトルテキスト.
			this.menuTitle = SysTextData.GetText("title_mission");

			// 通信情報のリクエスト.
			requestMission_ = new SimSeqHttpRequestMission();
			// 画面作成.
			view_ = new SimDailyMissionView();

			return view_;
		}

		/// <summary>
		/// コマンド作成.
		/// </summary>
		override public void	cmdCreate() {
			// Phase 0 runs again on each call until the request finishes; phase 1 lays out tabs,
			// the time line and the tutorial view, then finishes.
			switch(this.phase) {
			// 最初呼ばれた時
			case 0:
				if (!requestMission_.request.isDone) {
					break;
				}
				// On failure a fresh request object is created, and phase 0 waits for that new
				// request to finish before its result is read.
				if (requestMission_.isFail) {
					requestMission_ = new SimSeqHttpRequestMission();
					break;
				}
				// Stored globally because TimeLineDisp, SetTabText, the badge checks and cmdDialog
				// all read SimParamManager.jsonMission rather than the request.
				SimParamManager.jsonMission = requestMission_.jsonResult;
				// 表示用の値更新.
				upadteBatch_(SimParamManager.jsonMission);
				requestMission_ = null;

				//タブの設定
				MissionTabSetting();
				// In DailyOff the countdown is never started, and Update returns early in that
				// mode, so timeLimit_ is left alone.
				if(missionMode_ != MissionMode.DailyOff){
					timeLimit_ = SimParamManager.jsonMission.dailyMission.time;
				}
				// The view is built with missionType_ as already corrected by MissionTabSetting,
				// so a type whose tab is hidden is never drawn.
				this.WaitCommand(view_, view_.cmdCreate, new object[]{SimParamManager.jsonMission, missionType_});
				++this.phase;
				break;

			// メニュー情報取得後.
			case 1:
				//ミッションタブ選択アニメーション
				missionTabSelect();

				// タイムラインの表示.
				TimeLineDisp();

				//タブのテキスト設定
				SetTabText();

				view_.tab.goInactive.SetActive(false);

				// Runs last because it darkens every tab except selectedTab_ and zeroes the badges
				// that SetTabText has just set.
				SetTutorialLayout();
				// 待ち処理完了.
				this.Done(null);
				break;
			}
		}

		/// <summary>
		/// 表示コマンド.
		/// </summary>
		override public void	cmdShow() {
			// Sets up the ticker, then runs the base show step as a nested command with the first
			// argument passed in.
			SimUIManager.ticker.Setup(TickerDef.OPTION_MISSION);
			this.SelfCommand(base.cmdShow, new object[]{this.args[0]});
			this.Done();
		}

		/// <summary>
		/// 入力コマンド.
		/// </summary>
		override public void	cmdInput() {
			// Phase 0 resets per-pass state, attaches handlers and opens input; phase 1 polls;
			// 100–101 wait on a dialog command; 200 restarts after a tab switch; 300–302 run the
			// first-mission tutorial.
			switch(this.phase) {
			// 最初呼ばれた時.
			case 0:
				// Needed because cases 101 and 200 jump here with goto while phase still holds 101
				// or 200.
				this.phase = 0;
				this.inputResult_ = null;
				this.cmdRequest_ = null;
				this.missionChange_ = false;
				this.clickMission_ = false;

				this.addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				// Set by cmdDialog after a successful claim. The item-get dialog is put in
				// inputResult_ here, so phase 1 skips polling and returns it at once.
				if(getReward_){
					SimJsonRewardData rewardData;
					switch(rewardMissionType_){
					case MissionType.Normal:
						rewardData = normalMissionData_.reward;
						break;
					case MissionType.Event:
						rewardData = eventMissionData_.reward;
						break;
					default:
						rewardData = missionData_.reward;
						break;
					}
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimItemGetDialogWindow( rewardData )
					};

					// Raises raycast priority to the dialog layer before the item-get dialog
					// window opens.
					DRAROTEC.SysUIPanelManager.PushRaycastPriority(DRAROTEC.SysUILayerId.Dialog);
					getReward_ = false;
				}
				// The boss-quest tutorial runs only when no reward dialog result is pending;
				// otherwise that result is returned first.
				if(!getReward_ && inputResult_ == null && SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS){
					goto case 300;
				}

				//初回バトル後のシナリオ
				if(SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_MISSION_CLEAR){
					// The scenario is started as a wait, and phase still moves to 1, so polling
					// starts after it ends.
					this.WaitSequence( new SimSeqScenario(10006));
				}
				
				this.phase++;
				break;

			// 入力完了待ち.
			case 1:
				// 入力リクエストが作成された.
				if (this.cmdRequest_ != null) {
					// A dialog command started by OnClickMission is handled before tab changes or
					// plain input.
					goto case 100;
				}

				// 遷移.
				if (this.missionChange_) {
					// missionChange_ is set by OnPressTab after it has rebuilt the cells.
					goto case 200;
				}

				// ボタン入力完了待ち.
				if (this.inputResult_ == null) {
					// 他から入力されているかどうか.
					this.inputResult_ = SimUIManager.inputResult;
					// Nothing was entered, so the method stays in phase 1 and polls again on the
					// next call.
					if (this.inputResult_ == null) {
						break;
					}
				}

				// アクションを解除.
				this.removeCallback_();
				SimUIManager.EndAcceptButtonPress();

				// 入力結果を返して終了.
				this.Done(this.inputResult_);
				break;

			// リクエスト作成完了.
			case 100:
				// 入力リクエストが作成されたので完了を登録
				this.phase = 100;

				//イベント画面を二重に開かないことを保証するために
				//入力受付が終了した直後でキャンセルを呼ばないと行けない
				//画面遷移が発生する入力モードは全部キャンセルしておく
				this.removeCallback_();
				SimUIManager.EndAcceptButtonPress();

				// Phase 101 reads the result of this request once it has finished.
				this.WaitRequest(this.cmdRequest_);
				++this.phase;
				break;

			// ポップアップ終了.
			case 101:
				// 入力結果取得.
				this.inputResult_ = this.cmdRequest_.result as SimWindowInputResult;
				// A non-null result ends the window with that transition; a null one goes back to
				// case 0, which attaches the handlers again after removeCallback_ above, so no
				// handler is added twice.
				if (this.inputResult_ != null) {
					// 結果を返して終了.
					this.Done(this.inputResult_);
					break;
				}
				// 画面に戻る.
				goto case 0;
			//タブの切り替え.
			case 200:
				// The handlers are removed and then added again in case 0 so they bind to the
				// cells that OnPressTab rebuilt.
				this.phase = 200;
				this.removeCallback_();
				goto case 0;
			//初回チュートリアル用の処理
			case 300:
				this.phase = 300;
				// Every mission button is disabled so missions cannot be tapped while the tutorial
				// scenario runs.
				tutorialScenario_ = new SimSeqScenario(10007);

				for(int i = 0; i < view_.cells.Count; ++i) {
					this.view_.cells[i].buttonMission.isEnable = false;
				}
				this.removeCallback_();

				//初回バトル前(ミッション)からスタートの場合メニューボタンを無効化しておく
				if(SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS) {
					// Disables the other menu buttons, leaving Home for the tutorial arrow to
					// point at.
					SimUIManager.menuButtons.HomeOtherNone();
				}

				this.phase++;
				break;
			case 301:
				// Waits until the scenario object is destroyed before placing the arrow on the
				// Home button.
				if(tutorialScenario_.isDestroyed){
					if(SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS){
						//矢印を表示する
						this.WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild
							, SimUIManager.menuButtons.GetTransform(SimMenuButtonSelect.Home), true);
					}
					this.phase++;
				}
				break;
			case 302:
				// 入力完了待ち.

				// ボタン入力完了待ち.
				if (this.inputResult_ == null) {
					// 他から入力されているかどうか.
					this.inputResult_ = SimUIManager.inputResult;
					// Same polling as phase 1, but tutorial input carries no dialog or tab-switch
					// branch.
					if (this.inputResult_ == null) {
						break;
					}
				}

				//初回消去
				if(SimUIManager.tutorialArrow != null) {
					// The tutorial arrow is destroyed before the result is returned so it does not
					// stay on the next screen.
					this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
				}

				// アクションを解除.
				SimUIManager.EndAcceptButtonPress();

				// 入力結果を返して終了.
				this.Done(this.inputResult_);
				break;
			}
		}
		
		/// <summary>
		/// 更新.
		/// </summary>
		override public void	Update() {
			// Counts down while the daily tab exists. The value is rounded up for display: 12.3
			// gives (int)13.299 = 13, 12.0 gives (int)12.999 = 12.
			if(missionMode_ == MissionMode.DailyOff){
				return;
			}
			if(view_ == null){
				return;
			}
			// The decrement runs whatever tab is shown, so the daily countdown is still right
			// after switching back to it.
			timeLimit_ -=  Time.deltaTime;
			if(missionType_ == MissionType.Daily){
				int timeLimit = (int)(timeLimit_ + 0.999f);
				view_.timeLimit = timeLimit;
			}
		}

		/// <summary>
		/// コールバック追加.
		/// </summary>
		private void	addCallback_() {
			// Buttons are renumbered by cell position on each call, so buttonNo is the cell index
			// that OnClickMission reads; the mission and receive buttons share one handler.
			foreach(var i in view_.tab.tabButton) {
				i.button.onPressOn += this.OnPressTab;
			}
			int buttonNo = 0;
			foreach(var i in view_.cells) {
				i.buttonMission.buttonNo = buttonNo;
				i.buttonMission.onClick += this.OnClickMission;
				i.buttonReceive.buttonNo = buttonNo; 
				i.buttonReceive.onClick += this.OnClickMission;
				buttonNo++;
			}

			//GoogleAward
			if(view_.buttonGoogleAward != null) {
				view_.buttonGoogleAward.onPressOn += this.OnPressGoogleAward;
			}
		}
		/// <summary>
		/// コールバック削除.
		/// </summary>
		private void	removeCallback_() {
			// Mirrors addCallback_ so the add/remove cycle in each cmdInput pass never stacks
			// handlers on the same button.
			foreach(var i in view_.tab.tabButton) {
				i.button.onPressOn -= this.OnPressTab;
			}
			foreach(var i in view_.cells) {
				i.buttonMission.onClick -= this.OnClickMission;
				i.buttonReceive.onClick -= this.OnClickMission;
			}
			//GoogleAward
			if(view_.buttonGoogleAward != null) {
				view_.buttonGoogleAward.onPressOn -= this.OnPressGoogleAward;
			}
		}

		/// <summary>
		/// Googleアワード押下時.
		/// </summary>
		private void OnPressGoogleAward(int buttonNo) {
			// Opens the achievement UI through SocialPlatformManager.
			SocialPlatformManager.instance.ShowAchievementUI();
		}

		/// <summary>
		/// タブ押下.
		/// </summary>
		private void	OnPressTab(int buttonNo) {
			// Maps tab index to mission type by mode: FullOpen 0 Normal, 1 Daily, 2 Event;
			// NormalOff 0 Daily, 1 Event; DailyOff 0 Normal, 1 Event. missionTabSelect uses
			// (int)missionType_ as the tab index in FullOpen, so both mappings rely on the enum's
			// numbers following this tab order.
			selectedTab_ = buttonNo;
			switch(selectedTab_){
			case 0:
				missionType_ = missionMode_ == MissionMode.NormalOff ? MissionType.Daily : MissionType.Normal;
				break;
			case 1:
				missionType_ = missionMode_ == MissionMode.FullOpen ? MissionType.Daily : MissionType.Event;
				break;
			case 2:
				missionType_ = MissionType.Event;
				break;
			}
			// The cells are rebuilt before missionChange_ is set, so when cmdInput reaches case
			// 200 the new cells exist to bind.
			WaitCommand(view_, view_.cmdCreateCell, missionType_);
			if(view_.tab != null){
				view_.tab.Setup(selectedTab_, true);
			}

			TimeLineDisp();

			missionChange_ = true;
		}

		/// <summary>
		/// ミッション押下.
		/// </summary>
		private void	OnClickMission(int buttonNo) {
			// clickMission_ is set when cmdDialog starts and cleared in cmdInput phase 0, so taps
			// during a running dialog command are ignored.
			if(clickMission_){
				return;
			}
			// The cell position is turned into the cell's listIndex, which cmdDialog uses to index
			// the data array of the current type.
			int listIndex = view_.cells[buttonNo].listIndex;
			this.cmdRequest_ = SelfCommand(this.cmdDialog, listIndex);

			if(SimUIManager.tutorialArrow != null) {
				this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
			}
		}

		/// <summary>
		/// ゴール一言取得
		/// </summary>
		private void	TimeLineDisp() {
			// Normal shows the remaining normal missions, Daily the rounded countdown and Event a
			// fixed text; Weekly changes nothing.
			switch (missionType_) {
			case MissionType.Normal:
				view_.RestMission(SimParamManager.jsonMission.normalMission);
				break;
			case MissionType.Daily:
				// Same rounding as in Update.
				int timeLimit = (int)(timeLimit_ + 0.999f);
				view_.timeLimit = timeLimit;
				break;
			case MissionType.Event:
				view_.timeLabel = SysTextData.GetText("mission_event_clear");
				break;
			case MissionType.Weekly:
				break;
			}
		}

		#region チュートリアル

		/// <summary>
		/// チュートリアルIDがイベントかノーマルかを判別
		/// </summary>
		private void SetTutorialInit() {
			// Tutorial ids 6 and 7 force the Event tab; other ids keep the type passed to the
			// constructor.
			switch (SimParamManager.jsonLoginData.nextTutorialId) {
				case 6:
					missionType_ = MissionType.Event;
					break;
				case 7:
					missionType_ = MissionType.Event;
					break;
			}
		}

		/// <summary>
		/// チュートリアル進行度に応じてレイアウトを変える.
		/// </summary>
		private void SetTutorialLayout() {
			//チュートリアルが終了している場合、矢印は不要
			if(SimParamManager.jsonLoginData.nextTutorialId == 0) {
				// An id of 0 is taken to mean the tutorial is finished, so no arrow or locks are
				// applied.
				return;
			}
			//上部メニューを無効にしておく
			SimUIManager.menuButtons.isEnable = false;

			//ミッションが1つしかなければセンターに表示
			if(view_.cells.Count == 1) {
				// With one mission the arrow is placed at a fixed offset from the screen centre,
				// not on a cell.
				Vector2 vec  = new Vector2(0, 130);
				Quaternion rotate = new Quaternion(0, 0, 180, 0);

				this.WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate
					, SysUIAnchorType.Center
					, vec
					, true
					, rotate );
			} else {
				//ミッションが複数ある場合、リストの上に表示
				Vector2 vec2  = new Vector2(0, -60);
				Quaternion rotate2 = new Quaternion(0, 0, 180, 0);

				// With several missions the arrow is attached to the first cell and the rest are
				// disabled.
				this.WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild
					, view_.cells[0].transform
            		, true 
            		, vec2
					, rotate2);

				// Index 0 is skipped so that the cell under the arrow stays tappable.
				for(int i = 0; i < view_.cells.Count; ++i) {
					if(i == 0) {
						continue;
					}
					view_.cells[i].buttonMission.isEnable = false;
				}
			}
			if(SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_1) {
				// The tutorial id is changed to 106 only in local login data; no request is sent
				// here.
				SimParamManager.jsonLoginData.nextTutorialId = 106;
			}
			//ミッションタブのタブアイコンを黒くしておく
			for (int i = 0; i < view_.tab.tabButton.Length; ++i) {
				// Every tab except the selected one is darkened so only the current tab stands
				// out.
				if(i != selectedTab_) {
					view_.tab.tabButton[i].Setup(SimEquipTabType.Dark);
				}
			}

			// 左上のタブ左タブバッジ消しておく
			view_.tab.tabBadgeNum0 = 0;
			// All badge counts and notices are cleared, overriding what SetTabText set.
			view_.tab.tabBadgeNum1 = 0;
			view_.tab.tabBadgeNum2 = 0;
			view_.tab.tabBadgeNotice0 = false;
			view_.tab.tabBadgeNotice1 = false;
			view_.tab.tabBadgeNotice2 = false;
		}

		/// <summary>
		/// Scans event missions in order and attaches an arrow to the first cell for uncleared id 9
		/// or the second cell for uncleared id 10, stopping at the first match; it needs at least
		/// two cells in the id 10 case.
		/// </summary>
		private void SetMultiTutorialLayout() {
			foreach(SimJsonEventMissionItemData eventData in SimParamManager.jsonMission.eventMission.mission) {
				if(eventData.missionId == 9 && eventData.isClear == false && missionType_ == MissionType.Event) {
					Vector2 vec  = new Vector2(0, -30);
					this.WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild
						, view_.cells[0].transform
            			, true 
            			, vec);
					return;
				}
				if(eventData.missionId == 10 && eventData.isClear == false && missionType_ == MissionType.Event) {
					Vector2 vec  = new Vector2(0, -30);
					this.WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild
						, view_.cells[1].transform
            			, true 
            			, vec);
					return;
				}
			}
		}
		/// <summary>
		/// 武器IDから、「おためし(武器種別名)」を生成する
		/// </summary>
		/// <param name="questId"> クエストID.但し武器固定.2:剣,3:短剣,4:金槌,5:槍,6:弓</param>
		private string GetWeaponName(int questId) {
			// Quest ids 2 to 6 map to weapon text; any other id gives an empty string, which then
			// goes into the battle-confirm message.
			string weaponName;

			switch(questId) 
			{
			case 2:
				weaponName = SysTextData.GetText("weapon_sword");
				break;
			case 3:
				weaponName = SysTextData.GetText("weapon_dagger");
				break;
			case 4:
				weaponName = SysTextData.GetText("weapon_hammer");
				break;
			case 5:
				weaponName = SysTextData.GetText("weapon_lance");
				break;
			case 6:
				weaponName = SysTextData.GetText("weapon_bow");
				break;
			default:
				weaponName = string.Empty;
				break;
			}

			return weaponName;

		}
		#endregion

		/// <summary>
		/// タブ制御.
		/// </summary>
		private void MissionTabSetting() {
			// The lock starts false and becomes true if any menuLimit entry matches the
			// daily-mission menu id. The order is DailyOff first, then NormalOff when there are no
			// normal missions, otherwise FullOpen; missionType_ is moved off a hidden tab, e.g. an
			// empty normal list turns Normal into Daily.
			tabChangeLock_ = false;
			foreach(SimJsonMenuLimitData limitData in SimParamManager.jsonHome.menuLimit) {
				if(limitData.menuId == GameDef.RELEASE_MENU_DAILY_MISSION){
					tabChangeLock_ = true;
				}
			}
			
			if(tabChangeLock_){
				missionMode_ = MissionMode.DailyOff;
				if(missionType_ == MissionType.Daily){
					missionType_ = MissionType.Normal;
				}
			}
			else if (SimParamManager.jsonMission.normalMission.mission.Length == 0){
				missionMode_ = MissionMode.NormalOff;
				if(missionType_ == MissionType.Normal){
					missionType_ = MissionType.Daily;
				}
			} else {
				missionMode_ = MissionMode.FullOpen;
			}
		}
		/// <summary>
		/// Reduced modes show two tabs, so Event is tab 1 and the remaining type is tab 0.
		/// </summary>
		private void	missionTabSelect() {
			switch (missionMode_) {
			case MissionMode.FullOpen:
				selectedTab_ = (int)missionType_;
				break;
			default:
				selectedTab_ = missionType_ == MissionType.Event ? 1 : 0;
				break;
			}

			if(view_.tab != null) {
				view_.tab.Setup(selectedTab_, true);
			}
		}

		/// <summary>
		/// タブのテキスト
		/// </summary>
		private void SetTabText() {
			// Guards against being called before OnInitialize has created the view.
			if(view_ == null){
				return;
			}

			switch(missionMode_){
			case MissionMode.FullOpen:
				view_.tab.tabText0 = SysTextData.GetText("mission_normal");
				view_.tab.tabText1 = SysTextData.GetText("mission_daily");
				view_.tab.tabText2 = SysTextData.GetText("mission_event");

				view_.tab.tabButton[2].gameObject.SetActive(true);

				view_.tab.tabBadgeNum0 = 0;
				view_.tab.tabBadgeNum1 = 0;
				// The event badge shows the number of event missions, not the number that can be
				// claimed.
				view_.tab.tabBadgeNum2 = SimParamManager.jsonMission.eventMission.mission.Length;
				view_.tab.tabBadgeNotice0 = checkRewardNormal_();
				view_.tab.tabBadgeNotice1 = checkRewardDaily_();
				view_.tab.tabBadgeNotice2 = checkRewardEvent_();
				break;
			case MissionMode.DailyOff:
				view_.tab.tabText0 = SysTextData.GetText("mission_normal");
				view_.tab.tabText1 = SysTextData.GetText("mission_event");

				view_.tab.tabButton[2].gameObject.SetActive(false);

				view_.tab.tabBadgeNum0 = 0;
				view_.tab.tabBadgeNum1 = SimParamManager.jsonMission.eventMission.mission.Length;
				view_.tab.tabBadgeNum2 = 0;
				view_.tab.tabBadgeNotice0 = checkRewardNormal_();
				view_.tab.tabBadgeNotice1 = checkRewardEvent_();
				break;
			case MissionMode.NormalOff:
				view_.tab.tabText0 = SysTextData.GetText("mission_daily");
				view_.tab.tabText1 = SysTextData.GetText("mission_event");

				view_.tab.tabButton[2].gameObject.SetActive(false);

				view_.tab.tabBadgeNum0 = 0;
				view_.tab.tabBadgeNum1 = SimParamManager.jsonMission.eventMission.mission.Length;
				view_.tab.tabBadgeNum2 = 0;
				view_.tab.tabBadgeNotice0 = checkRewardDaily_();
				view_.tab.tabBadgeNotice1 = checkRewardEvent_();
				break;
			}
		}
		/// <summary>
		/// ダイアログコマンド.
		/// </summary>
		private void	cmdDialog() {
			// Starts from OnClickMission with a list index. Normal goes to 400 and Event to 700;
			// Daily and Weekly read their list here. Each path then splits: cleared but not
			// claimed goes to 100, already claimed to 9999, and not cleared to a transition.
			switch(this.phase) {
			case 0:
				this.phase = 0;
				// The index into the current type's mission array.
				this.listIndex_ = (int)this.args[0];
				this.inputResult_ = null;
				// Blocks further mission taps until cmdInput phase 0 clears the flag.
				clickMission_ = true;

				if (missionType_ == MissionType.Normal){
					goto case 400;
				}
				if (missionType_ == MissionType.Event){
					goto case 700;
				}
				switch (missionType_) {
					case MissionType.Daily:
						missionData_ = SimParamManager.jsonMission.dailyMission.mission[listIndex_];
						break;
					case MissionType.Weekly:
						missionData_ = SimParamManager.jsonMission.weeklyMission.mission[listIndex_];
						break;
				}
				if(missionData_.isClear){
					if(missionData_.isGet){
						this.phase = 9999;
					}else{
						this.phase = 100;
					}
				} else {
					this.phase = 300;
				}
			break;

			// クリアし報酬受取り.
			case 100:
				// Normal and event claims send missionId, while the default branch sends the daily
				// or weekly missionUniqueId.
				this.phase = 100;
				switch (missionType_) {
					case MissionType.Normal:
						this.WaitSequence(new SimSeqHttpRequestNormalMissionRewardGet() {
						missionId = normalMissionData_.missionId
						});
						break;
					case MissionType.Event:
						this.WaitSequence(new SimSeqHttpRequestEventMissionRewardGet() {
						missionId = eventMissionData_.missionId
						});
						break;
					default:
						this.WaitSequence(new SimSeqHttpRequestMissionRewardGet() {
						missionUniqueId = missionData_.missionUniqueId
						});
						break;
				}
				++this.phase;
				break;

			//ダイアログ完了.
			case 101:
				// エラー.
				if (SimHttpUtil.IsFail(this.lastRequest)) {
					// On failure the command ends without a result, so cmdInput returns to the
					// list.
					this.Done();
					break;
				} else {
					// This text is used only by the response-code 90000 confirm dialog below.
					string text = string.Empty;
					switch(missionType_){
					case MissionType.Normal:
						text = SysTextData.GetText("mission_normal_time_over");
						break;
					case MissionType.Daily:
						text = SysTextData.GetText("mission_daily_time_over");
						break;
					case MissionType.Event:
						text = SysTextData.GetText("mission_event_time_over");
						break;
					case MissionType.Weekly:
						text = SysTextData.GetText("mission_weekly_time_over");
						break;
					}
					//クライアント報酬MAX時
					int resCode = SimHttpUtil.GetResCode(this.lastRequest);
					// For this code a confirm dialog is shown and the command ends without setting
					// getReward_, so no item dialog follows.
					if( resCode == 90000) {
						this.WaitSequence(SimSeqMessageDialog.CreateConfirm(text));

						this.phase = 9999;
						break;
					}

					// getReward_ and rewardMissionType_ hand the claim to cmdInput phase 0, which
					// opens SimItemGetDialogWindow after this command ends.
					getReward_ = true;
					rewardMissionType_ = missionType_;
					if (missionType_ == MissionType.Normal) {
						// A normal-mission reward may carry a scenario; if it is not empty, phase
						// 202 goes to 500 to play it.
						scenario_ = ((SimJsonNormalMissionRewardGet)this.lastRequest.result).scenario;
					}

					if (missionType_ == MissionType.Event) {
						int tutorialId = ((SimJsonEventMissionRewardGet)lastRequest.result).nextTutorialId;
						//TutorialIDが0以外ならアップデートする
						if(tutorialId != 0 && SimParamManager.jsonLoginData.nextTutorialId != 0) {
							SimParamManager.jsonLoginData.nextTutorialId = tutorialId;
						}
					}

					this.phase = 200;
				}
				break;

			//ミッションバッチ取得
			case 200:
				// Refreshes home data and badges before fetching missions again.
				this.phase = 200;
				this.WaitSequence(new SimSeqUpdateHome());
				this.WaitSequence( new SimSeqUpdateBadgeData());
				++this.phase;
				break;

			case 201:
				// The new request is polled in 202, which makes a fresh request after each
				// failure.
				requestMission_ = new SimSeqHttpRequestMission();
				++this.phase;

				break;

			case 202:
				if (!requestMission_.request.isDone) { break; }
				if (requestMission_.isFail) {
					requestMission_ = new SimSeqHttpRequestMission();
					break;
				}
				SimParamManager.jsonMission = requestMission_.jsonResult;
				// 表示用の値更新.
				requestMission_ = null;

				upadteBatch_(SimParamManager.jsonMission);

				//ミッションモード設定
				MissionTabSetting();

				if(missionMode_ != MissionMode.DailyOff){
					timeLimit_ = SimParamManager.jsonMission.dailyMission.time;
				}
				// With a scenario, 500–502 rebuild the tabs and play it before joining 600.
				if(!string.IsNullOrEmpty(scenario_)){
					this.phase = 500;
					break;
				}

				phase = 600;
				break;
			
			case 600:
				this.phase = 600;
				// Redraws cells, time line and tab text from the refreshed JSON; 9999 then returns
				// inputResult_, which is still null on the claim path.
				this.WaitCommand(view_, view_.cmdCreateCell, missionType_, SimParamManager.jsonMission);

				// タイムラインの表示.
				TimeLineDisp();

				SetTabText();
				phase = 9999;
				break;

			// 受け取り不可.
			case 300:
				// Uncleared daily or weekly mission: type 1 to 7 picks the destination screen; any
				// other type leaves inputResult_ null, so the list just stays open.
				switch (missionData_.type) {
					case 1:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimQuestMapWindow(SimQuestMapStartType.Normal, -1),
							select = SimMenuButtonSelect.Quest
						};
						break;
					case 2:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimEventQuestWindow(),
							select = SimMenuButtonSelect.Quest
						};
						break;
					case 3:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimGachaQuestTopWindow(),
							select = SimMenuButtonSelect.Quest
						};
						break;
					case 4:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimGachaTopWindow(1),
							select = SimMenuButtonSelect.Gacha
						};
						break;
					case 5:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimStrengthGearSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
					case 6:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimContestWindow(),
							select = SimMenuButtonSelect.Compe
						};
						break;
					case 7:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimHomeWindow(true),
							select = SimMenuButtonSelect.Home
						};
						break;
					default:
						break;
			}
			this.phase = 9999;
			break;

			//ノーマル クリアし受け取り不可.
			case 400:

				this.phase = 400;

				// The index is taken into the normal mission list, matching the cells built for
				// the Normal type.
				normalMissionData_ = SimParamManager.jsonMission.normalMission.mission[listIndex_];

				if(normalMissionData_.isClear){
					if(normalMissionData_.isGet){
						this.phase = 9999;
					}else{
						// クリアし報酬受取り.
						this.phase = 100;
					}
				}else{
					this.phase++;
				}
				break;

			case 401:
				// Copies the transition and id into fields that case 800 reads for both normal and
				// event missions.
				this.transition_ = normalMissionData_.transition;
				this.missionId_  = normalMissionData_.missionId;
				this.phase = 800;
				break;

			case 800:
				this.phase = 800;

				// Mission ids 8 and 12 bypass the transition table and go to 900 and 1000.
				if (missionId_ == 8) {
					goto case 900;
				}
				if (missionId_ == 12) {
					goto case 1000;
				}

				switch (transition_) {

				//迷宮解放
				case 1:
					// The battle flow runs as a nested command whose request is stored in
					// cmdRequest_, the same field cmdInput reads results from.
					this.cmdRequest_ = this.SelfCommand(this.cmdBattle);
					break;
				case 2:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimQuestMapWindow(SimQuestMapStartType.Normal, -1),
						select = SimMenuButtonSelect.Quest
					};
					break;

				// とりあえずガチャ（武器ガチャ画面）に飛ばす
				case 3:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimGachaTopWindow(1),
						select = SimMenuButtonSelect.Gacha
					};
					break;
				case 4:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimEquipGearWindow(),
						select = SimMenuButtonSelect.Equip
					};
					break;
				case 5:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimEventQuestWindow(),
						select = SimMenuButtonSelect.Quest
					};
					break;
				case 6:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimGachaQuestTopWindow(),
						select = SimMenuButtonSelect.Quest
					};
					break;
				case 7:
				// これだとプレイ中の現在Windowからウィンドウ推移するようので、タブ切り替えで対応
					if(missionMode_ == MissionMode.FullOpen){
						// Transition 7 switches to the daily tab in place (tab 1 in FullOpen, tab
						// 0 in NormalOff); in DailyOff nothing changes.
						OnPressTab(1);
					} else if(missionMode_ == MissionMode.NormalOff){
						OnPressTab(0);
					}
					break;
				case 8:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimNoticeSetupWindow(),
						select = SimMenuButtonSelect.Home
					};
					break;
				case 9:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimStrengthGearSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 10:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimArousalGearSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 11:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimDeliverySelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 12:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimOrbGenerateSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 13:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimOrbChangeSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 14:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimOrbSellWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				case 15:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimSoulSellSelectWindow(0),
							select = SimMenuButtonSelect.Equip
						};
						break;
				//ミッション画面
				case 16:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimHomeWindow(true),
						select = SimMenuButtonSelect.Home
					};
						break;

				case 17:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimOptionDownloadWindow(),
							select = SimMenuButtonSelect.Home
						};
						break;					

				case 18:
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimLobiSettingWindow(),
							select = SimMenuButtonSelect.Home
						};
						break;
					
				//Lobi投稿
				case 19:
					// The request is kept in cmdRequest_ and no window change is set.
					cmdRequest_ = new SimSeqLobiPlay("{}").request;
					break;

				//Inviteウィンドウを開く
				case 21:
					cmdRequest_ = new SimSeqFacebookInvite().request;
					break;

				//プロフィール画面
				case 22:
					inputResult_ = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimOptionProfileWindow(SimParamManager.jsonPlayerData.hunter),
						select = SimMenuButtonSelect.Home
					};
						break;

				//デフォルト終了
				default:
						break;
			}
			// Every transition branch ends at 9999, which returns inputResult_ or null.
			this.phase = 9999;
			break;

			//イベントミッション.
			case 700:
				this.phase = 700;

				// Read from the event list with the same index the event cells were built from.
				eventMissionData_ = SimParamManager.jsonMission.eventMission.mission[listIndex_];
				if(eventMissionData_.isClear){
					if(eventMissionData_.isGet){
						this.phase = 9999;
					}else{
						// クリアし報酬受取り.
						this.phase = 100;
					}
				}else{
					this.phase++;
				}
				break;

			case 701:
				this.transition_ = eventMissionData_.transition;
				this.missionId_  = eventMissionData_.missionId;
				// An event mission's start scenario, if any, is played in 702 before the
				// transition.
				this.scenario_   = eventMissionData_.startScenario;
				if(eventMissionData_.missionId == 9) {
					// A fresh two-element array is made so that only the flag for the chosen
					// mission, id 9 or id 10, is true.
					SimParamManager.isSelectMultiMission = new bool[2];
					SimParamManager.isSelectMultiMission[0] = true;
				}else if(eventMissionData_.missionId == 10) {
					SimParamManager.isSelectMultiMission = new bool[2];
					SimParamManager.isSelectMultiMission[1] = true;
				}

				//シナリオが空なら遷移先へ
				if(string.IsNullOrEmpty(scenario_)){
					this.phase = 800;
					break;
				}
				this.phase = 702;
				break;

			case 702:
				//シナリオへ
				this.WaitSequence(new SimSeqScenario(scenario_));
				// Cleared so the scenario check in phase 202 after a later claim does not play it
				// again.
				this.scenario_ = null;

				//遷移先へ
				this.phase = 800;
				break;

			//ミッションのタブを切り替える時
			case 500:
				// Mode, tab and text are recomputed before the scenario because the refreshed data
				// can change which tabs exist.
				this.phase = 500;		
				MissionTabSetting();
				missionTabSelect();
				SetTabText();
				phase++;
				break;
			case 501:
				if(!string.IsNullOrEmpty(scenario_)){
					this.WaitSequence(new SimSeqScenario(scenario_));
					this.scenario_ = null;
				}
				phase++;
				break;
			case 502:
				this.phase = 600;
				break;

			//アンケートミッション押下
			case 900:
				this.phase = 900;
				//直接アプリストアに飛ぶ
				SimJsonWebBaseData appStoreData = SimBaseDataUtil.GetWebBaseData(GameDef.WEB_URL_GOOGLE_PLAY);
				// Opens the URL from web base data under the GOOGLE_PLAY key; 901 then reports
				// client achievement 103 and rejoins the refresh at 200.
				Application.OpenURL(appStoreData.url);
				phase++;
				break;

			case 901:
				this.WaitSequence(new SimSeqHttpRequestClientAchieve(){
					achievementId = 103
				});
				phase = 200; // 報酬取得シナリオ
				break;

			//lobi ミッションを押下
			case 1000:
				this.phase = 1000;

				// The request is stored in cmdRequest_; 1001 and 1002 then fetch missions again.
				this.cmdRequest_ = new SimSeqLobiPlay("{}").request;
				phase++;
			break;

			//ミッション達成報告を受取
			case 1001:
				requestMission_ = new SimSeqHttpRequestMission();
				++this.phase;
			break;

			//ミッション情報更新
			case 1002:
				// Retries until a request succeeds, then redraws through 600 without the home and
				// badge refresh of 200.
				if (!requestMission_.request.isDone) { break; }
				if (requestMission_.isFail) {
					requestMission_ = new SimSeqHttpRequestMission();
					break;
				}
				SimParamManager.jsonMission = requestMission_.jsonResult;
				requestMission_ = null;
				phase = 600;
				break;

			// 終了.
			case 9999:
				this.phase = 9999;
				// Returns whatever transition earlier steps set in inputResult_, or null to stay
				// on the list.
				this.Done(this.inputResult_);
				break;
			}
		}

		/// <summary>
		/// バトル画面への遷移.
		/// </summary>
		private void	cmdBattle() {
			// The parameter comes from the selected normal or event record; for any other type the
			// command ends at once with Exit, whatever the phase.
			int transitionParam;
			switch(missionType_){
			case MissionType.Normal:
				transitionParam = normalMissionData_.transitionParam;
				break;
			case MissionType.Event:
				transitionParam = eventMissionData_.transitionParam;
				break;
			default:
				this.Done(new SimWindowInputResult(){changeType = SimWindowChangeType.Exit});
				return;
			}

			switch (this.phase) {
				case 0:
					this.phase = 0;
					// Yes/no dialog whose message includes the weapon name from GetWeaponName.
					this.WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("mission_battle_tutorial", GetWeaponName(transitionParam))));
					++this.phase;
					break;

			// はい選択
				case 1:
					// Result 2 moves on to the battle request; every other value ends with no
					// result.
					switch ((int)this.lastRequest.result) {
						// 戦闘開始.
						case 2:
							this.phase = 100;
							break;
						// それ以外.
						case 1:
						default:
							this.Done();
							break;
					}
					break;

			// 武器IDからミッションクリア時に進んだ時のクエストIDを生成し、武器IDを添えて、おためし戦闘を行う
				case 100:
					this.phase = 100;
					// Fetches battle parameters for the quest id taken from transitionParam.
					this.WaitSequence(new SimSeqHttpRequestTutorialBattleParameter() {
						questId = transitionParam
					});
					++this.phase;
					break;

				case 101:
					int resCode = SimHttpUtil.GetResCode(lastRequest);
					// For response code 90004 the equip screen opens instead of the battle.
					if (resCode == 90004)
					{
						inputResult_ = new SimWindowInputResult
						{
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimEquipWindow(),
							select = SimMenuButtonSelect.Equip
						};

						this.Done(inputResult_);
						return;
					}

					// The title comes from whichever record matches missionType_; cmdBattle has
					// already left for other types.
					string missionName = (missionType_ == MissionType.Normal) ? normalMissionData_.title : eventMissionData_.title;

				// バトル用変数に今回使うものを代入(バトル遷移時には消してます)
					string difficulty = string.Empty;
					// The battle parameters and caller info are stored globally for the battle
					// scene, and questId is kept for the reload path.
					SimParamManager.battleParameter = new SimBattleParameter {
						battleData = ((SimJsonTutorialBattleParameter)this.lastRequest.result).battleParameter,
						questName = missionName,
						strDifficulty = difficulty
					};
				//バトルシーンで呼ばれる関数
					SimParamManager.callOtherScene = new SimCallOtherScene {
						callFrom = SimCallFrom.TutorialBattle,         // おためし戦闘呼び出し
					// ↓レビューリロード処理のためにおためし戦闘でも使用
						questId = transitionParam
					};

				// バトル画面遷移.
					this.Done(new SimWindowInputResult{changeType = SimWindowChangeType.Exit});
					// The Exit result leaves this screen for the battle.
					break;

			}
		}
		//ヘッダ・フッタ情報を更新
		private void	upadteBatch_(SimJsonMission jsonMission) {
		}
#region　バッジ表示関連

		// 通常ミッションのクリア状況と受取状況
		private bool checkRewardNormal_(){
			// Looks only at the first normal mission: true when it is cleared and not yet claimed;
			// an empty list gives false.
			if(SimParamManager.jsonMission.normalMission.mission.Length > 0){
				return SimParamManager.jsonMission.normalMission.mission[0].isClear && !SimParamManager.jsonMission.normalMission.mission[0].isGet;
			}
			return false;
		}
		// デイリーミッションのクリア状況と受取状況
		private bool checkRewardDaily_(){
			// Same first-entry rule for the daily list.
			if(SimParamManager.jsonMission.dailyMission.mission.Length > 0){
				return SimParamManager.jsonMission.dailyMission.mission[0].isClear && !SimParamManager.jsonMission.dailyMission.mission[0].isGet;
			}
			return false;
		}
		// イベントミッションのクリア状況と受取状況
		private bool checkRewardEvent_(){
			// Same first-entry rule for the event list.
			if(SimParamManager.jsonMission.eventMission.mission.Length > 0){
				return SimParamManager.jsonMission.eventMission.mission[0].isClear && !SimParamManager.jsonMission.eventMission.mission[0].isGet;
			}
			return false;
		}
#endregion
	}
}
