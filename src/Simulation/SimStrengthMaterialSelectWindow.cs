/*
 * Runs the gear-strengthening material selection screen. OnInitialize restores the saved sort and
 * creates the view, cmdCreate waits for the view and then sorts, fills labels and dims, and
 * cmdInput polls each call for a result. Chosen materials live in
 * SimParamManager.strengthParameter.materialGear, a packed array filled from index 0 with no gaps,
 * and each icon's selection holds its 1-based slot, or 0 when unselected. Icon clicks add or
 * remove gear through MaterialGearCheck, after which ExpCaluculation recomputes gold, experience
 * and the projected levels on the labels. Button handlers only set inputResult_ or sortDialog_,
 * and cmdInput acts on them at its next poll.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimStrengthMaterialSelectWindow : SimWindowBase
	{
		private SimStrengthMaterialSelectView	view_;
		private SimWindowInputResult			inputResult_;
		private SimSeqSortDialog				sortDialog_;
		private SimSortRule sortRule_ = SimSortRule.Rarity; 			// ソートルール
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;// ソート属性
		/// <summary>
		/// Tab filter passed to the view's Sort; 0 shows all gear.
		/// </summary>
		private int selectedTab_;
		private SimSeqHttpRequestGetEquipData	equipData_;
		
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimStrengthMaterialSelectWindow(int type)
		{
			// The constructor argument becomes the starting tab filter.
			selectedTab_ = type; 
		}
		
		/// <summary>
		/// 初期化
		/// 画面に関わるイベントや内容毎に動的タブのIDを取得し
		/// 適用するセーブデータ上のソート、ボタンの表示状態を取得
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			// Overwrites the default rule and attributes with the saved ones for this screen.
			SimSortMemorize.Load( SimSortOccasion.StrengthMaterialSelect, ref sortRule_, ref sortAttributes_);
			
			// タブ機能取得
			SimSortRule noneCheckSortRule = SimIconUtil.GetNoneSortCheckTab( sortRule_, selectedTab_);
			// 現在設定されたソートルールではタブソートが作用しない
			if(noneCheckSortRule != sortRule_)	// 作用しないならAllソートにしておく
			{
				sortRule_ = noneCheckSortRule;
				sortAttributes_ = SimSortAttribute.All;
			}
			
			menuTitle = SysTextData.GetText("equip_material_select_title");
		
			view_ = new SimStrengthMaterialSelectView();
			
			return view_;
		}
		
		/// <summary>
		/// 生成
		/// 自ビューAssetを取得後のコールバックでソートとソート表示
		/// ソートの状態を適用して再更新
		/// </summary>
		public override void cmdCreate()
		{
			// Phase 0 only advances. Phase 1 starts the view's own cmdCreate and waits on it, and
			// phase 2 runs once the view's parts exist.
			switch(phase)
			{
			case 0:
				++phase;
				break;
			case 1:
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;
			case 2:
				// 描画生成が出来た段階で改めてソート
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				
				// ラベル系
				StrengthMaterialLabel();
				
				// 素材を追加出来ない
				SetDimMaterialMax();
				
				
				Done(null);
				break;
			}
		}
		
		/// <summary>
		/// リクエストを実行
		/// </summary>
		public override void cmdInput()
		{
			switch(phase)
			{
			// Case 0 is also reached by goto from case 101 after the sort dialog closes. It clears
			// leftover state and registers the callbacks again, because case 100 removed them.
			case 0:	// 初期化
				phase = 0;
				
				inputResult_ = null;
				sortDialog_ = null;
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				// panelDepth 設定
				view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				++phase;
				
				break;
			case 1:	// 入力チェック
				// OnPressSortButton sets sortDialog_ during the poll, and the dialog takes
				// priority over any input result.
				if(sortDialog_ != null)
				{
					goto case 100;
				}
				// A handler such as OnPressOK or OnLongPressIcon may already have set
				// inputResult_; otherwise the shared UI result is read. If both are null, phase
				// stays 1 and polling continues on the next call.
				if(inputResult_ == null)
				{
					inputResult_ = SimUIManager.inputResult;
					if(inputResult_ == null)
					{
						break;
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;
			case 100:	// ソートダイアログ結果確認
				// Phase is set explicitly because the goto from case 1 leaves it at 1; the ++
				// below then makes it 101.
				phase = 100;
				
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				
				WaitSequence(sortDialog_);
				++phase;
				break;
			case 101:
				// A window result from the dialog is passed up. Otherwise the handler is
				// unsubscribed, the dialog is dropped, and input restarts at case 0.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if(inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				else
				{
					sortDialog_.onSortChange -= OnSortChange;
					sortDialog_ = null;	// ダイアログシークエンスを破棄
					goto case 0;		// 初期化まで飛ぶ
				}
			}
			
		}
		
		/// <summary>
		/// 表示開始
		/// </summary>
		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(10036);
			
			// Runs the base show step with the first argument before reporting done.
			SelfCommand(base.cmdShow, args[0]);
			Done(null);
		}
		
		
		/// <summary>
		/// コールバック追加
		/// </summary>
		private void addCallback_()
		{
			// Long tap is registered on every enabled, displayed icon, dimmed or not, so details
			// stay reachable. Click is registered only on undimmed icons.
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			foreach(SimUICommonIcon enumCharaIcon in view_.iconGallery.icons)
			{
				if(enumCharaIcon.button.isEnable && enumCharaIcon.button.isDisplay)
				{
					// dimの時は入れない
					if(enumCharaIcon.button.isDim == false)
					{
						enumCharaIcon.button.onClick += OnPressIcon;
					}
					enumCharaIcon.button.onLongTap += OnLongPressIcon;
				}
			}
			foreach(SimUIEquipTabIcon enumCharaIcon in view_.tabGear.tabButton)
			{
				enumCharaIcon.button.onPressOn += OnPressTab;	
			}
			view_.strengthMaterial.ResetButton.onPressOn += OnPressReset;
			view_.strengthMaterial.OkButton.onPressOn += OnPressOK;
		}
		
		/// <summary>
		/// コールバック削除
		/// </summary>
		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			foreach(SimUICommonIcon enumCharaIcon in view_.iconGallery.icons)
			{
				if(enumCharaIcon.button.isEnable && enumCharaIcon.button.isDisplay)
				{
					// Both handlers are removed without checking dim state; removing a delegate
					// that is not subscribed leaves the event unchanged.
					enumCharaIcon.button.onClick -= OnPressIcon;
					enumCharaIcon.button.onLongTap -= OnLongPressIcon;
				}
			}
			foreach(SimUIEquipTabIcon enumCharaIcon in view_.tabGear.tabButton)
			{
				enumCharaIcon.button.onPressOn -= OnPressTab;	
			}
			view_.strengthMaterial.ResetButton.onPressOn -= OnPressReset;
			view_.strengthMaterial.OkButton.onPressOn -= OnPressOK;
		}
		
		/// <summary>
		/// アイコンのオンクリック登録をする
		/// </summary>
		private void ReStartPressIcon()
		{
			// Removes the click handler before re-adding it, so an icon never holds it twice.
			// Undimmed icons then get it back.
			foreach(SimUICommonIcon enumCharaIcon in view_.iconGallery.icons)
			{
					enumCharaIcon.button.onClick -= OnPressIcon;
					if(enumCharaIcon.button.isDim == false)
					{
						enumCharaIcon.button.onClick += OnPressIcon;
					}
			}
		}
		
		/// <summary>
		/// ソートボタン押下
		/// </summary>
		/// <param name='buttonNo'>
		/// Button no.
		/// </param>
		private void OnPressSortButton(int buttonNo)
		{
			// Picks the dialog type from the current tab: the weapon tab, the all tab (0), or any
			// other tab.
			if(selectedTab_ == GameDef.GEAR_TYPE_W_ALL)
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
			}
			else if(selectedTab_ == 0)
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);
			}
			else
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);
			}		
			sortDialog_.onSortChange += OnSortChange;
		}
		
		/// <summary>
		/// ソートダイアログメニュー値変更時
		/// </summary>
		/// <param name='sortRule'>
		/// ソート方式
		/// </param>
		/// <param name='sortAttributes'>
		/// ソート属性
		/// </param>
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Re-sorts and saves only when the rule or the attributes actually changed.
			if(sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				SimSortMemorize.Save( SimSortOccasion.StrengthMaterialSelect, sortRule_, sortAttributes_, 0);
			}
		}
		
		/// <summary>
		/// アイコン押下時
		/// 装備強化　素材ボタン
		/// </summary>
		/// <param name='buttonNo'>
		/// Button no.
		/// </param>
		private void OnPressIcon(int buttonNo)
		{
			// buttonNo is the gear index assigned in the view. MaterialGearCheck returns the new
			// 1-based slot when gear is added, and 0 when it is removed or no slot is free.
			if(view_.iconGallery.icons[buttonNo] != null)
			{
				int materialNo = MaterialGearCheck(SimParamManager.jsonEquipDatas.gear[buttonNo]);
				view_.iconGallery.icons[buttonNo].gearIcon.selection = materialNo;
				
				ExpCaluculation();
				
				// A return equal to the slot count means the last slot was just filled. For
				// example, with 10 slots, adding the tenth returns 10 and the unselected icons are
				// dimmed.
				if(materialNo == SimParamManager.strengthParameter.materialGear.Length)	// 素材が満杯になったとき非選択状態のアイコンをdimにする
				{
					view_.NoneSelectDim(true);
				}
				// 素材に入らなかったアイテムは変化なし
			}
		}
		
		/// <summary>
		/// アイコン長押し　詳細へ
		/// </summary>
		/// <param name='buttonNo'>
		/// Button no.
		/// </param>
		private void OnLongPressIcon(int buttonNo)
		{
			// Ignores button numbers beyond the gear list.
			if(SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
			{
				return;
			}
			
			// Sets a Next result that cmdInput returns on its next poll, switching to the detail
			// window for this gear.
			inputResult_ = new SimWindowInputResult
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo],SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender,0,false,-1),
			};
		}
		
		private void OnPressTab(int buttonNo)
		{
			// Maps tab buttons 0 to 4 to tab filter values; any other index leaves everything
			// unchanged.
			switch(buttonNo)
			{
			case 0:
				selectedTab_ = 0;
			break;
			case 1:
				selectedTab_ = GameDef.GEAR_TYPE_W_ALL;
			break;
			case 2:
				selectedTab_ = GameDef.GEAR_TYPE_G_HEAD;
			break;
			case 3:
				selectedTab_ = GameDef.GEAR_TYPE_G_BODY;
			break;
			case 4:
				selectedTab_ = GameDef.GEAR_TYPE_G_ARM;
			break;
			default:
				return;
			}
			
			// タブ機能取得
			SimSortRule noneCheckSortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			// 現在設定されたソートルールではタブソートが作用しない
			if(noneCheckSortRule != sortRule_)	// 作用しないならAllソートにしておく
			{
				sortRule_ = noneCheckSortRule;
				sortAttributes_ = SimSortAttribute.All;
			}
			view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
			SimSortMemorize.Save( SimSortOccasion.StrengthMaterialSelect, sortRule_, sortAttributes_, 0);
		}
		
		/// <summary>
		/// 装備強化素材選択リセット
		/// </summary>
		/// <param name='buttonNo'>
		/// Button no.
		/// </param>
		private void OnPressReset(int buttonNo)
		{
			foreach(SimUICommonIcon enumIcon in view_.iconGallery.icons)
			{
				// Clears every icon's selection and replaces materialGear with 10 empty slots. It
				// then undims, recalculates, and restores click handlers on icons that are no
				// longer dimmed.
				enumIcon.gearIcon.selection = 0;
			}
			SimParamManager.strengthParameter.materialGear = new SimJsonGearData[10];//0クリア
			view_.NoneSelectDim(false);
			ExpCaluculation();
			
			ReStartPressIcon();	// コールバック復旧
		}
		
		/// <summary>
		/// 戻る
		/// </summary>
		/// <param name='buttonNo'>
		/// Button no.
		/// </param>
		private void OnPressOK(int buttonNo)
		{
			// Returns to the previous window; the chosen materials remain in
			// SimParamManager.strengthParameter.
			inputResult_ = new SimWindowInputResult
			{
				changeType = SimWindowChangeType.Back
			};
		}
		
		/// <summary>
		/// MaterialGearに素材が入っているか確認
		/// </summary>
		/// <returns>
		/// The gear check.
		/// </returns>
		/// <param name='gearData'>
		/// Gear data.
		/// </param>
		private int MaterialGearCheck(SimJsonGearData gearData)
		{
			// Walks the slots in order. Because the array is packed, reaching a null slot means
			// the gear is not yet chosen, so it goes into that slot. Finding the gear first
			// removes it: when the array was full, icons are undimmed and clicks restored, then
			// the slot is cleared and the rest are renumbered and shifted. Example: [A,B,C,null…]
			// with B clicked gives [A,C,null…], and C's icon goes from 3 to 2. The method returns
			// 0 both when gear is removed and when no slot is free.
			for(int i = 0; i < SimParamManager.strengthParameter.materialGear.Length; i++)
			{
				if(SimParamManager.strengthParameter.materialGear[i] == null)
				{
					SimParamManager.strengthParameter.materialGear[i] = gearData;
					return i+1;		// 選択域に値を代入
				}
				if(SimParamManager.strengthParameter.materialGear[i] == gearData)
				{
					// maxで取っていた場所を空けるのでアイコンをdimにならなくする
					int MaterialMaxNo = SimParamManager.strengthParameter.materialGear.Length -1;
					if(SimParamManager.strengthParameter.materialGear[MaterialMaxNo] != null)
					{
						view_.NoneSelectDim(false);
						
						ReStartPressIcon();	// コールバック復旧
					}
					
					SimParamManager.strengthParameter.materialGear[i] = null;		// 素材をnullに
					MaterialGearNumberDown(i+1);	// 対象のナンバーからアイコン選択枠を下げていく
					MaterialGearAdjust(i);	// 素材を一個ずつ下げる(空きがないように)
					
					return 0;
				}
			}
			
			
			return 0;
		}
		
		/// <summary>
		/// 範囲アイコンのナンバーを下げます
		/// </summary>
		private void MaterialGearNumberDown(int startNo)
		{
			// 始まりはページ番号に+1したところ。最大値Max + 1
			for(int i = (startNo + 1); i < 11; i++)
			{
				// 対象が見つけたら抜ける
				for(int j = 0; j < view_.iconGallery.icons.Count; j++)
				{
					if(view_.iconGallery.icons[j].gearIcon.selection == i)
					{
						view_.iconGallery.icons[j].gearIcon.selection -=1;
						break;
					}
				}
				
			}
		}
		
		/// <summary>
		/// 素材を一個ずつ下げて、空きを出来ないように調整
		/// </summary>
		/// <param name='startNo'>
		/// Start no.
		/// </param>
		private void MaterialGearAdjust(int startNo)
		{
			// Shifts each later slot one place left from startNo and empties the last slot,
			// keeping the array packed.
			for(int i = startNo; i < SimParamManager.strengthParameter.materialGear.Length -1;i++)
			{
				SimParamManager.strengthParameter.materialGear[i] = SimParamManager.strengthParameter.materialGear[i+1];
			}
			int MaterialMaxNo = SimParamManager.strengthParameter.materialGear.Length -1;
			SimParamManager.strengthParameter.materialGear[MaterialMaxNo] = null;
		}
		
		/// <summary>
		/// 経験値計算
		/// </summary>
		private void ExpCaluculation()
		{
			// Stops at the first empty slot because the slots are packed. Each material adds (base
			// level + material level) × 100 gold; for example, base level 5 and material level 3
			// add 800.
			int getGold = 0;
			int getExp = 0;
			
			foreach(SimJsonGearData enumGear in SimParamManager.strengthParameter.materialGear)
			{
				if(enumGear == null)
				{
					break;
				}
				
				SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(enumGear);
				
				getGold += (SimParamManager.strengthParameter.strengthGear.level + enumGear.level) * 100;
				getExp += GetGearExp(baseData,enumGear.level);
			}
			
			SimParamManager.strengthParameter.needGold = getGold;
			SimParamManager.strengthParameter.getExp = getExp;
			
			StrengthMaterialLabel();
		}
		
		/// <summary>
		/// 獲得経験値　元になる装備・素材の関係で計算
		/// </summary>
		private int GetGearExp(SimJsonGearBaseData baseData,int level)
		{
			// Adds the same-monster bonus when the material's monsterId matches the base gear's,
			// and the same-parts bonus when its type matches. The result is base exp plus exp ×
			// bonus truncated to int; for example, exp 100 and bonusTotal 0.5 give 150.
			float bonusTotal = 0.0f;
			
			// モンスターID同じ場合
			if(baseData.monsterId == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).monsterId)
			{
				// 装備に対して同じ属性の素材
				bonusTotal += SimParamManager.jsonGameBaseData.levelBaseData.gearSameMonsterBonus;
			}
			// パーツ
			// ヘルム スタートは1で始める　　武器の種類が少ないので 0...武器
			if(baseData.type == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type)
			{
				// 装備に対して同じ属性の素材
				bonusTotal += SimParamManager.jsonGameBaseData.levelBaseData.gearSamePartsBonus;
			}
			
			return (SimGearLevelUtil.getGearExp(baseData, level) + (int)(SimGearLevelUtil.getGearExp(baseData, level) * bonusTotal));
		}
		
		/// <summary>
		/// ラベル表示部文字列の変更
		/// </summary>
		private void StrengthMaterialLabel()
		{
			view_.strengthMaterial.needGoldLabel.text = SimParamManager.strengthParameter.needGold.ToString();
			view_.strengthMaterial.gainedExpLabel.text = SimParamManager.strengthParameter.getExp.ToString();
			
			view_.strengthMaterial.beforeLevel.text = SimParamManager.strengthParameter.strengthGear.level.ToString();
			view_.strengthMaterial.afterLevel.text = GetLimitLevel().ToString();
			
			view_.strengthMaterial.beforeMaxLevel.text = SimGearLevelUtil.getLimitLevelMax(
			SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear),
			SimParamManager.strengthParameter.strengthGear.exceedLimit).ToString();
			
			view_.strengthMaterial.afterMaxLevel.text = SimGearLevelUtil.getLimitLevelMax(
				SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear),
				GetLimitMax()).ToString();
			
			// The first flag is true when the projected level exceeds the current one, the second
			// when the projected limit differs from the current limit.
			view_.strengthMaterial.SetupColor(SimParamManager.strengthParameter.strengthGear.level < GetLimitLevel() ?  true : false,
				SimParamManager.strengthParameter.strengthGear.exceedLimit != GetLimitMax() ? true : false);
		
			// Slot 0 filled means at least one material is chosen, because the array is packed;
			// only then are OK and Reset enabled.
			if(SimParamManager.strengthParameter.materialGear[0] != null)
			{
				view_.strengthMaterial.OkButton.isEnable = true;
				view_.strengthMaterial.ResetButton.isEnable = true;
			}
			else
			{
				view_.strengthMaterial.OkButton.isEnable = false;
				view_.strengthMaterial.ResetButton.isEnable = false;
			}
		}
		/// <summary>
		/// 獲得限界突破max
		/// </summary>
		/// <returns>
		/// The limit max.
		/// </returns>
		private int GetLimitMax()
		{
			// Starts from the current exceedLimit and adds 1 for each material that has the same
			// id, or the same monsterId and type while the gear id is non-zero. The total is
			// capped at exceedLimitMax; for example, limit 1, two matches and a max of 2 give 2.
			int limitMax = SimParamManager.strengthParameter.strengthGear.exceedLimit;
			
			SimJsonGearData gear = SimParamManager.strengthParameter.strengthGear;
			
			foreach(SimJsonGearData enumGear in SimParamManager.strengthParameter.materialGear)
			{
				if(enumGear == null)
				{
					break;
				}
				
				if(SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).id == enumGear.id ||
					(SimBaseDataUtil.GetBaseData(gear).monsterId == SimBaseDataUtil.GetBaseData(enumGear).monsterId &&
					 SimBaseDataUtil.GetBaseData(gear).type == SimBaseDataUtil.GetBaseData(enumGear).type && gear.id != 0)){
					limitMax +=1;
				}
			}
			
			if(limitMax > SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).exceedLimitMax)
			{
				return SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).exceedLimitMax;
			}
			
			return limitMax;
		}
		
		/// <summary>
		/// 強化レベル
		/// </summary>
		/// <returns>
		/// The limit level.
		/// </returns>
		private int GetLimitLevel()
		{
			
			// Works on a freshly created gear with the same id, level, exp and limit, so raising
			// exceedLimit below does not change strengthGear.
			SimJsonGearData gear = SimGearLevelUtil.CreateGearData(SimParamManager.strengthParameter.strengthGear.id,SimParamManager.strengthParameter.strengthGear.level);
			gear.exp = SimParamManager.strengthParameter.strengthGear.exp;
			gear.exceedLimit = SimParamManager.strengthParameter.strengthGear.exceedLimit;
			
			
			int limitCount = 0;
			foreach(SimJsonGearData enumGear in SimParamManager.strengthParameter.materialGear)
			{
				if(enumGear == null)
				{
					break;
				}
				
				if(gear.id == enumGear.id ||
					(SimBaseDataUtil.GetBaseData(gear).monsterId == SimBaseDataUtil.GetBaseData(enumGear).monsterId &&
					 SimBaseDataUtil.GetBaseData(gear).type == SimBaseDataUtil.GetBaseData(enumGear).type && gear.id != 0)){
					limitCount +=1;
				}
			}
			
			// Adds one per matching material, as in GetLimitMax, and caps the sum at
			// exceedLimitMax.
			int limitMax = gear.exceedLimit + limitCount;
			if(limitMax >= SimBaseDataUtil.GetBaseData(gear).exceedLimitMax)
			{
				limitMax = SimBaseDataUtil.GetBaseData(gear).exceedLimitMax;
			}
			
			// 仮想限界突破をあげて表示する
			gear.exceedLimit = limitMax;
			
			
			// Level reachable after adding getExp under the raised limit. The result is the lower
			// of this and the limit's level cap; for example, a cap of 40 and maxLv 45 give 40.
			int maxLv = SimGearLevelUtil.getLevelExp_(gear, SimParamManager.strengthParameter.getExp);
			
			
			// 限界値のほうが低い場合は、限界値　がmaxに
			if(SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gear), limitMax) > maxLv)
			{
				return maxLv;
			}
			
			return SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gear), limitMax);
		}
		
		/// <summary>
		/// 素材選択　押下確認しますアイコン非選択状態にする
		/// </summary>
		private void SetDimMaterialMax()
		{
			// Counts filled slots up to the first empty one. Dimming is triggered only when the
			// count reaches the array length, which means every slot is filled.
			int materialCount = 0;
			foreach(SimJsonGearData enumGear in SimParamManager.strengthParameter.materialGear)
			{
				if(enumGear == null)
				{
					break;
				}
				materialCount += 1;
				
				if(materialCount >= SimParamManager.strengthParameter.materialGear.Length)
				{
					view_.NoneSelectDim(true);
				}
			}
			
		}
		
		
	}

	
}
