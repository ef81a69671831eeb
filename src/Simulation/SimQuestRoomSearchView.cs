/*
 * Builds the room-search panel: loads the scroll view, cell and reload-button prefabs
 * asynchronously, then shows a scrollable list of rooms. cmdCreate must finish before
 * cmdCreateCell, which takes the room array as args[0], clears old cells and builds at most
 * NUM_CELLS cells that the scroll view wraps across all rooms. release_ destroys what was
 * instantiated and unloads the assets; it runs from both cmdRelease and OnDestroy, and its null
 * checks make a second call do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestRoomSearchView : SimPanelView
	{
		/// <summary>
		/// Each value's position must match its path in ResourceNames; Num is the count used to
		/// size requests_.
		/// </summary>
		private enum ResourceType
		{
			ScrollView,
			Cell,
			ButtonReload,


			Num
		}

		/// <summary>
		/// Number of cell objects created; the scroll view reuses them for rooms beyond this count.
		/// </summary>
		private const int NUM_CELLS = 5;

		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellFriend_Launch.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimMenuSubReload.prefab",
		};

		private SysResourceRequest[]						requests_;
		private GameObject									goScrollView_;
		private SimUIScrollView								scrollView_;
		private List<SimUICellFriend>						cellFriends_ = new List<SimUICellFriend>();
		private SimJsonQuestRoomData[]						rooms_;
		private SimUIButton									buttonReload_;
		private SimUIEmptyMessage							emptyMessage_;

		public List<SimUICellFriend> cellFriends {
			get { return cellFriends_; }
		}

		public SimUIButton buttonReload { get { return buttonReload_; } }

		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					// Nothing is instantiated until every request has finished loading.
					if (requests_[i].isDone == false) {
						return;
					}
				}
		
				//ボタン
				buttonReload_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.ButtonReload].prefab).GetComponent<SimUIButton>();
		
				//一覧
				goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
			
				Done();
				break;
			}
		}

		public void cmdCreateCell()
		{
			switch (phase) {
			case 0:
				scrollView_.ClearCells(true);
				cellFriends_.Clear();
				rooms_ = (SimJsonQuestRoomData[])args[0];
				// The scroll view is given the full room count, so 12 rooms scroll across only 5
				// cell objects.
				scrollView_.WrapCell(true, rooms_.Length);
				for (int i = 0, end = Math.Min(NUM_CELLS, rooms_.Length); i < end; ++i) {
					SimUICellFriend cell = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellFriend>();
					scrollView_.AddCell(cell);
					cellFriends_.Add(cell);
					// Each cell receives the whole room array and its index i for both position
					// arguments.
					cell.SetupRoom(rooms_, i, i);
				}
				++phase;
				break;
			case 1:
				// Runs in a later phase, after all cells have been added.
				scrollView_.ResetPosition();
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
			base.OnDestroy();
		}

		protected void release_()
		{
			cellFriends_.Clear();

			if (emptyMessage_ != null) {
				// The empty message is removed before the scroll view is destroyed because removal
				// needs scrollView_.
				SimUIEmptyMessage.RemoveMessage(scrollView_, emptyMessage_);
				emptyMessage_ = null;
			}

			if (goScrollView_ != null) {
				UnityEngine.Object.Destroy(goScrollView_);
				goScrollView_ = null;
				scrollView_ = null;
			}

			if (buttonReload_ != null) {
				UnityEngine.Object.Destroy(buttonReload_.gameObject);
				buttonReload_ = null;
			}

			if (requests_ != null) {
				for (int i = 0, end = (int)ResourceType.Num; i < end; ++i) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
