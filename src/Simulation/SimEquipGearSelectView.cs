/*
 * Builds a panel listing the player's gear as icons, with an equip tab across the top, a sort
 * button at top right and an inventory bar at the bottom. cmdCreate is a two-phase step: phase 0
 * starts four async prefab loads, and phase 1 waits for all of them, then builds the widgets and
 * calls Done. PreSort sorts the gear and writes that order back into
 * SimParamManager.jsonEquipDatas.gear, so icon button numbers, EquipDataReset and checkGearNo all
 * index that shared array in sorted order. Each icon is marked with which hunter of the current
 * deck wears it, and gear worn by the hunter passed in is disabled. DimGearIcons and SetLackIcons
 * restyle existing icons; release_ tears everything down and runs from both cmdRelease and
 * OnDestroy.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {


public class SimEquipGearSelectView : SimPanelView {

	#region メンバ
	/// <summary>
	/// Each value indexes both ResourceNames and requests_, and Num is the count, so the order here
	/// must match the path order in ResourceNames.
	/// </summary>
	private enum ResourceType {
		IconGallery,
		EquipTab,
		MenuSubSort,
		Inventory,
		Num
	}
	private string[] ResourceNames = {
		"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipTab5.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab"
	};
	/// <summary>
	/// Sentinel used two ways: as a deckId argument it means "use the current home deck", and
	/// checkEquipHunterNo returns it when the gear is not worn in the searched deck.
	/// </summary>
	private const int DECK_ERROR_ID = 99;
	private SysResourceRequest[] requests_;
	private UnityEngine.GameObject goEquipTab_;
	private UnityEngine.GameObject goMenuSubSort_;
	private UnityEngine.GameObject goInventory_;
	/// <summary>
	/// Gear in sorted order after PreSort; AddGearIcon indexes this list, so it must be filled
	/// before any icon is added.
	/// </summary>
	private List<SimJsonGearData> gearList_ = new List<SimJsonGearData>();
	private SimUISortButton buttonSort_;
	private SimUIIconGallery iconGallery_;
	private SimJsonHunterData hunterData_;
	private SimUIEquipSimTab5 tabGear_;
	/// <summary>
	/// Zero-based index into SimParamManager.jsonDeckDatas.
	/// </summary>
	private int deckId_;
	/// <summary>
	/// Cap on icons created in cmdCreate: with 80 gear only the first 50 sorted entries get icons.
	/// </summary>
	private int NUM_CELLS = 50;
	private SimSortRule sortRule_;

	/// <summary>
	/// Pairs each gear with its original position so equal comparisons can fall back to that
	/// position, making the unstable List.Sort keep input order on ties.
	/// </summary>
	private class SimJsonGearDataSortInfo
	{
		public int Key;
		public SimJsonGearData Value;
	}
	#endregion メンバ

	#region メソッド

	public SimEquipGearSelectView(SimSortRule sortRule, SimJsonHunterData hunter = null, int deckId = DECK_ERROR_ID)
	{
		this.hunterData_ = hunter;

		if (deckId == DECK_ERROR_ID)
		{
			// deckNo is shifted down by one to index jsonDeckDatas, e.g. deckNo 2 gives deckId_ 1.
			this.deckId_ = SimParamManager.jsonHome.userParam.deckNo - 1;
		}
		else
		{
			this.deckId_ = deckId;
		}

		this.sortRule_ = sortRule;
	}

	public SimUISortButton buttonSort {
		get { return buttonSort_; }
	}

	public SimUIIconGallery iconGallery {
		get { return iconGallery_; }
	}

	public SimUIEquipSimTab5 tabGear {
		get { return tabGear_; }
	}



	/// <summary>
	/// Updates the sort button's rule and re-sorts the gallery, keeping only icons that pass the
	/// filter; then refreshes the tab if it exists, which is only between phase 1 of cmdCreate and
	/// release_.
	/// </summary>
	public void Sort( SimSortRule sortRule, SimSortAttribute sortAttributes, int selectedTab, bool isActive=false ) {
		buttonSort.sortRule = sortRule;
		iconGallery.Sort(sortRule, sortAttributes, (SimUICommonIcon icon) => {
			// Since && binds tighter than ||, an icon passes if the weapon tab is selected and its
			// type is at least GEAR_TYPE_W_ALL, or its type equals the selected tab, or the
			// whole-gear category is selected.
			return
				icon.gearIcon.gearBaseData.type >= GameDef.GEAR_TYPE_W_ALL && selectedTab == SimDefine.EQUIP_WEAPON_CATEGORY_WEAPON ||
				selectedTab == icon.gearIcon.gearBaseData.type || selectedTab == SimDefine.EQUIP_WEAPON_CATEGORY_GEAR;
		});

		if (tabGear_ != null) {
			tabGear_.Setup( selectedTab, isActive);
		}
	}

	/// <summary>
	/// 種類別の消灯.
	/// </summary>
	public void DimGearIcons(int type)
	{
		// Cases 0 to 4 only ever set isDim to true (case 3 sets isEnable to false), so icons
		// dimmed by an earlier call stay dimmed; any other type value changes nothing.
		switch(type)
		{
			// なし
			case 0:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					// Equipped or favorite gear is dimmed.
					if(icon.gearIcon.isEquip || icon.gearIcon.gearData.favorite)
					{
						icon.gearIcon.button.isDim = true;
					}
				}
			break;

			// 強化
			case 1:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					SimJsonGearData gearData = icon.gearIcon.gearData;
					SimJsonGearBaseData orbBaseData = SimBaseDataUtil.GetBaseData(icon.gearIcon.gearData);
					// Dims gear only when both hold: level has reached the cap for its current
					// exceedLimit, and exceedLimit has reached exceedLimitMax.
					if(gearData.level >= SimGearLevelUtil.getLimitLevelMax(orbBaseData, gearData.exceedLimit) &&
					   gearData.exceedLimit >= orbBaseData.exceedLimitMax)
					{
						icon.gearIcon.button.isDim = true;
					}
				}
			break;

			// 覚醒
			case 2:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					SimJsonGearData gearData = icon.gearIcon.gearData;
					// Dims gear that is already awakened, has no awake entries, or whose purpose
					// is not GEAR_PURPOSE_NORMAL.
					if(gearData.awake || SimBaseDataUtil.GetBaseData(gearData).awake.Length == 0 || SimBaseDataUtil.GetBaseData(gearData).purpose != GameDef.GEAR_PURPOSE_NORMAL)
					{
						icon.gearIcon.button.isDim = true;
					}
				}
				break;

			// チュートリアル
			case 3:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					SimJsonGearData gearData = icon.gearIcon.gearData;
					// Every gear except the one with the tutorial unique id becomes unpressable,
					// not just dimmed.
					if(gearData.uniqueId != SimParamManager.jsonEquipDatas.tutorialGearUniqueId)
					{
						icon.gearIcon.button.isEnable = false;
					}
				}
				break;

			// 進化
			case 4:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					SimJsonGearData gearData = icon.gearIcon.gearData;
					// Dims gear whose base data lists no evolution entries.
					if(SimBaseDataUtil.GetBaseData(gearData).evolution.Length == 0)
					{
						icon.gearIcon.button.isDim = true;
					}
				}
				break;

			case 5:
				foreach(SimUICommonIcon icon in iconGallery_.icons)
				{
					SimJsonGearData gearData = icon.gearIcon.gearData;
					// Each icon starts dimmed and is undimmed by the first non-null orb with a
					// positive uniqueId whose level is below the length of its base level table,
					// e.g. level 3 with a table of 5.
					icon.gearIcon.button.isDim = true;
					foreach(SimJsonOrbData orbData in gearData.orb)
					{
						if(orbData == null)
						{
							continue;
						}
						if(orbData.uniqueId > 0L && orbData.level < SimBaseDataUtil.GetBaseData(orbData).level.Length)
						{
							icon.gearIcon.button.isDim = false;
							break;
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Flags icons whose next awake step needs more equip souls than held; isLack is reset first so
	/// each call recomputes it.
	/// </summary>
	public void SetLackIcons()
	{
		foreach(SimUICommonIcon icon in iconGallery_.icons)
		{
			SimJsonGearData gearData = icon.gearIcon.gearData;
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(icon.gearIcon.gearData);
			icon.gearIcon.isLack = false;
			// The next step is awake[awakeCount + 1]; with awake length 3, awakeCount 1 checks
			// index 2, and awakeCount 2 skips the check, leaving isLack false.
			if(gearData.awakeCount + 1 < baseData.awake.Length)
			{
				SimJsonGearAwakeBaseData awakeData = baseData.awake[gearData.awakeCount + 1];
				foreach(SimJsonRecipeData recipe in awakeData.recipe)
				{
					// An entry with itemId 0 ends the recipe list; later entries are not checked.
					if(recipe.itemId == 0)
					{
						break;
					}
					if(SimItemUtil.GetEquipSoulNumber(recipe.itemId) < recipe.num)
					{
						icon.gearIcon.isLack = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Called repeatedly; phase comes from the base class and advances only from 0 to 1 here.
	/// </summary>
	public override void cmdCreate() {
		switch (phase) {
		case 0:
			requests_ = new SysResourceRequest[(int)ResourceType.Num];
			for (int i = 0; i < (int)ResourceType.Num; i++) {
				requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
			}
			phase++;
			break;
		case 1:
			for (int i = 0; i < (int)ResourceType.Num; i++) {
				// Returns while any load is pending so the next call re-checks; nothing is built
				// until all four prefabs are ready.
				if (!requests_[i].isDone) {
					return;
				}
			}
			iconGallery_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
			iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.WithTab);
			iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.Select);
			iconGallery_.emptyType = SimEmptyMessageType.gear_list;
			// PreSort must run before the icon loop, since AddGearIcon reads gearList_.
			PreSort(sortRule_);
			int count = System.Math.Min(NUM_CELLS, gearList_.Count);
			for (int i = 0; i < count; i++) {
				AddGearIcon(i);
			}
			goEquipTab_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.EquipTab].prefab);
			tabGear_ = goEquipTab_.GetComponent<SimUIEquipSimTab5>();
			goMenuSubSort_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubSort].prefab);
			buttonSort_ = goMenuSubSort_.GetComponent<SimUISortButton>();
			goInventory_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.Inventory].prefab);
			goInventory_.GetComponent<SimUIIventory>().Setup();
			// Signals completion only after every widget exists, so tabGear_ and buttonSort_ are
			// set from here on.
			Done(null);
			break;
		}
	}

	public override void cmdRelease() {
		release_();
		Done(null);
	}

	/// <summary>
	/// Releasing here as well frees the widgets even without cmdRelease; release_ nulls each field,
	/// so a second call does nothing.
	/// </summary>
	protected override void OnDestroy() {
		release_();
		base.OnDestroy();
	}

	protected void release_() {
		if (iconGallery_ != null) {
			UnityEngine.Object.Destroy(iconGallery_.gameObject);
			iconGallery_ = null;
		}
		if (goEquipTab_ != null) {
			UnityEngine.Object.Destroy(goEquipTab_);
			goEquipTab_ = null;
		}
		if (goMenuSubSort_ != null) {
			UnityEngine.Object.Destroy(goMenuSubSort_);
			goMenuSubSort_ = null;
		}
		if (goInventory_ != null) {
			UnityEngine.Object.Destroy(goInventory_);
			goInventory_ = null;
		}
		if (hunterData_ != null) {
			hunterData_ = null;
		}
		buttonSort_ = null;
		tabGear_ = null;
	}

	/// <summary>
	/// True when the gear's uniqueId matches any of the hunter's four slots.
	/// </summary>
	private bool isEquipGearData(SimJsonHunterData hunterData, SimJsonGearData gearData) {
		if (hunterData.weapon.uniqueId == gearData.uniqueId) {
			return true;
		}
		if (hunterData.helmet.uniqueId == gearData.uniqueId) {
			return true;
		}
		if (hunterData.armor.uniqueId == gearData.uniqueId) {
			return true;
		}
		if (hunterData.gauntlet.uniqueId == gearData.uniqueId) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Searches every deck and returns the first hunter wearing the gear, or null; callers use it
	/// only as a worn-anywhere test.
	/// </summary>
	private SimJsonHunterData checkEquipHunter(SimJsonGearData gearData) {
		foreach (SimJsonDeckData deck in SimParamManager.jsonDeckDatas) {
			foreach (SimJsonHunterData hunter in deck.hunterData) {
				if (hunter.weapon.uniqueId == gearData.uniqueId) {
					return hunter;
				}
				if (hunter.helmet.uniqueId == gearData.uniqueId) {
					return hunter;
				}
				if (hunter.armor.uniqueId == gearData.uniqueId) {
					return hunter;
				}
				if (hunter.gauntlet.uniqueId == gearData.uniqueId) {
					return hunter;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the hunter's position within one deck, e.g. 2 if the third hunter wears it, or
	/// DECK_ERROR_ID if nobody in that deck does.
	/// </summary>
	private int checkEquipHunterNo(SimJsonGearData gearData, int deckId = DECK_ERROR_ID) {
		int deckNo = SimParamManager.jsonHome.userParam.deckNo - 1;
		if (deckId != DECK_ERROR_ID) {
			deckNo = deckId;
		}
		for (int i = 0; i < SimParamManager.jsonDeckDatas[deckNo].hunterData.Length; i++) {
			SimJsonDeckData deck = SimParamManager.jsonDeckDatas[deckNo];
			if (deck.hunterData[i].weapon.uniqueId == gearData.uniqueId ||
			    deck.hunterData[i].helmet.uniqueId == gearData.uniqueId ||
			    deck.hunterData[i].armor.uniqueId == gearData.uniqueId ||
			    deck.hunterData[i].gauntlet.uniqueId == gearData.uniqueId) {
				return i;
			}
		}
		return DECK_ERROR_ID;
	}

	/// <summary>
	/// Positions 0 to 2 get the hunter marker; anything else, including DECK_ERROR_ID for gear worn
	/// only in another deck, just sets isEquip.
	/// </summary>
	private void SetEquipName(SimUICommonIcon icon, int equipNo) {
		if (equipNo < 3) {
			icon.gearIcon.SetupEquipHunter(equipNo);
		} else {
			icon.gearIcon.isEquip = true;
		}
	}

	/// <summary>
	/// Copies the shared gear array, sorts the copy and replaces the shared array with the result,
	/// so global gear indices follow the chosen sort.
	/// </summary>
	private void PreSort(SimSortRule sortRule) {
		List<SimJsonGearData> list = new List<SimJsonGearData>(SimParamManager.jsonEquipDatas.gear);
		gearList_ = sortCommonIcon_(list, getSortRule_(sortRule));
		SimParamManager.jsonEquipDatas.gear = gearList_.ToArray();
	}

	private static List<SimJsonGearData> sortCommonIcon_(List<SimJsonGearData> list, System.Comparison<SimJsonGearData> comparison) {
		// A null list yields an empty list.
		if (list == null) {
			return new List<SimJsonGearData>();
		}
		int count = list.Count;
		List<SimJsonGearDataSortInfo> sortList = new List<SimJsonGearDataSortInfo>(count);
		for (int i = 0; i < count; i++) {
			sortList.Add(new SimJsonGearDataSortInfo() { Key = i, Value = list[i] });
		}
		// Ties under the rule fall back to original position, so a rule returning 0 keeps input
		// order.
		sortList.Sort((SimJsonGearDataSortInfo x, SimJsonGearDataSortInfo y) => {
			int result = comparison(x.Value, y.Value);
			if (result == 0) {
				result = x.Key.CompareTo(y.Key);
			}
			return result;
		});
		List<SimJsonGearData> sorted = new List<SimJsonGearData>();
		for (int i = 0; i < count; i++) {
			sorted.Add(sortList[i].Value);
		}
		return sorted;
	}

	/// <summary>
	/// Each comparison returns a negative value when p comes first: q minus p sorts descending, p
	/// minus q ascending; e.g. Level with p at 10 and q at 20 gives 10, placing q first.
	/// </summary>
	private System.Comparison<SimJsonGearData> getSortRule_(SimSortRule sortRule) {
		switch (sortRule) {
		case SimSortRule.Rarity:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return getGearBaseData(q).rarity != getGearBaseData(p).rarity ? getGearBaseData(q).rarity - getGearBaseData(p).rarity : defaultSortRule_(p, q);
			};
		case SimSortRule.Level:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return q.level != p.level ? q.level - p.level : defaultSortRule_(p, q);
			};
		case SimSortRule.GetOrder:
			return (SimJsonGearData p, SimJsonGearData q) => {
				// Ascending uniqueId with no tie-break besides original position.
				return (int)(p.uniqueId - q.uniqueId);
			};
		case SimSortRule.Event:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return defaultSortRule_(p, q);
			};
		case SimSortRule.AttributeAttack:
			return (SimJsonGearData p, SimJsonGearData q) => {
				// Order: monster property ascending, highest attribute attack descending, rarity
				// descending, then monster listNo ascending.
				return getMonsterBaseData(p).property != getMonsterBaseData(q).property ? getMonsterBaseData(p).property - getMonsterBaseData(q).property :
					getAttributeAttack_(q) != getAttributeAttack_(p) ? getAttributeAttack_(q) - getAttributeAttack_(p) :
					getGearBaseData(q).rarity != getGearBaseData(p).rarity ? getGearBaseData(q).rarity - getGearBaseData(p).rarity :
					getMonsterBaseData(p).listNo - getMonsterBaseData(q).listNo;
			};
		case SimSortRule.AttributeDefence:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return getMonsterBaseData(p).property != getMonsterBaseData(q).property ? getMonsterBaseData(p).property - getMonsterBaseData(q).property :
					getAttributeDefence_(q) != getAttributeDefence_(p) ? getAttributeDefence_(q) - getAttributeDefence_(p) :
					getGearBaseData(q).rarity != getGearBaseData(p).rarity ? getGearBaseData(q).rarity - getGearBaseData(p).rarity :
					getMonsterBaseData(p).listNo - getMonsterBaseData(q).listNo;
			};
		case SimSortRule.Critical:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return q.critical != p.critical ? q.critical - p.critical : defaultSortRule_(p, q);
			};
		case SimSortRule.HP:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return q.hp != p.hp ? q.hp - p.hp : defaultSortRule_(p, q);
			};
		case SimSortRule.Power:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return q.power != p.power ? q.power - p.power : defaultSortRule_(p, q);
			};
		case SimSortRule.GearKind:
			return (SimJsonGearData p, SimJsonGearData q) => {
				// GearKind and GearParts both sort by gear type ascending, then by the default
				// rule.
				return getGearBaseData(q).type != getGearBaseData(p).type ? getGearBaseData(p).type - getGearBaseData(q).type : defaultSortRule_(p, q);
			};
		case SimSortRule.NumPossession:
			return (SimJsonGearData p, SimJsonGearData q) => {
				// Event and NumPossession both use the default rule alone.
				return defaultSortRule_(p, q);
			};
		case SimSortRule.Numerical:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return getMonsterBaseData(q).listNo != getMonsterBaseData(p).listNo ? getMonsterBaseData(p).listNo - getMonsterBaseData(q).listNo : defaultSortRule_(p, q);
			};
		case SimSortRule.GearParts:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return getGearBaseData(q).type != getGearBaseData(p).type ? getGearBaseData(p).type - getGearBaseData(q).type : defaultSortRule_(p, q);
			};
		case SimSortRule.Beast:
			return (SimJsonGearData p, SimJsonGearData q) => {
				return getMonsterBaseData(p).classis != getMonsterBaseData(q).classis ? getMonsterBaseData(p).classis - getMonsterBaseData(q).classis : defaultSortRule_(p, q);
			};
		default:
			return (SimJsonGearData p, SimJsonGearData q) => {
				// Unknown rules treat all gear as equal, so the stable sort leaves the input order
				// unchanged.
				return 0;
			};
		}
	}

	/// <summary>
	/// Default order: monster property ascending, rarity descending, monster listNo ascending, then
	/// gear id ascending.
	/// </summary>
	private int defaultSortRule_(SimJsonGearData p, SimJsonGearData q) {
		SimJsonGearBaseData gearBaseP = SimBaseDataUtil.GetGearBaseData(p.id);
		SimJsonGearBaseData gearBaseQ = SimBaseDataUtil.GetGearBaseData(q.id);
		SimJsonMonsterBaseData monsterBaseP = SimBaseDataUtil.GetMonsterBaseData(gearBaseP.monsterId);
		SimJsonMonsterBaseData monsterBaseQ = SimBaseDataUtil.GetMonsterBaseData(gearBaseQ.monsterId);
		return monsterBaseP.property != monsterBaseQ.property ? monsterBaseP.property - monsterBaseQ.property :
			gearBaseQ.rarity != gearBaseP.rarity ? gearBaseQ.rarity - gearBaseP.rarity :
			monsterBaseP.listNo != monsterBaseQ.listNo ? monsterBaseP.listNo - monsterBaseQ.listNo :
			gearBaseP.id - gearBaseQ.id;
	}

	private int getAttributeAttack_(SimJsonGearData gearData) {
		int attribute, value;
		// Only the highest value is used for sorting; the attribute it belongs to is discarded.
		SimIconUtil.GetHighestAttributeAttack(gearData, out attribute, out value);
		return value;
	}

	private int getAttributeDefence_(SimJsonGearData gearData) {
		int attribute, value;
		SimIconUtil.GetHighestAttributeDefence(gearData, out attribute, out value);
		return value;
	}

	private SimJsonGearBaseData getGearBaseData(SimJsonGearData gearData) {
		return SimBaseDataUtil.GetGearBaseData(gearData.id);
	}

	private SimJsonMonsterBaseData getMonsterBaseData(SimJsonGearData gearData) {
		return SimBaseDataUtil.GetMonsterBaseData(SimBaseDataUtil.GetGearBaseData(gearData.id).monsterId);
	}

	/// <summary>
	/// Clears every icon's equipped flag, refreshes its favorite flag from the shared gear array,
	/// then marks gear worn by any hunter of the given deck with that hunter's position.
	/// </summary>
	public void IconEquipDataReset(int deckId) {
		foreach (SimUICommonIcon icon in iconGallery_.icons) {
			icon.gearIcon.isEquip = false;
			icon.gearIcon.isFavorite = UpdateIconFavorite(icon.gearIcon);
			foreach (SimJsonHunterData hunter in SimParamManager.jsonDeckDatas[deckId].hunterData) {
				if (icon.gearIcon.gearData.uniqueId == hunter.weapon.uniqueId) {
					SetEquipName(icon, checkEquipHunterNo(hunter.weapon, deckId));
				} else if (icon.gearIcon.gearData.uniqueId == hunter.helmet.uniqueId) {
					SetEquipName(icon, checkEquipHunterNo(hunter.helmet, deckId));
				} else if (icon.gearIcon.gearData.uniqueId == hunter.armor.uniqueId) {
					SetEquipName(icon, checkEquipHunterNo(hunter.armor, deckId));
				} else if (icon.gearIcon.gearData.uniqueId == hunter.gauntlet.uniqueId) {
					SetEquipName(icon, checkEquipHunterNo(hunter.gauntlet, deckId));
				}
			}
		}
	}

	/// <summary>
	/// Destroys all icons and rebuilds one per entry of the shared gear array, without the
	/// NUM_CELLS cap; this relies on goInventory_ and iconGallery_ existing, so it is only valid
	/// after cmdCreate finishes.
	/// </summary>
	public void EquipDataReset() {
		foreach (SimUICommonIcon icon in iconGallery_.icons) {
			UnityEngine.Object.Destroy(icon.gameObject);
		}
		iconGallery_.icons.Clear();
		for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++) {
			SimUICommonIcon icon = iconGallery_.AddIcon();
			icon.CreateGearIcon().Setup(SimParamManager.jsonEquipDatas.gear[i], SimParamManager.jsonEquipDatas.gear[i].isNew);
			icon.gearIcon.isOrb = true;
			if (checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null) {
				// Uses deckId_ from the constructor, so the hunter markers reflect that deck.
				SetEquipName(icon, checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i], deckId_));
			}
			if (SimParamManager.jsonEquipDatas.gear[i].favorite) {
				icon.gearIcon.isFavorite = true;
			}
			if (hunterData_ != null) {
				icon.button.isEnable = !isEquipGearData(hunterData_, SimParamManager.jsonEquipDatas.gear[i]);
			}
			// buttonNo equals the gear's index in the shared array.
			icon.button.buttonNo = i;
		}
		goInventory_.GetComponent<SimUIIventory>().Setup();
	}

	/// <summary>
	/// Returns the favorite flag stored for the same uniqueId, or the icon's current flag when no
	/// such gear exists.
	/// </summary>
	public bool UpdateIconFavorite(SimUIGearIcon gearIcon) {
		for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++) {
			if (gearIcon.gearData.uniqueId == SimParamManager.jsonEquipDatas.gear[i].uniqueId) {
				return SimParamManager.jsonEquipDatas.gear[i].favorite;
			}
		}
		return gearIcon.isFavorite;
	}

	/// <summary>
	/// Returns 0 when the uniqueId is absent, which looks the same as a match at index 0.
	/// </summary>
	public int checkGearNo(long uniqueId) {
		for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++) {
			if (SimParamManager.jsonEquipDatas.gear[i].uniqueId == uniqueId) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// num indexes gearList_ and becomes buttonNo; because PreSort wrote the same order into the
	/// shared array, buttonNo also indexes jsonEquipDatas.gear.
	/// </summary>
	public void AddGearIcon(int num) {
		SimUICommonIcon icon = iconGallery_.AddIcon();
		icon.CreateGearIcon().Setup(gearList_[num], gearList_[num].isNew);
		icon.gearIcon.isOrb = true;
		if (gearList_[num].favorite) {
			icon.gearIcon.isFavorite = true;
		}
		if (checkEquipHunter(gearList_[num]) != null) {
			int equipNo = checkEquipHunterNo(gearList_[num], deckId_);
			if (equipNo < 3) {
				icon.gearIcon.SetupEquipHunter(equipNo);
			} else {
				icon.gearIcon.isEquip = true;
			}
		}
		if (hunterData_ != null) {
			icon.button.isEnable = !isEquipGearData(hunterData_, gearList_[num]);
		}
		icon.button.buttonNo = num;
	}

	#endregion メソッド
}

}
