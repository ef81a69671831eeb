/*
 * Drives the screen for awakening one gear piece. On show it fetches the gacha quest list,
 * retrying on failure, and fetches the quest list only if none is cached. It then enables the
 * quest button when a gacha quest for the gear's monster exists. Input waits for a button
 * callback. Start sends an awake request; on success the cached gold, souls, gear and deck are
 * updated locally and the animation window opens, while a failure restarts input.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimArousalGearWindow : SimWindowBase
	{
		private const int MATERIAL_MAX = 10;
		
		private SimSeqHttpRequestQuestList questList_;
		private SimSeqHttpRequestGachaQuestList gachaQuestList_;
		private SimJsonGachaQuestData _gachaQuest;
		private SimArousalGearView view_;
		private SimWindowInputResult inputResult_;
		private SysCommandRequest cmdRequest_;
		private SimJsonGearData originGearData_;
		private SimSeqHttpRequestGearAwake awakeRequest_;
		/// <summary>
		/// Set after a successful awakening so cmdShow refreshes the view on Back.
		/// </summary>
		private bool isAwake_;
		
		
		/// <summary>
		/// isChange decides whether the view shows the change button.
		/// </summary>
		public SimArousalGearWindow( SimJsonGearData gearData  , bool isChange = true)
		{
			originGearData_ = gearData;
			isBaseChange_ = isChange;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("equip_show_arousal");
			view_ = new SimArousalGearView(originGearData_, isBaseChange_);
			
			return view_;
		}
		
		private bool isBaseChange_;
		
		public override void cmdInput()
		{
			switch (phase) {
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				isAwake_ = false;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
			case 1:
				// cmdRequest_ is set only by requestGearAwake, so a press on Start with a valid
				// uniqueId diverts to the request phases.
				if (cmdRequest_ == null) {
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
				}
				goto case 100;
			case 100:
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase++;
				break;
				
			case 101:
					// Success path: GoldUpDate and SoulArousalUpdate index awake[awakeCount + 1],
					// so they run before OriginGearUpdate increments awakeCount. For example, with
					// awakeCount 1 the costs of awake[2] are deducted and the count then becomes
					// 2.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					
					SysCommandRequest awakeRequest = awakeRequest_.request;
					
					if (SimHttpUtil.GetResCode(awakeRequest) == (int)SimDefine.ResCode.SUCCESS) {
						GoldUpDate();
						SoulArousalUpdate();
						OriginGearUpdate();
						isAwake_ = true;
						inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimArousalAnimWindow(originGearData_) };
					}else{
						// On failure, goto case 0 clears state and re-registers callbacks so the
						// player can try again.
						goto case 0;
					}
					
				if(inputResult_!= null){
            		Done(inputResult_);
					return;
            	}
				break;
			}
		}
		
		public override void cmdShow()
		{
			switch( phase){
				case 0:	//gachaQuestList
					// The gacha quest list is fetched on every show; a failed request is replaced
					// by a new one and polled again.
					gachaQuestList_ = new SimSeqHttpRequestGachaQuestList();
					phase++;
					break;
					
				case 1:
					if(gachaQuestList_.request.isDone == false){
						break;
					}
					if(gachaQuestList_.isFail){
						gachaQuestList_ = new SimSeqHttpRequestGachaQuestList();
						break;
					}
					SimParamManager.jsonGachaQuestList = gachaQuestList_.jsonResult;
					gachaQuestList_ = null;
	
					phase++;
					break;
					
				case 2:	//questlist
					// The quest list is fetched only when not cached; otherwise phase 4 runs on
					// the next call.
					if(SimParamManager.jsonQuestList == null){
						questList_ = new SimSeqHttpRequestQuestList(){potato = SysAccount.accountId};
						phase++;
						break;
					}else{
						phase = 4;
					}
					break;
					
				case 3:
					if(questList_.request.isDone == false){
						break;
					}
					if(questList_.isFail){
						questList_ = new SimSeqHttpRequestQuestList(){potato = SysAccount.accountId};
						break;
					}
					SimParamManager.jsonQuestList = questList_.jsonResult;
					questList_ = null;
					
					phase++;
					break;
					
				case 4:
				
					_gachaQuest = getGachaQuest();
					// The quest button is enabled only when getGachaQuest found a matching quest.
					view_.arousalButton.questButton.isEnable = (_gachaQuest == null) ? false : true;
					
					var changeType = (SimWindowChangeType)((int)args[0]);
					
					// The view is refreshed only when returning after a successful awakening.
					if(changeType == SimWindowChangeType.Back && isAwake_ == true){
						view_.UpdateView(originGearData_);
					}
				
					SimUIManager.ticker.Setup( TickerDef.EQUIP_AROUSAL_CHECK);
					
					SelfCommand(base.cmdShow, args[0]);
					Done();
					break;
			}
		}
		
		#region Callback
		private void addCallback_()
		{
					view_.arousalButton.startButton.onPressOn += OnPressStart;
					view_.arousalButton.changeButton.onPressOn += OnPressChange;
					view_.arousalButton.questButton.onPressOn += OnPressQuest;
		}

		private void removeCallback_()
		{
					view_.arousalButton.startButton.onPressOn -= OnPressStart;
					view_.arousalButton.changeButton.onPressOn -= OnPressChange;
					view_.arousalButton.questButton.onPressOn -= OnPressQuest;
		}
		#endregion
		
		private void OnPressStart(int buttonNo)
		{
			requestGearAwake();
		}
		
		private void OnPressChange(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Back };
		}
		
		private void OnPressQuest(int buttonNo)
		{
			openQuestDifficultyWindow();
		}
		
		/// <summary>
		/// Botan 有効 or 無効 獲得可能クエスト条件
		/// </summary>
		private SimJsonGachaQuestData getGachaQuest()
		{
			// Returns the first quest whose monsterId equals the gear base data's monsterId, or
			// null when the list isn't loaded or nothing matches.
			SimJsonGachaQuestData _gachaQuest = null;
			if(SimParamManager.jsonGachaQuestList!=null){
				SimJsonGearBaseData gbData = SimBaseDataUtil.GetGearBaseData(originGearData_.id);
				SimJsonGachaQuestData[] gachaQuestData = SimParamManager.jsonGachaQuestList.questData;
				int ixGachaQuest = Array.FindIndex(gachaQuestData, (qd) => (qd.monsterId == gbData.monsterId));//対象の武器を宝玉とするモンスターのクエストを探索
				if(ixGachaQuest != -1){
					_gachaQuest = gachaQuestData[ixGachaQuest];//あった場合
				}
			}
			return _gachaQuest;
		}
		
		/// <summary>
		/// 獲得可能クエストまでのドロップ目指す
		/// </summary>
		private void openQuestDifficultyWindow()
		{
			SimWindowChangeType changeType = SimWindowChangeType.Open;
			SimWindowBase nextWindow = null;
			// With a matching quest, its difficulty window opens; otherwise the gacha quest top
			// window is reached with a Next change.
			if(_gachaQuest != null){
				changeType = SimWindowChangeType.Open;
				nextWindow = new SimQuestDifficultyWindow(_gachaQuest);
			}else{
				changeType = SimWindowChangeType.Next;
				nextWindow = new SimGachaQuestTopWindow();
			}
			inputResult_ = new SimWindowInputResult(){ changeType = changeType, nextWindow = nextWindow };

		}

		/// <summary>
		/// Requests the gear awake.
		/// </summary>
		private void requestGearAwake()
		{
			awakeRequest_ = null;
			// With uniqueId 0 no request is made and cmdRequest_ stays null from phase 0, so input
			// keeps polling.
			if (originGearData_.uniqueId == 0) {
				
			}
			else {
				awakeRequest_ = new SimSeqHttpRequestGearAwake();
				awakeRequest_.target = originGearData_.uniqueId;
				cmdRequest_ = awakeRequest_.request;
			}
		}
		
		private void SoulArousalUpdate()
		{
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData( originGearData_);
			// For each recipe item of the next awake level, subtracts its amount from the first
			// soul whose base id matches.
			foreach( SimJsonRecipeData recipeData in baseData.awake[originGearData_.awakeCount + 1].recipe)
			{
			for (int i = 0; i < SimParamManager.jsonEquipDatas.soul.Length; i++) {
				if(recipeData.itemId == SimBaseDataUtil.GetSoulBaseData(SimParamManager.jsonEquipDatas.soul[i].id).id)
				{
					SimParamManager.jsonEquipDatas.soul[i].num -= recipeData.num;
					break;
				}
			}
			}
		}
		
		private void OriginGearUpdate()
		{
			// Every cached gear with the same uniqueId is marked awake, has its count raised and
			// is written into the deck.
			foreach (SimJsonGearData gearData in SimParamManager.jsonEquipDatas.gear) {
				if (gearData.uniqueId == originGearData_.uniqueId) {
					gearData.awake = true;
					gearData.awakeCount++;
					upDateEquipHunter(gearData);
				}
			}
		}

		/// <summary>
		/// Replaces the first weapon, helmet, armor or gauntlet slot holding this uniqueId with the
		/// updated object; it returns after the first match across all decks.
		/// </summary>
		private void upDateEquipHunter(SimJsonGearData gearData){
			for(int iHunters=0;iHunters < SimParamManager.jsonDeckDatas.Length;iHunters++){
				for(int iParty=0;iParty < SimParamManager.jsonDeckDatas[iHunters].hunterData.Length;iParty++){
					if(SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].weapon.uniqueId == gearData.uniqueId){
						SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].weapon = gearData;
						return;
					}else if(SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].helmet.uniqueId == gearData.uniqueId){
						SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].helmet = gearData;
						return;
					}else if(SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].armor.uniqueId == gearData.uniqueId){
						SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].armor = gearData;
						return;
					}else if(SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].gauntlet.uniqueId == gearData.uniqueId){
						SimParamManager.jsonDeckDatas[iHunters].hunterData[iParty].gauntlet = gearData;
						return;
					}
				}
			}
		}
		
		private void  GoldUpDate()
		{
			// Subtracts the next awake level's gold cost, then pushes the user parameters to the
			// UI.
			SimParamManager.jsonHome.userParam.gold -= SimBaseDataUtil.GetBaseData( originGearData_).awake[originGearData_.awakeCount + 1].gold;
			SimUserParamUtil.ApplyToUI();
		}
	}
}
