/*
 * Builds the scrollable list of helper players that can be picked for a quest, or competition
 * helpers with an extra background when the constructor flag is set. cmdCreate is phased and is
 * called repeatedly: phase 0 starts async loads of the four prefabs, phase 1 waits for them and
 * builds the scroll view, the cells and the reload button, phase 2 anchors the scroll view and
 * phase 3 resets its scroll position. cmdCreateCell rebuilds only the cells from the current
 * helper data and reuses the loaded cell prefab, so it runs only between cmdCreate and release.
 * release_ is shared by cmdRelease and OnDestroy.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestHelperListView : SimPanelView
	{
		/// <summary>
		/// Each member is an index into ResourceNames and requests_, and Num sizes both arrays, so
		/// the enum and the path list must keep the same order.
		/// </summary>
		private enum ResourceType
		{
			ScrollView = 0,
			Cell,
			BG,
			Reload,

			Num
		}

		private SysResourceRequest[]	requests_;

		private UnityEngine.GameObject	goScrollView_;
		private SimUIScrollView			scrollView_;
		private List<SimUICellFriend>	cellFriends_ = new List<SimUICellFriend>();
		/// <summary>
		/// Caps how many cell objects are made: with 12 helpers only 5 cells are built, and with 3
		/// helpers only 3 are built.
		/// </summary>
		private int						NUM_CELLS = 5;
		private bool					isCompe_;
		private UnityEngine.GameObject	bgObject_;
		private SimUIButton				buttonReload_;

		string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellFriend_Launch.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/SimCompeBg.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimMenuSubReload.prefab",
		};
		
		public SimQuestHelperListView(bool isCompe = false)
		{
			isCompe_ = isCompe;
		}

		public List<SimUICellFriend> cellFriends { get { return cellFriends_; } }
		public SimUIButton buttonReload { get { return buttonReload_; } }

		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				// All four prefabs are requested, including the background, even when it is not a
				// competition list.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				phase++;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					// Returning leaves phase at 1, so the next call checks the loads again.
					if (!requests_[i].isDone) {
						return;
					}
				}

				goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				SimJsonPlayerData[] players;
				if(!isCompe_){
					players = SimParamManager.jsonQuestHelper.helper;
				}else{
					players = SimParamManager.jsonCompeHelper.helper;
					bgObject_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.BG].prefab);
				}
				// WrapCell is given the full helper count, while the loop below creates at most
				// NUM_CELLS cells.
				scrollView_.WrapCell(true, players.Length);
				for (int i = 0, loop = Math.Min(NUM_CELLS, players.Length); i < loop; i++) {
					SimUICellFriend cellFriend = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellFriend>();
					scrollView_.AddCell(cellFriend);
					cellFriends_.Add(cellFriend);
					cellFriend.Setup(players, i, i, SimUICellFriend.CellType.Helper);
				}

				buttonReload_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Reload].prefab).GetComponent<SimUIButton>();

				phase++;
				break;

			case 2:
				// Anchoring runs one call after the objects are created in phase 1.
				scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
				phase++;
				break;

			case 3:
				scrollView_.ResetPosition();
				Done(null);
				break;
			}
		}

		public override void cmdRelease()
		{
			release_();

			Done(null);
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy ();
		}

		protected void release_()
		{
			cellFriends_.Clear();

			// The null checks let release_ run once from cmdRelease and again from OnDestroy
			// without destroying or unloading twice.
			if (goScrollView_ != null) {
				UnityEngine.GameObject.Destroy(goScrollView_);
				goScrollView_ = null;
				scrollView_ = null;
			}

			if(requests_ != null){
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}

			if (bgObject_ != null) {
				UnityEngine.GameObject.Destroy(bgObject_);
				bgObject_ = null;
			}

			if (buttonReload_ != null) {
				UnityEngine.GameObject.Destroy(buttonReload_.gameObject);
				buttonReload_ = null;
			}
		}

		public void cmdCreateCell()
		{
			switch (phase) {
			case 0:
				// Existing cells and the list are cleared first so buttonNo values and cell
				// indices match the newly fetched helper array.
				scrollView_.ClearCells(true);
				cellFriends_.Clear();

				SimJsonPlayerData[] players;
				if(!isCompe_){
					players = SimParamManager.jsonQuestHelper.helper;
				}else{
					players = SimParamManager.jsonCompeHelper.helper;
				}

				scrollView_.WrapCell(true, players.Length);
				for (int i = 0, loop = Math.Min(NUM_CELLS, players.Length); i < loop; i++) {
					SimUICellFriend cellFriend = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellFriend>();
					scrollView_.AddCell(cellFriend);
					cellFriends_.Add(cellFriend);
					cellFriend.Setup(players, i, i, SimUICellFriend.CellType.Helper);
				}

				phase++;
				break;

			case 1:
				scrollView_.ResetPosition();
				Done(null);
				break;
			}
		}
	}
}
