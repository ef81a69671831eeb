/*
 * Builds and holds the gear-strengthening material selection panel that
 * SimStrengthMaterialSelectWindow drives. cmdCreate is a two-phase step: phase 0 starts
 * asynchronous loads of five prefabs, and phase 1 returns early until every load is done. Then it
 * instantiates the icon gallery, tab, sort menu, inventory and strength-material parts under the
 * panel. It adds one icon per entry of SimParamManager.jsonEquipDatas.gear, in gear order, and
 * sets each icon's buttonNo to its gear index. Sort filters the gallery by tab, and NoneSelectDim
 * dims or restores icons as material slots fill or empty. release_ destroys what cmdCreate built
 * and runs from both cmdRelease and OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	/// <summary>
	/// 強化素材選択ビュー
	/// </summary>
	public class SimStrengthMaterialSelectView : SimPanelView
	{
		/// <summary>
		/// Indexes requests_ and ResourceNames; Num is the entry count and sizes both arrays, so
		/// the member order must match ResourceNames.
		/// </summary>
		private enum ResourceType
		{
			IconGallery,
			EquipTab,
			MenuSubSort,
			Inventory,
			StrengthMaterial,
			Num,
		}
		
		/// <summary>
		/// Prefab paths in ResourceType order; entry i is loaded into requests_[i].
		/// </summary>
		readonly string[] ResourceNames = new string[(int)ResourceType.Num]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipTab5.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipStrengthenMaterial.prefab"
		};
		
		private UnityEngine.GameObject	goEquipTab_ = null;			// タブ表示Gameobject
		private UnityEngine.GameObject	goMenuSubSort_ = null;		// ソートメニュー
		private UnityEngine.GameObject	goInventory_ = null;		// インベントリ情報
		// ボタン取り出し
		private SimUISortButton			buttonSort_ = null;
		private SimUIIconGallery		iconGallery_ = null;		// アイコン部分
		private SimUIEquipSimTab5		tabGear_ = null;			// タブ部分
		private SimUIEquipStrengthMaterial	strengthMaterial_ = null;// アイテム強化部分
		/// <summary>
		/// One load request per ResourceType, created in cmdCreate phase 0 and polled in phase 1.
		/// </summary>
		private SysResourceRequest[] requests_;
		
		
		// アクセッサ
		/// <summary>
		/// ソートボタンのクラスを取得する
		/// </summary>
		public SimUISortButton buttonSort
		{
			get { return buttonSort_; }
		}
		
		/// <summary>
		/// アイコンギャラリーのクラスを取得する
		/// </summary>
		public SimUIIconGallery iconGallery
		{
			get { return iconGallery_; }
		}
		
		/// <summary>
		/// タブ部分のクラスを取得する
		/// </summary>
		public SimUIEquipSimTab5 tabGear
		{
			get { return tabGear_; }
		}
		
		/// <summary>
		/// 強化部分のクラスを取得する
		/// </summary>
		public SimUIEquipStrengthMaterial strengthMaterial
		{
			get { return strengthMaterial_; }
		}
		
		
		/// <summary>
		/// ソートを行い表示を更新する
		/// </summary>
		/// <param name='sortRule'>
		/// 並び順
		/// </param>
		/// <param name='sortAttributes'>
		/// 属性
		/// </param>
		/// <param name='selectedTab'>
		/// 選択タブ
		/// </param>
		/// <param name='isActive'>
		/// アクティブ状態
		/// </param>
		public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes, int selectedTab, bool isActive = false)
		{
			// sortRule変更
			buttonSort.sortRule = sortRule;

			// ソート
			iconGallery.Sort(sortRule, sortAttributes,
				icon =>
				{
					// An icon passes the filter if the tab is 0, or its gear type equals the tab,
					// or the tab is GEAR_TYPE_W_ALL and its type is at or above that value. For
					// example, with selectedTab equal to GEAR_TYPE_W_ALL, every gear type from
					// GEAR_TYPE_W_ALL upward is shown.
					if(((icon.gearIcon.gearBaseData.type >= GameDef.GEAR_TYPE_W_ALL) && (GameDef.GEAR_TYPE_W_ALL == selectedTab))
					   || (selectedTab == icon.gearIcon.gearBaseData.type) || (0 == selectedTab))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			);
			// タブ切り替え
			if(tabGear_ != null)
			{
				// tabGear_ stays null until cmdCreate phase 1 has finished, so the tab update is
				// skipped when Sort runs before the view exists.
				tabGear_.Setup(selectedTab, isActive);
			}
		}
		
		
		/// <summary>
		/// 非選択状態のdim化(変更がない場合はdim状態のままにしておく
		/// </summary>
		/// <param name='isDim'>
		/// If set to <c>true</c> is dim.
		/// </param>
		public void NoneSelectDim(bool isDim)
		{
			// Dimming affects only icons that are not dimmed yet and whose selection is 0 or less,
			// which means they are not chosen as material. Chosen icons stay undimmed so they can
			// still be clicked to deselect them.
			if(isDim == true)
			{
				foreach(SimUICommonIcon enumIcon in iconGallery_.icons)
				{
					if((enumIcon.button.isDim == false)&&(enumIcon.gearIcon.selection <= 0))
					{
						enumIcon.button.isDim = true;
					}
				}
			}
			else
			{
				// Undimming walks gear indices and treats icons[i] as gear[i], as cmdCreate laid
				// them out. It clears every dim, then dims again the icons that must stay locked:
				// gear a hunter has equipped, the base gear being strengthened, and favorites.
				for(int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++)
				{
					iconGallery_.icons[i].button.isDim = false;
					// ハンター情報参照(装備装着アイコンはdim化はせず表示と、ボタンは無効となる)
					if(checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null)
					{
						SetEquipName(iconGallery_.icons[i], checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i]));
						iconGallery_.icons[i].button.isDim = true;
					}

					if(SimParamManager.jsonEquipDatas.gear[i].uniqueId == SimParamManager.strengthParameter.strengthGear.uniqueId)
					{
						iconGallery_.icons[i].button.isDim = true;
						iconGallery_.icons[i].gearIcon.isBase = true;
					}
					// お気に入り
					if(SimParamManager.jsonEquipDatas.gear[i].favorite == true)
					{
						iconGallery_.icons[i].button.isDim = true;
						iconGallery.icons[i].gearIcon.isFavorite = true;
					}
				}
			}
		}
		
		// 生成処理
		public override void cmdCreate()
		{
			// cmdCreate is called repeatedly; phase decides which step runs on each call.
			switch(phase)
			{
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				
				++phase;
				break;
			case 1:
				for(int i = 0; i < (int)ResourceType.Num; ++i)
				{
					// If any load is still pending, phase stays 1 and the next call checks again.
					if(requests_[i].isDone == false)
					{
						return;
					}
				}
				
				iconGallery_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.SelectSell);
				
				// buttonNo = i lets click handlers map an icon back to gear[i].
				for(int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++)
				{
					SimUICommonIcon simIcon = iconGallery_.AddIcon();
					simIcon.CreateGearIcon().Setup(SimParamManager.jsonEquipDatas.gear[i],SimParamManager.jsonEquipDatas.gear[i].isNew);
					simIcon.gearIcon.isOrb = true;
					// ハンター情報参照(装備装着アイコンはdim化はせず表示と、ボタンは無効となる)
					if(checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null)
					{
						SetEquipName(simIcon, checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i]));
						
						simIcon.button.isDim = true;
					}
					if(SimParamManager.jsonEquipDatas.gear[i].uniqueId == SimParamManager.strengthParameter.strengthGear.uniqueId)
					{
						simIcon.gearIcon.isBase = true;
						simIcon.button.isDim = true;
					}
					// お気に入り
					if(SimParamManager.jsonEquipDatas.gear[i].favorite == true)
					{
						simIcon.button.isDim = true;
						simIcon.gearIcon.isFavorite = true;
					}
					simIcon.button.buttonNo = i;
					// Selection holds the 1-based slot of this gear in materialGear, and 0 when it
					// is not a material. For example, gear found at materialGear[2] gets selection
					// 3.
					for(int s = 0; s < SimParamManager.strengthParameter.materialGear.Length; s++)
					{
						if(SimParamManager.jsonEquipDatas.gear[i] == SimParamManager.strengthParameter.materialGear[s])
						{
							simIcon.gearIcon.selection = s + 1;
						}
					}
				}
				
				
				
				goEquipTab_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.EquipTab].prefab);
				tabGear_ = goEquipTab_.GetComponent<SimUIEquipSimTab5>();
				
				goMenuSubSort_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubSort].prefab);
				buttonSort_ = goMenuSubSort_.GetComponent<SimUISortButton>();
				
				goInventory_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.Inventory].prefab);
				goInventory_.GetComponent<SimUIIventory>().Setup();
				// Raises the inventory 150 units above its bottom anchor.
				goInventory_.transform.SetLocalPositionY(150f);
				
				strengthMaterial_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.StrengthMaterial].prefab).GetComponent<SimUIEquipStrengthMaterial>();
				strengthMaterial_.Setup();
				
				// Reports creation complete to the waiting window.
				Done(null);
				break;
			}
		}
		
		/// <summary>
		/// 削除処理
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done(null);
		}
		
		/// <summary>
		/// 後始末
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			
			base.OnDestroy();
		}
		
		
		/// <summary>
		/// 破棄
		/// </summary>
		protected void release_()
		{
			// Each block checks for null and then clears its field. A second call, such as
			// OnDestroy after cmdRelease, therefore destroys nothing again.
			if(iconGallery_ != null)
			{
				iconGallery_.icons.Clear();
				UnityEngine.Object.Destroy(iconGallery_.gameObject);
				iconGallery_ = null;
			}
			if(goEquipTab_ != null)
			{
				UnityEngine.Object.Destroy(goEquipTab_);
				goEquipTab_ = null;
			}
			if(goMenuSubSort_ != null)
			{
				UnityEngine.Object.Destroy(goMenuSubSort_);
				goMenuSubSort_ = null;
			}
			if(goInventory_ != null)
			{
				UnityEngine.Object.Destroy(goInventory_);
				goInventory_ = null;
			}
			if(strengthMaterial_ != null)
			{
				UnityEngine.Object.Destroy(strengthMaterial_.gameObject);
				strengthMaterial_ = null;
			}
			
			// These are components on goMenuSubSort_ and goEquipTab_, which were destroyed above,
			// so only the references are cleared.
			buttonSort_ = null;
			tabGear_ = null;
		}
		
		
		/// <summary>
		/// ハンター装備品装備チェック
		/// 全てのデッキから探し出す
		/// </summary>
		/// <returns>
		/// 装備しているハンターのJsonHunterData SimJsonHunterData型
		/// null (未装備 || 見つからない) 
		/// </returns>
		/// <param name='gearData'>
		/// Gear data.
		/// </param>
		private SimJsonHunterData checkEquipHunter(SimJsonGearData gearData)
		{
			// Searches every deck and every hunter. It returns the first hunter whose weapon,
			// helmet, armor or gauntlet has the gear's uniqueId, or null when there is no match.
			foreach(SimJsonDeckData enumDeck in SimParamManager.jsonDeckDatas)
			{
				foreach(SimJsonHunterData enumHData in enumDeck.hunterData)
				{
					if(enumHData.weapon.uniqueId == gearData.uniqueId)
					{
						return enumHData;
					}
					else if(enumHData.helmet.uniqueId == gearData.uniqueId)
					{
						return enumHData;
					}
					else if(enumHData.armor.uniqueId == gearData.uniqueId)
					{
						return enumHData;
					}
					else if(enumHData.gauntlet.uniqueId == gearData.uniqueId)
					{
						return enumHData;
					}
				}
			}
			return null;
		}
		
		private int checkEquipHunterNo(SimJsonGearData gearData)
		{
			// Looks only in the current deck; userParam.deckNo is 1-based, so 1 is subtracted.
			// Returns the hunter's index in that deck, or 99 when no hunter there holds the gear.
			int deckNo = SimParamManager.jsonHome.userParam.deckNo -1;
			for(int i = 0; i < SimParamManager.jsonDeckDatas[deckNo].hunterData.Length; i++)
			{
				SimJsonDeckData enumDeck = SimParamManager.jsonDeckDatas[deckNo];
				if(enumDeck.hunterData[i].weapon.uniqueId == gearData.uniqueId)
				{
					return i;
				}
				else if(enumDeck.hunterData[i].helmet.uniqueId == gearData.uniqueId)
				{
					return i;
				}
				else if(enumDeck.hunterData[i].armor.uniqueId == gearData.uniqueId)
				{
					return i;
				}
				else if(enumDeck.hunterData[i].gauntlet.uniqueId == gearData.uniqueId)
				{
					return i;
				}
			}
			return 99;
		}
		
		private void SetEquipName(SimUICommonIcon icon, int equipNo)
		{
			// Indices 0 to 2 get a per-hunter equip marker; any other value, including 99 for gear
			// equipped only in another deck, gets the generic isEquip flag.
			if(equipNo < 3)
			{
				icon.gearIcon.SetupEquipHunter(equipNo);
			}else{
				icon.gearIcon.isEquip = true;
			}
		}
		
	}
	
}
