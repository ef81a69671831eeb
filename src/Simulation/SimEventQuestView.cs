/*
 * Loads the event quest screen's prefabs asynchronously and builds its widgets on one panel: a key
 * counter at the bottom, a centred scroll view with one cell per quest, and two top-right buttons.
 * cmdCreate is called repeatedly and advances through phase. Phase 0 starts every load, phase 1
 * waits for all of them and instantiates, and phase 2 resets the scroll position. Cells keep the
 * order of the quest data they came from, so a cell index is also a questData index. release_ runs
 * from both cmdRelease and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Simulation
{
	public class SimEventQuestView : SimPanelView
	{
		// ===================================================================
		// public types
		// ===================================================================

		private enum ResourceType
		{
			/// <summary>
			/// Each value indexes both ResourceNames and requests_, so the enum order must match
			/// the path array. Num is the resource count, which is six.
			/// </summary>
			ScrollView,		// スクロールビューのリソースID
			SimEventQuestKey,
			HasLock,		// เควสมีล็อคของแคมเปญ เควส
			NoLock,			// เควสไม่มีล็อคของแคมเปญ เควส
			ButtonRegion,	// เควสท้องถิ่น ปุ่ม
			ButtonRanling,	// กิจกรรมจัดอันดับ ปุ่ม
			Num

		}

		public List<SimUIEventQuestCell> cells { get { return cells_; } }
		public SimUIEventQuestKey       key   { get { return key_; }    }
		public SimUIButton buttonRegion { get { return buttonRegion_; } }
		public SimUIButton buttonRanking { get { return buttonRanking_; } }

		// ===================================================================
		// private members
		// ===================================================================

		private SimJsonEventQuestList jsonData_;	// เหตุการณ์
		private GameObject goScrollView_;			// สกจอลวิว
		private SimUIScrollView scrollView_;		// สกอลวิว
		private List< SimUIEventQuestCell > cells_ = new List< SimUIEventQuestCell >();		// รายการเหตุการณ์คำถาม
		private SimUIButton buttonRegion_;			// ปุ่มควาามคืบหน้าของพื้นที่
		private SimUIButton buttonRanking_;			// ปุ่มผลการแข่งขัน
		private DRAROTEC.SysResourceRequest[] requests_;		// ทรัพยากร
		private SimUIEventQuestKey key_;				// กุญแจ

		/// <summary>
		/// Entry i is the prefab path for ResourceType value i, and phase 0 loads the paths in this
		/// order.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimEventQuestKey.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimEventQuestEvent.prefab",		// Quest has lock.
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimEventQuesWeek.prefab",			// Quest no lock.
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimMenuSubEventQuest.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimMenuRankingEvent.prefab",
		};

		// ===================================================================
		// public methods
		// ===================================================================

		public override void cmdCreate()
		{
			switch ( phase ) {

			case 0:
				// args[0] must be a SimJsonEventQuestList, because the cast throws on any other
				// type.
				jsonData_ = (SimJsonEventQuestList)args[0];

				requests_ = new DRAROTEC.SysResourceRequest[ (int)ResourceType.Num ];
				for ( int i = 0; i < (int)ResourceType.Num; i++ ) {
					requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
				}

				phase++;
				break;

			case 1:
				for ( int i = 0; i < (int)ResourceType.Num; i++ ) {
					// Returning without advancing leaves the command at phase 1, so this check
					// repeats on each call until all six loads report done.
					if ( !requests_[i].isDone ) return;
				}

				// キー
				key_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.Bottom, requests_[ (int)ResourceType.SimEventQuestKey ].prefab ).GetComponent< SimUIEventQuestKey >();

				key_.Setup( jsonData_ );

				// สกอลวิว
				goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.ScrollView ].prefab );
				scrollView_ = goScrollView_.GetComponent< SimUIScrollView >();
				scrollView_.SetAnchor( DRAROTEC.SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.EventQuest );

				// ปุ่มตำแหน่ง
				buttonRegion_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[ (int)ResourceType.ButtonRegion ].prefab ).GetComponent< SimUIButton >();
				// The region button's visibility comes from the list data here; the ranking
				// button's visibility is set later by the window's cmdShow.
				buttonRegion_.isDisplay = jsonData_.regionQuest;

				// ปุ่มจัดอันดับ
				buttonRanking_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[ (int)ResourceType.ButtonRanling ].prefab ).GetComponent< SimUIButton >();

				// เซลล์
				foreach ( var data in jsonData_.questData ) {
					GameObject prefab;
					// Worked cases: eventType 11 always gets the locked-style prefab. isLock false
					// with unlockItemId 0 gets the no-lock prefab. isLock false with a non-zero
					// unlockItemId still gets the locked-style prefab.
					if ( data.eventType == 11 ) {
						prefab = requests_[ (int)ResourceType.HasLock ].prefab;
					}
					else if ( !data.isLock && data.unlockItemId == 0 ) {
						prefab = requests_[ (int)ResourceType.NoLock ].prefab;
					}
					else {
						prefab = requests_[ (int)ResourceType.HasLock ].prefab;
					}
				
					SimUICell cell = DRAROTEC.SysUIPanelManager.Instantiate2d(
						panelId, DRAROTEC.SysUIAnchorType.Center, prefab ).GetComponent< SimUICell >();

					// The cell joins the scroll view before Setup fills it with the quest data.
					scrollView_.AddCell( cell );

					var eventQuest = cell.GetComponent< SimUIEventQuestCell >();
					eventQuest.Setup( data );
					// Cells are appended in questData order, which the window relies on when it
					// numbers buttons and looks up questData by button number.
					cells_.Add( eventQuest );
				}

				phase++;
				break;

			case 2:
				// This runs on the call after all cells were added, so the reset covers the full
				// content.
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

		/// <summary>
		/// Each branch nulls its field after destroying it, so a second call (cmdRelease followed
		/// by OnDestroy) skips what was already done. cells_ is only emptied here.
		/// </summary>
		protected void release_()
		{
			// สกอลวิว
			if ( goScrollView_ != null ) {
				GameObject.Destroy( goScrollView_ );
				goScrollView_ = null;
			}

			// เซลล์
			cells_.Clear();

			// ปุ่ม
			if ( buttonRegion_ != null ) {
				GameObject.Destroy( buttonRegion_.gameObject );
				buttonRegion_ = null;
			}
			if ( buttonRanking_ != null ) {
				GameObject.Destroy( buttonRanking_.gameObject );
				buttonRanking_ = null;
			}

			// キー
			if ( key_ != null ) {
				GameObject.Destroy( key_.gameObject );
				key_ = null;
			}

			// ทรัพยากร
			if ( requests_ != null ) {
				for ( int i = 0; i < (int)ResourceType.Num; i++ ) {
					// Phase 0 filled every slot, so each request is unloaded before the array is
					// dropped; a null requests_ means nothing was loaded or it was already
					// released.
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}

	}
}
