/*
 * Shows the player's gear as a sortable, tabbed icon grid from which a base gear for evolution is
 * picked. If equipment data is not loaded yet, OnInitialize starts a request and cmdCreate waits
 * for it before building the view. Update creates icons in batches, and each refresh re-sorts,
 * dims and labels icons with what the gear still lacks for evolution. Taps and tab or sort presses
 * only set fields, which cmdInput polls to open the evolution window, the gear detail window or
 * the sort dialog. Sort choices are saved through SimSortMemorize.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	/**
	 *	装備選択ウィンドウ
	 */
	public class SimEvolutionGearSelectWindow : SimWindowBase
	{
		private SimEquipGearSelectView view_;
		private SimWindowInputResult inputResult_;
		private SimSeqSortDialog sortDialog_;
		/// <summary>
		/// Tab filter value passed to Sort; OnPressTab maps tab buttons 0 to 4 onto 0, 110, 101,
		/// 102 and 103.
		/// </summary>
		private int selectedTab_;
		private SimSortRule sortRule_				= SimSortRule.Rarity;
		private SimSortAttribute sortAttributes_	= SimSortAttribute.All;

		/// <summary>
		/// Non-null only while equipment data is being fetched; cmdCreate clears it once the result
		/// is stored.
		/// </summary>
		private SimSeqHttpRequestGetEquipData equipData_;

		/// <summary>
		/// Set once all icons exist and Update has sorted the list for the first time.
		/// </summary>
		private bool firstSort_ = false;


		/// <summary>
		/// Most icons Update adds in one call.
		/// </summary>
		private int NUM_CELLS						= 25;

		//-------------------------------------------------------------------------


		public SimEvolutionGearSelectWindow(int type)
		{
			selectedTab_	= type;
		}

		/**
		 *	初期化
		 */
		public override SimViewBase OnInitialize()
		{
			SimSortMemorize.Load(SimSortOccasion.StrengthGearSelect, ref sortRule_, ref sortAttributes_);
			// A saved sort rule that does not fit the tab is replaced, and the attribute filter is
			// reset to All.
			var sortCheck = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);

			if (sortCheck != sortRule_)
			{
				sortRule_ = sortCheck;
				sortAttributes_ = SimSortAttribute.All;
			}

			menuTitle = SysTextData.GetText("equip_gear_evolution_select");

			if (SimParamManager.jsonEquipDatas == null) {
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}

			view_ = new SimEquipGearSelectView(sortRule_, null, 99);
			return view_;
		}

		/**
		 *	 
		 */
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// Holds creation at phase 0 until the equipment request is done, so the view is
				// not built before the data is stored.
				if (equipData_ != null) {
					if (!equipData_.request.isDone) {
						break;
					}

					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}
				++phase;
				break;
				
				
			case 1:
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;
				
			case 2:
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				// Dims icons and marks lacks after sorting; the same three steps run again in
				// cmdShow, in Update and after new icons are added.
				view_.DimGearIcons(4);
				SetEvolutionLackIcons();
				Done();
				break;
			}
		}

		/**
		 * 入力制御
		 */ 
		public override void cmdInput()
		{
			switch (phase)
			{
				// 初回処理

			case 0:
				phase							= 0;
				inputResult_					= null;
				sortDialog_						= null;

				//チュートリアルチェック
				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_GEAR_EVOLVE))
				{
					// When the gear evolve tutorial applies, the window finishes at once and opens
					// the tutorial dialog instead, with no callbacks attached.
					inputResult_ = new SimWindowInputResult();
					inputResult_.changeType = SimWindowChangeType.Open;
					inputResult_.nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_EVOLVE);
					Done(inputResult_);
					return;
				}
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				++phase;
				break;

				// 入力確認

			case 1:
				phase							= 1;
				// A sort dialog set by OnPressSortButton takes priority; otherwise a result set by
				// an icon callback is used, or the UI manager's result is polled.
				if (sortDialog_ != null)
				{
					goto case 100;
				}
				else
					if (inputResult_ != null)
				{
				}
				else
				{
					inputResult_			= SimUIManager.inputResult;
					if (inputResult_ == null)
					{
						return;
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;
				
				// ソート条件設定ダイアログ有り

			case 100:
				phase							= 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// Callbacks are detached while the dialog runs so the grid ignores taps underneath
				// it.
				WaitSequence(sortDialog_);
				++phase;
				break;

			case 101:
				// A dialog that returns a window result ends this window; otherwise its handler is
				// detached, and phase 0 re-adds the callbacks and resumes input.
				inputResult_					= lastRequest.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				sortDialog_.onSortChange		-= OnSortChange;
				sortDialog_						= null;
				goto case 0;
				
			default:
				break;
			}
		}

		/**
		 *	表示
		 */
		public override void cmdShow()
		{
			var type = (SimWindowChangeType)args[0];

			// On return from a window opened here, the data is reset and the grid is re-sorted,
			// dimmed and labelled, because the gear list may have changed; bookmark is cleared.
			if (type == SimWindowChangeType.Back || type == SimWindowChangeType.Bookmark) {
				bookmark = false;

				view_.EquipDataReset();
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.DimGearIcons(4);
				SetEvolutionLackIcons();

			}

			SimUIManager.ticker.Setup(TickerDef.EQUIP_EVOLVE);
			SelfCommand(base.cmdShow, args[0]);	// super
			Done();
		}

		/**
		 *	終了
		 */
		public override void cmdRelease()
		{
			SimSeqHttpRequestGearIsNewOff request = null;

			var send = false;
			// Clears every isNew flag locally and sends one request only when at least one flag
			// was set.
			foreach (var gear in SimParamManager.jsonEquipDatas.gear)
			{
				if (gear.isNew)
				{
					send = true;
					gear.isNew = false;
				}
			}

			if (send)
			{
				request = new SimSeqHttpRequestGearIsNewOff();
			}

			if (request != null)
			{
				WaitSequence(request);
			}

			Done();
		}

		/**
		 *	アップデート
		 */
		public override void Update()
		{
			if (view_ == null)
				return;

			if (view_.iconGallery == null)
				return;

			// Keeps the scroll panel's depth equal to its owning panel's depth, and repositions
			// the scroll view whenever they differ.
			if (view_.iconGallery.simScrollView.scrollView.panel.depth != SysUIPanelManager.GetPanel(view_.panelId).panel.depth)
			{
				view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}

			// Icons are added lazily: for example, with 60 gears and no icons, three calls add 25,
			// 25 and 10, and the next call does the first sort.
			if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length)
			{
				var diff	= SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count;
				var num		= Math.Min(NUM_CELLS, diff);
				for (int i = 0; i < num; ++i)
				{
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					// New icons start hidden; dimming, lack labels and a scroll reset follow right
					// away.
					view_.iconGallery.icons[view_.iconGallery.icons.Count - 1].gameObject.SetActive(false);
				}

				view_.DimGearIcons(4);
				SetEvolutionLackIcons();
				view_.iconGallery.simScrollView.ResetPosition();

				// Handlers go only on enabled, displayed icons; dimmed icons get the long tap for
				// details but no tap.
				foreach (var icon in view_.iconGallery.icons)
				{
					if (icon.button.isEnable && icon.button.isDisplay)
					{
						if (!icon.button.isDim) {
							icon.button.onClick += OnPressIcon;
						}
						icon.button.onLongTap += OnLongPressIcon;
					}
				}
			}
			else if (!firstSort_)
			{
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.DimGearIcons(4);
				SetEvolutionLackIcons();
				firstSort_ = true;
			}

		}

		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn				+= OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons)
			{
				if (icon.button.isEnable && icon.button.isDisplay)
				{
					if (!icon.button.isDim) {
						icon.button.onClick += OnPressIcon;
					}
					icon.button.onLongTap					+= OnLongPressIcon;
				}
			}
			foreach (var button in view_.tabGear.tabButton)
			{
				button.button.onPressOn						+= OnPressTab;
			}
		}

		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn				-= OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons)
			{
				if (icon.button.isEnable && icon.button.isDisplay)
				{
					// Removing a tap handler that a dimmed icon never received has no effect.
					icon.button.onClick					-= OnPressIcon;
					icon.button.onLongTap					-= OnLongPressIcon;
				}
			}
			foreach (var button in view_.tabGear.tabButton)
			{
				button.button.onPressOn						-= OnPressTab;
			}
		}

		/**
		 * アイコンがタップされた
		 */
		private void OnPressIcon(int buttonNo)
		{
			// buttonNo indexes the gear list directly; indexes outside it are ignored.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
			{
				return;
			}

			if (SimParamManager.jsonEquipDatas.gear[buttonNo] == null) {
				return;//多分ない
			}

			// bookmark is set before moving on; cmdShow clears it when this window comes back via
			// Back or Bookmark.
			bookmark = true;
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimEvolutionGearWindow(SimParamManager.jsonEquipDatas.gear[buttonNo]);
		}

		/**
		 * アイコンが長押しされた
		 */
		private void OnLongPressIcon(int buttonNo)
		{
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
			{
				return;
			}

			inputResult_					= new SimWindowInputResult();
			inputResult_.changeType			= SimWindowChangeType.Next;
			// Details use the first deck's first hunter weapon and the gender of the friend-list
			// entry chosen by GetHomeUserRank.
			inputResult_.nextWindow			= new SimGearDetailWindow(
				SimParamManager.jsonEquipDatas.gear[buttonNo],
				SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
				SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender,
				SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId,
				false,
				-1
			);
		}

		/**
		 *	タブ押された
		 */
		private void OnPressTab(int buttonNo)
		{
			// Unknown button numbers return before any sort or save happens.
			switch (buttonNo)
			{
			case 0:
				selectedTab_ = 0;
				break;
			case 1:
				selectedTab_ = 110;
				break;
			case 2:
				selectedTab_ = 101;
				break;
			case 3:
				selectedTab_ = 102;
				break;
			case 4:
				selectedTab_ = 103;
				break;
			default:
				return;
			}

			var sortCheck = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);

			if (sortCheck != sortRule_)
			{
				sortRule_ = sortCheck;
				sortAttributes_ = SimSortAttribute.All;
			}

			view_.Sort(sortRule_, sortAttributes_, selectedTab_);

			SimSortMemorize.Save(SimSortOccasion.StrengthGearSelect, sortRule_, sortAttributes_);
		}

		/**
		 *	ソートボタン押された
		 */
		private void OnPressSortButton(int buttonNo)
		{

			// Tab 110 gets the weapon dialog, tab 0 the general gear dialog and every other tab
			// the guard dialog; cmdInput opens it on its next call.
			if(selectedTab_ == 110){
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
			}else if(selectedTab_ == 0){
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);
			}else{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);
			}
			sortDialog_.onSortChange += OnSortChange;
		}

		/**
		 *	ソートルールが変わった
		 */
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Re-sorts and saves only when the rule or the attributes actually changed.
			if (sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				SimSortMemorize.Save(SimSortOccasion.StrengthGearSelect, sortRule_, sortAttributes_);
			}
		}

		public void SetEvolutionLackIcons(){
			foreach(var icon in view_.iconGallery.icons){
				var GD = icon.gearIcon.gearData;
				var BD = SimBaseDataUtil.GetBaseData(icon.gearIcon.gearData);
				icon.gearIcon.isLack = false;

				// Gear with no evolution entry keeps no lack label.
				if(BD.evolution.Length == 0){
					continue;
				}
				var evolve = BD.evolution[0];

				if(evolve.isAwake && !GD.awake){
					icon.gearIcon.SetLackLabel(SimUIGearIcon.LackLabel.Awake);
				}
				// A level below the base data's limit level max counts as lacking; one icon can
				// receive several labels from these checks.
				if (GD.level < SimGearLevelUtil.getLimitLevelMax(BD)) {
					icon.gearIcon.SetLackLabel(SimUIGearIcon.LackLabel.Level);
				}
				foreach(var r in evolve.recipe){
					// An item id of 0 ends the recipe list.
					if(r.itemId == 0){
						break;
					}
					// With isLimit true, the count includes the exceedLimit of each matching gear.
					if (PossessionNum(r.itemId, true) < r.num)
					{
						icon.gearIcon.SetLackLabel(SimUIGearIcon.LackLabel.Sacrifice);
						break;
					}
				}
			}
		}
		private int PossessionNum(int itemId, bool isLimit = false){
			if (SimParamManager.jsonEquipDatas == null) {
				return 0;
			}

			int possession = 0;
			foreach (var gear in SimParamManager.jsonEquipDatas.gear) {
				if (gear.id == itemId)
				{
					possession++;
					if (isLimit)
					{
						// For example, two owned copies with exceedLimit 1 and 0 give 1+1+1+0 = 3.
						possession += gear.exceedLimit;
					}
				}
			}
			foreach (var soul in SimParamManager.jsonEquipDatas.soul) {
				if(soul.id == itemId){
					// A matching soul entry replaces the gear count with its num instead of adding
					// to it.
					possession = soul.num;
				}
			}

			return possession;
		}
	}
}
