/*
 * Builds the bottom menu bar from a prefab, plays its slide-in, and turns button presses into a
 * SimWindowInputResult that callers read through inputResult. cmdCreate loads and instantiates the
 * prefab, reapplies the stored display and enable flags, and subscribes to badge updates from
 * SimParamManager; cmdDestroy and OnDestroy undo this through release_. Between
 * BeginAcceptButtonPress and EndAcceptButtonPress each button's press handler is attached, and
 * each press overwrites the pending result. Enable state, selection highlight and badges are
 * coupled: changing enablement goes through updateDisplay_, which reapplies the selection and
 * badge data so that disabled buttons show neither.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	// メニューボタンコントロールクラス
	public class SimCtrlMenuButtons : SysCommandExecuter {
		/// <summary>
		/// cmdAnimationIn moves the buttons from y = FROM up to 0 over SPAN invocations, one step
		/// per call.
		/// </summary>
		private const float SPAN = 15f;
		private const float FROM = -300f;
		// カウンタ
		private float counter_ = 0;
		// 使用リソースリクエスト
		private SysResourceRequest resRequest_ = null;
		// 生成リソース
		private GameObject goResources_ = null;
		// メニューボタン
		private SimUIMenuButtons menuButtons_ = null;
		// 表示制御
		private bool isDisplay_ = false;
		// 押下
		private SimWindowInputResult inputResult_ = null;
		/// <summary>
		/// Set while the press handlers are attached; guards against attaching or detaching them
		/// twice.
		/// </summary>
		private bool isAcceptTap_ = false;
		/// <summary>
		/// Stored so it can be reapplied when the buttons are created after this flag was set.
		/// </summary>
		private bool isEnable_ = true;
		// 選択
		private SimMenuButtonSelect select_ = SimMenuButtonSelect.None;

		// ディスプレイ
		public bool isDisplay { set { isDisplay_ = value; if (goResources_ != null) goResources_.SetActive(isDisplay_); } get { return isDisplay_; } }
		/// <summary>
		/// Applies the flag to every button that exists, then refreshes highlights and badges,
		/// since both are shown only on enabled buttons.
		/// </summary>
		public bool isEnable {
			get { return isEnable_; }
			set {
				isEnable_ = value;
				if (menuButtons_ != null) {
					if (menuButtons_.buttonHome != null) menuButtons_.buttonHome.isEnable = isEnable_;
					if (menuButtons_.buttonQuest != null) menuButtons_.buttonQuest.isEnable = isEnable_;
					if (menuButtons_.buttonSociety != null) menuButtons_.buttonSociety.isEnable = isEnable_;
					if (menuButtons_.buttonEquip != null) menuButtons_.buttonEquip.isEnable = isEnable_;
					if (menuButtons_.buttonGacha != null) menuButtons_.buttonGacha.isEnable = isEnable_;
					if (menuButtons_.buttonShop != null) menuButtons_.buttonShop.isEnable = isEnable_;
					if (menuButtons_.ButtonGuild != null) menuButtons_.ButtonGuild.isEnable = isEnable_;
				}
				updateDisplay_();
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// ボタン入力の受け入れ開始
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void BeginAcceptButtonPress() {
			if (menuButtons_ == null) return;
			// Returning when already accepting keeps each handler attached at most once, so one
			// EndAcceptButtonPress detaches it.
			if (isAcceptTap_ == true) return;
			if (menuButtons_.buttonHome != null) menuButtons_.buttonHome.onPressOn += OnPressHome;
			if (menuButtons_.buttonQuest != null) menuButtons_.buttonQuest.onPressOn += OnPressQuest;
			if (menuButtons_.buttonSociety != null) menuButtons_.buttonSociety.onPressOn += OnPressSociety;
			if (menuButtons_.buttonEquip != null) menuButtons_.buttonEquip.onPressOn += OnPressEquip;
			if (menuButtons_.buttonGacha != null) menuButtons_.buttonGacha.onPressOn += OnPressGacha;
			if (menuButtons_.buttonShop != null) menuButtons_.buttonShop.onPressOn += OnPressShop;
			if (menuButtons_.ButtonGuild != null) menuButtons_.ButtonGuild.onPressOn += OnPressGuild;
			// Clearing the result means only presses made after this call are reported.
			inputResult_ = null;
			isAcceptTap_ = true;
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// ボタン入力の受け入れ終了
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void EndAcceptButtonPress() {
			if (isAcceptTap_ == false) return;
			// The flag is cleared even when the buttons are gone, so a later Begin can attach to
			// newly created buttons.
			isAcceptTap_ = false;
			if (menuButtons_ == null) return;
			if (menuButtons_.buttonHome != null) menuButtons_.buttonHome.onPressOn -= OnPressHome;
			if (menuButtons_.buttonQuest != null) menuButtons_.buttonQuest.onPressOn -= OnPressQuest;
			if (menuButtons_.buttonSociety != null) menuButtons_.buttonSociety.onPressOn -= OnPressSociety;
			if (menuButtons_.buttonEquip != null) menuButtons_.buttonEquip.onPressOn -= OnPressEquip;
			if (menuButtons_.buttonGacha != null) menuButtons_.buttonGacha.onPressOn -= OnPressGacha;
			if (menuButtons_.buttonShop != null) menuButtons_.buttonShop.onPressOn -= OnPressShop;
			if (menuButtons_.ButtonGuild != null) menuButtons_.ButtonGuild.onPressOn -= OnPressGuild;
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 結果取得
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public SimWindowInputResult inputResult { get { return inputResult_; } }

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// ホーム以外を無効化
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void HomeOtherNone() {
			// Home stays enabled and every other button is disabled; highlights and badges are
			// then recomputed for the new states.
			if (menuButtons_ != null) {
				if (menuButtons_.buttonHome != null) menuButtons_.buttonHome.isEnable = true;
				if (menuButtons_.buttonQuest != null) menuButtons_.buttonQuest.isEnable = false;
				if (menuButtons_.buttonSociety != null) menuButtons_.buttonSociety.isEnable = false;
				if (menuButtons_.buttonEquip != null) menuButtons_.buttonEquip.isEnable = false;
				if (menuButtons_.buttonGacha != null) menuButtons_.buttonGacha.isEnable = false;
				if (menuButtons_.buttonShop != null) menuButtons_.buttonShop.isEnable = false;
				if (menuButtons_.ButtonGuild != null) menuButtons_.ButtonGuild.isEnable = false;
			}
			updateDisplay_();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 装備以外を無効化
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void EquipOtherNone() {
			// Same pattern as HomeOtherNone, with only Equip left enabled.
			if (menuButtons_ != null) {
				if (menuButtons_.buttonHome != null) menuButtons_.buttonHome.isEnable = false;
				if (menuButtons_.buttonQuest != null) menuButtons_.buttonQuest.isEnable = false;
				if (menuButtons_.buttonSociety != null) menuButtons_.buttonSociety.isEnable = false;
				if (menuButtons_.buttonEquip != null) menuButtons_.buttonEquip.isEnable = true;
				if (menuButtons_.buttonGacha != null) menuButtons_.buttonGacha.isEnable = false;
				if (menuButtons_.buttonShop != null) menuButtons_.buttonShop.isEnable = false;
				if (menuButtons_.ButtonGuild != null) menuButtons_.ButtonGuild.isEnable = false;
			}
			updateDisplay_();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 選択
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public SimMenuButtonSelect select {
			get { return select_; }
			set {
				// None is ignored, so the previous selection and its highlight stay in place.
				if (value == SimMenuButtonSelect.None) return;
				// 参照
				select_ = value;
				if (menuButtons_ == null) return;
				// 表示
				menuButtons_.selectHome = select_ == SimMenuButtonSelect.Home && menuButtons_.buttonHome.isEnable;
				menuButtons_.selectQuest = select_ == SimMenuButtonSelect.Quest && menuButtons_.buttonQuest.isEnable;
				menuButtons_.selectSociety = select_ == SimMenuButtonSelect.Compe && menuButtons_.buttonSociety.isEnable;
				menuButtons_.selectEquip = select_ == SimMenuButtonSelect.Equip && menuButtons_.buttonEquip.isEnable;
				menuButtons_.selectGacha = select_ == SimMenuButtonSelect.Gacha && menuButtons_.buttonGacha.isEnable;
				menuButtons_.selectShop = select_ == SimMenuButtonSelect.Shop && menuButtons_.buttonQuest.isEnable;
				menuButtons_.SelectGuild = select_ == SimMenuButtonSelect.Guild && menuButtons_.ButtonGuild.isEnable;
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 表示更新
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		private void updateDisplay_() {
			// Assigning the stored selection back through the setter recomputes highlights against
			// the current enable states; badges are rebuilt from the latest data held by
			// SimParamManager.
			select = select_;
			OnBadgeData(SimParamManager.jsonBadgeData);
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// トランスフォーム取得
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public Transform GetTransform(SimMenuButtonSelect select) {
			// Guild, None and any other value fall through to null; the remaining cases require
			// the buttons to have been created.
			switch (select) {
			case SimMenuButtonSelect.Home: return menuButtons_.buttonHome.transform;
			case SimMenuButtonSelect.Quest: return menuButtons_.buttonQuest.transform;
			case SimMenuButtonSelect.Compe: return menuButtons_.buttonSociety.transform;
			case SimMenuButtonSelect.Equip: return menuButtons_.buttonEquip.transform;
			case SimMenuButtonSelect.Gacha: return menuButtons_.buttonGacha.transform;
			case SimMenuButtonSelect.Shop: return menuButtons_.buttonShop.transform;
			}
			return null;
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 生成コマンド
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void cmdCreate() {
			// Each case ends with break, so the load is checked no earlier than the invocation
			// after it starts.
			switch (phase) {
			// If the menu already exists the command ends immediately, so repeated creates keep a
			// single instance.
			case 0:
				// 破棄中あるいは生成できていたら終了
				if (menuButtons_ != null) { Done(); return; }
				// 対象リソースの読み込み開始
				resRequest_ = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Top/SimMenuButtons_launch.prefab", SysResourceLoadType.Async);
				phase++;
				break;
			case 1:
				// Returns while the load is pending, leaving phase at 1 for the next invocation.
				if (resRequest_.isDone == false) return;
				goResources_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Bottom, resRequest_.prefab);
				menuButtons_ = goResources_.GetComponent<SimUIMenuButtons>();
				// Flags set before creation are applied to the new instance here, which also
				// disables buttons and recomputes badges as needed.
				isDisplay = isDisplay_;
				isEnable = isEnable_;
				// Subscribing and then applying the current data at once covers badge data that
				// arrived before the menu existed; release_ removes this handler.
				SimParamManager.onBadgeData += OnBadgeData;
				OnBadgeData(SimParamManager.jsonBadgeData);
				Done();
				break;
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// リソース解放直列コマンド
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void cmdDestroy() {
			release_();
			Done();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// ボタンインアニメーション
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void cmdAnimationIn() {
			// Reads inAnimation before the phase check, so the menu must have been created before
			// this command runs.
			GameObject goButtons = menuButtons_.inAnimation.gameObject;
			if (phase == 0) {
				// Forces the menu visible before it starts moving.
				if (isDisplay == false) isDisplay = true;
				counter_ = 0f;
				phase++;
			}
			if (phase == 1) {
				phase = 1;
				// One step per call: the first call already reaches counter 1, giving y =
				// -300*(15-1)/15 = -280; at counter 15 y is 0 and the command finishes.
				counter_ = Mathf.Clamp(counter_ + 1, 0, SPAN);
				goButtons.transform.SetLocalPositionY(FROM * (SPAN - counter_) / SPAN);
				if (counter_ >= SPAN) {
					Done();
				}
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 破棄実装
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		protected override void OnDestroy() {
			release_();
			base.OnDestroy();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// リソース開放
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		private void release_() {
			// The badge handler is removed only together with an instantiated menu, matching the
			// single subscription made in cmdCreate.
			if (goResources_ != null) {
				GameObject.Destroy(goResources_);
				goResources_ = null;
				menuButtons_ = null;
				SimParamManager.onBadgeData -= OnBadgeData;
			}
			if (resRequest_ != null) {
				// Also unloads the prefab asset loaded by cmdCreate.
				resRequest_.UnloadAsset();
				resRequest_ = null;
			}
		}

		// JsonデータイベントHandling
		private void OnBadgeData(SimJsonBadgeData badgeData) {
			// Data arriving before creation or after release is ignored; cmdCreate reapplies the
			// current data once the menu exists.
			if (badgeData == null || menuButtons_ == null) return;
			// Each badge also depends on its button being enabled, so disabling a button hides its
			// badge on the next refresh.
			menuButtons_.markButtonHome = badgeData.missionReward > 0 && menuButtons_.buttonHome.isEnable;
			menuButtons_.markButtonQuest = badgeData.eventQuest && menuButtons_.buttonQuest.isEnable;
			// Always 0, which hides the equip count badge.
			menuButtons_.numberButtonEquip = 0;
			// When gacha is not free, the count is fp divided by 200 with integer division: fp 450
			// shows 2, while fp 199 gives 0 and hides the badge; the free mark and the count never
			// show together.
			menuButtons_.numberButtonGacha = !badgeData.isFree && menuButtons_.buttonGacha.isEnable ? badgeData.fp / 200 : 0;
			menuButtons_.markButtonGacha = badgeData.isFree && menuButtons_.buttonGacha.isEnable;
			menuButtons_.markButtonShop = badgeData.shop && menuButtons_.buttonShop.isEnable;
			// The badge data holds no guild count, so the guild mark stays off.
			menuButtons_.MarkButtonGuild = false;
		}

		// 押下Handling
		private void OnPressHome(int buttonNo) {
			// Each handler ignores the button number and overwrites any earlier result, so the
			// last press before the result is read wins.
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimHomeWindow(true), select = SimMenuButtonSelect.Home};
		}
		private void OnPressQuest(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimQuestMapWindow(SimQuestMapStartType.Normal, -1), select = SimMenuButtonSelect.Quest};
		}
		private void OnPressSociety(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimCompeTopWindow(), select = SimMenuButtonSelect.Compe};
		}
		private void OnPressEquip(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimEquipWindow(), select = SimMenuButtonSelect.Equip};
		}
		private void OnPressGacha(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimGachaTopWindow(1), select = SimMenuButtonSelect.Gacha};
		}
		private void OnPressShop(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimShopWindow(), select = SimMenuButtonSelect.Shop};
		}
		private void OnPressGuild(int buttonNo) {
			inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimGuildCampWindow(), select = SimMenuButtonSelect.Guild};
		}
	}
}
