/*
 * Builds the gacha quest list screen from the cached gacha quest data. cmdCreate is called
 * repeatedly: it starts asynchronous prefab loads, waits for all of them, then creates an icon
 * gallery with one icon per gacha quest entry and a sort button at the top right. Sort re-sorts
 * the gallery and filters it with selector_, keeping only the icons that match the chosen rule.
 * The gallery and sort-button objects are shared state, and release_ destroys both whether it is
 * reached from cmdRelease or OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimGachaQuestTopView : SimPanelView {
		/// <summary>
		/// Each value is an index into both requests_ and ResourceNames, so the two must stay in
		/// the same order; Num is the count used to size the array and bound the loops.
		/// </summary>
		private enum ResourceType {
			IconGallery,
			GachaQuestTab,
			MenuSubSort,
			Num
		}

		private SysResourceRequest[] requests_ = null;

		private GameObject goIconGallery_ = null;
		private GameObject goMenuSubSort_ = null;

		private SimUISortButton buttonSort_ = null;
		private SimUIIconGallery iconGallery_ = null;

		private string[] ResourceNames = new[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimGachaQuestTab.prefab" ,
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab"		// ソート・並び替え
		};

		public SimUISortButton buttonSort { get { return buttonSort_; } }

		public SimUIIconGallery iconGallery { get { return iconGallery_; } }

		/// <summary>
		/// The gallery is always sorted with SimSortRule.Numerical, and the requested rule takes
		/// effect only through the selector_ predicate passed for each icon; the button just
		/// records the rule.
		/// </summary>
		public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes) {
			buttonSort.sortRule = sortRule;
			iconGallery.Sort (SimSortRule.Numerical, sortAttributes, (icon) => {
				return selector_(icon, sortRule);
			});
		}
		/// <summary>
		/// Returns whether an icon passes the filter. Species rules compare monsterBaseData.classis
		/// to a fixed value (Beast accepts 1, Insect 2, and so on). Numerical and any unlisted rule
		/// accept every icon.
		/// </summary>
		private bool selector_(SimUICommonIcon icon, SimSortRule sortRule) {
			switch (sortRule) {
			case SimSortRule.Numerical:
			default:
				return true;
			case SimSortRule.Beast:
				return icon.gearIcon.monsterBaseData.classis == 1;
			case SimSortRule.Aquatic:
				return icon.gearIcon.monsterBaseData.classis == 3;
			case SimSortRule.Dragon:
				return icon.gearIcon.monsterBaseData.classis == 5;
			case SimSortRule.GodBeast:
				return icon.gearIcon.monsterBaseData.classis == 4;
			case SimSortRule.Insect:
				return icon.gearIcon.monsterBaseData.classis == 2;
			case SimSortRule.NewArrival:
				return icon.gachaQuestData.isNew;								// 新着
			case SimSortRule.NotClear:
				// Accepts the icon as soon as any one of its quests has numClear 0; an icon with
				// an empty quest list is rejected.
				foreach (SimJsonQuestData data in icon.gachaQuestData.questData) {		// 未クリア
					if (data.numClear == 0) {
						return true;
					}
				}
				return false;
			}
		}
		
		public override void cmdCreate() {
			// Phase 0 starts every load; phase 1 returns early on each call until every request
			// reports isDone, and only then builds the UI.
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					requests_[num] = SysResourceLoader.Load(ResourceNames[num], SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					if (!requests_[num].isDone) {
						return;
					}
				}
				
				goIconGallery_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.IconGallery].prefab);
				iconGallery_ = goIconGallery_.GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.Normal);
				iconGallery_.emptyType = SimEmptyMessageType.gear_quest;
				int index = 0;
				int cnt = 0;
				foreach(SimJsonGachaQuestData gachaQuestData in SimParamManager.jsonGachaQuestList.questData)
				{
					// buttonNo is the entry's position in jsonGachaQuestList.questData, and the
					// window uses it as an index back into that same list.
					index = cnt;
					SimUICommonIcon icon = iconGallery_.AddIcon();
					icon.CreateMonsterIcon().Setup(gachaQuestData.monsterId, false, 1, gachaQuestData.isNew, false);
					icon.gachaQuestData = gachaQuestData;
					icon.button.buttonNo = index;
					//　全クリアならトレジャー
					bool isAllComp = true;
					// isAllComp stays true only if no quest has numClear 0, so an entry with no
					// quests counts as fully cleared.
					foreach (SimJsonQuestData questData in gachaQuestData.questData) {
						if (questData.numClear == 0) {
							isAllComp = false;
						}
					}
					// 星３以下
					if (icon.gearIcon.monsterBaseData.rarity <= 2) {
						icon.gearIcon.rewardIcon = isAllComp ? SimUIGearIcon.RewardIcon.RewardGetRainbow : SimUIGearIcon.RewardIcon.RewardRainbow;
					} else {
						icon.gearIcon.rewardIcon = isAllComp ? SimUIGearIcon.RewardIcon.RewardGetSilver : SimUIGearIcon.RewardIcon.RewardSilver;
					}
					cnt++;
				}
				
				goMenuSubSort_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubSort].prefab);
				buttonSort_ = goMenuSubSort_.GetComponent<SimUISortButton>();
				
				// Every title label on the sort button gets the same text key.
				foreach (SysUILabelSetter labelsetter in buttonSort_.labelButtonTitle) {
					labelsetter.labelKey = "sort_button_selection";
				}
				Done();
				break;
			}
		}

		public override void cmdRelease() 
		{
			release_();
			Done();
		}

		protected override void OnDestroy() 
		{
			release_();
			base.OnDestroy ();
		}

		/// <summary>
		/// The null checks let a second call, for example OnDestroy after cmdRelease, do nothing
		/// except clear the references.
		/// </summary>
		protected void release_() 
		{
			if (goIconGallery_ != null) {
				Destroy(goIconGallery_);
				goIconGallery_ = null;
			}
			if(goMenuSubSort_ != null)
			{
				Destroy (goMenuSubSort_);
				goMenuSubSort_ = null;
			}
			
			buttonSort_ = null;
			iconGallery_ = null;
		}
	}
}
