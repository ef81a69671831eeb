/*
 * Builds the medal exchange screen, made of a scroll view, a tab strip at the top and a medal
 * count at the top right, and fills it with the trade entries of the selected tab. cmdCreate loads
 * the prefabs asynchronously and polls until all are loaded. It then places the fixed parts and
 * runs cmdTabChange as a sub-command with the starting tab. cmdTabChange rebuilds the scroll
 * contents for a tab and refills buttons and buttonIcons, which expose the buttons of the current
 * cells to callers. The medal count comes from the home user parameters and is refreshed on show
 * and on each tab change.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimGachaMedalExchangeView : SimPanelView
	{
		enum ResourceType
		{
			ScrollView,
			SimMedalExchangeTab,
			SimGachaSoubiList,
			SimGachaMedalExchange,
			SimGachaSoubiList_new,
			SimGachaMedalExchangeCell,
			SimGachaMenuSubMedalNm,
			SimGachaMedalExchangeScroll,
			Num,
		}
			
		/// <summary>
		/// Indexed by ResourceType, so the order and count of these paths must match the enum
		/// entries before Num.
		/// </summary>
		string[] ResourceNames = 
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaTabMedalExchange.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaSoubiList.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchange.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaSoubiList_new.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchangeCell.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMenuSubMedalNm.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchangeScroll.prefab",
		};
		
		DRAROTEC.SysResourceRequest[] requests_;
		
		SimUIGachaMedalExchange medalExchange_;
		public SimUIGachaMedalExchange medalExchange { get { return medalExchange_; } }
		
		UnityEngine.GameObject goScrollView_;
		
		SimUIScrollView scrollView_;
		
		SimUIMedalNum medalNum_;
		
		SimUIMedalExchangeTab tab_;
		public SimUIMedalExchangeTab tab { get { return tab_; } }
		
		/// <summary>
		/// Zero-based tab index; the trade lineup shown for it has a lineupId one higher.
		/// </summary>
		int selectedTab_;
		public int selectedTab { get { return selectedTab_; } }
		
		public SimGachaMedalExchangeView(int defaultTab = 0)
			: base()
		{
			selectedTab_ = defaultTab;
		}
		
		List<SimUIButton> buttons_ = new List<SimUIButton>();
		public List<SimUIButton> buttons { get { return buttons_; } }
		List<SimUIButton> buttonIcons_ = new List<SimUIButton>();
		public List<SimUIButton> buttonIcons { get { return buttonIcons_; } }

		/// <summary>
		/// Writes the current coin value into both the banner component and the top-right count, so
		/// both must already exist; medalExchange_ is only set once cmdTabChange has run.
		/// </summary>
		public void UpdateBanner()
		{
			medalExchange_.medal = SimParamManager.jsonHome.userParam.coin;
			medalNum_.num = SimParamManager.jsonHome.userParam.coin;
		}

		public override void cmdCreate()
		{
			switch(phase) {
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				++phase;
				break;

			case 1:
				// Returns without advancing phase until every request is done, so this step
				// repeats on later calls.
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					if(requests_[i].isDone == false) {
						return;
					}
				}

				goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				scrollView_.cellPadding = 20.0f;
				
				tab_ = DRAROTEC.SysUIPanelManager.Instantiate2d (panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.SimMedalExchangeTab].prefab).GetComponent<SimUIMedalExchangeTab>();
				// The WithTabS anchor is used because the tab strip placed just above occupies the
				// top of the panel.
				scrollView_.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.WithTabS);
				
				medalNum_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimGachaMenuSubMedalNm].prefab).GetComponent<SimUIMedalNum>();
				medalNum_.num = SimParamManager.jsonHome.userParam.coin;

				++phase;
				break;

			case 2:
				// Runs the tab change as a sub-command, which receives selectedTab_ as args[0].
				SelfCommand(cmdTabChange, selectedTab_);
				
				++phase;
				break;

			case 3:
				Done();
				break;
			}
		}
		
		public override void cmdShow()
		{
			// Refreshes the medal counts before the base show runs, so the values shown are
			// current.
			UpdateBanner();
			SelfCommand(base.cmdShow, args);
			Done();
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}
		
		protected override void OnDestroy()
		{
			release_();
			
			base.OnDestroy();
		}
		
		/// <summary>
		/// Destroys the scroll view, tab strip and medal count and unloads the assets; fields are
		/// nulled so a repeated call from cmdRelease and OnDestroy skips the parts already
		/// released.
		/// </summary>
		protected void release_()
		{
			if(goScrollView_ != null) {
				UnityEngine.Object.Destroy(goScrollView_);
				goScrollView_ = null;
			}
			if(tab_ != null) {
				UnityEngine.Object.Destroy(tab_.gameObject);
				tab_ = null;
			}
			if(medalNum_ != null) {
				UnityEngine.Object.Destroy(medalNum_.gameObject);
				medalNum_ = null;
			}
			if(requests_ != null) {
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}

		public void cmdTabChange()
		{
			switch(phase) {
			case 0:
				// Removes the previous tab's cells before the new ones are added.
				scrollView_.ClearCells(true);
				
				selectedTab_ = (int)args[0];
				
				// Tab button enable flip
				for(int i = 0; i < tab_.buttons.Length; i++) {
					// Only the selected tab's button is disabled; with three tabs and selectedTab_
					// 1, the buttons read enabled, disabled, enabled.
					tab_.buttons[i].isEnable = (i == selectedTab_) ? false : true;
				}
				
				// The banner scroll cell is added first, so it stays above all trade cells.
				SimUICell cell = requests_[(int)ResourceType.SimGachaMedalExchangeScroll].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
				scrollView_.AddCell(cell);
				medalExchange_ = cell.GetComponent<SimUIGachaMedalExchange>();
				medalExchange_.SetupBannerNoneButton(SimParamManager.jsonGachaLineup);
				medalExchange_.scrollBanner.Setup(SimParamManager.jsonGachaLineup.banners, 3);
				medalExchange_.SetupLayer(0, scrollView_.widget);
				medalExchange_.nextSceneButton.gameObject.SetActive(false);
				
				medalNum_.num = SimParamManager.jsonHome.userParam.coin;
				
				// Tab 0 looks up lineupId 1, tab 1 looks up lineupId 2, and so on.
				var jsonTradeLineupData = SimParamManager.jsonGachaLineup.tradeLineup.Find(p => p.lineupId == selectedTab_ + 1);
				
				// Both lists are rebuilt for each tab, which drops the references to the previous
				// tab's cells.
				buttons_.Clear();
				buttonIcons_.Clear();
				
				int bannerCnt = 0;
				foreach(var tradeData in jsonTradeLineupData.trade)
				{
					
					// A cell value of 1 selects the list layout, which adds its list-set button
					// plus one button and one icon button per inner cell. Any other value uses the
					// single exchange cell, which adds one button and one icon button.
					if(tradeData.cell == 1)
					{
						cell = requests_[(int)ResourceType.SimGachaSoubiList_new].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
						scrollView_.AddCell(cell);
						var lineup = cell.GetComponent<SimUIGachaSoubiList>();
						lineup.SetupTradeData(tradeData,0, tradeData.tradeLimit);
						buttons_.Add(lineup.medalExchangeListSet.button);
						foreach (var obj in lineup.medalExchangeListSet.cells)
						{
							buttons_.Add(obj.button);
							buttonIcons_.Add(obj.buttonIcon);
						}
					}
					else
					{
						cell = requests_[(int)ResourceType.SimGachaMedalExchangeCell].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
						scrollView_.AddCell(cell);
						var lineup = cell.GetComponent<SimUIMedalExchangeCell>();
						lineup.Setup(tradeData);
						buttons_.Add(lineup.button);
						buttonIcons_.Add(lineup.buttonIcon);
						
					}
					if (SimParamManager.jsonGachaLineup.tradeBanner.Length - 1 > bannerCnt) bannerCnt++;
					// After each trade entry is added, icon buttons whose buttonNo is 0 are
					// dropped from the list.
					buttonIcons_.RemoveAll(p => p.buttonNo == 0);
				}
				
				++phase;
				break;

			case 1:
				// Resets the scroll position one step after the new cells were added.
				scrollView_.ResetPosition();
				
				Done();
				break;
			}
		}
	}
}
