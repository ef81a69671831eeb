/*
 * Builds the regional quest list view. It loads four prefabs asynchronously, then places a centred
 * scroll view with one cell per regional quest, in questData order, and a top-right info button on
 * one panel. cmdCreate advances across calls: phase 0 starts loads, phase 1 waits for all of them
 * and instantiates, and phase 2 resets the scroll position. release_ destroys the scroll view and
 * button, empties the cell list and unloads the assets. It runs from both cmdRelease and
 * OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimRegionQuestView : SimPanelView
	{
		// ===================================================================
		// public types
		// ===================================================================
		
		private enum ResourceType
		{
			/// <summary>
			/// Values index ResourceNames and requests_, so both orders must match; Num is the
			/// count of four.
			/// </summary>
			ScrollView,		// สกอลวิว
			HasLock,		// เควสมีล็อคของแคมเปญ เควส
			NoLock,			// เควสไม่มีล็อคของแคมเปญ เควส
			ButtonInfo,		// ปุ่มรายละเอียด
			Num
			
		}
		
		public List<SimUIEventQuestCell> cells { get { return cells_; } }
		public SimUIButton buttonInfo { get { return buttonInfo_; } }
		
		// ===================================================================
		// private members
		// ===================================================================
		
		private SimJsonRegionQuestList jsonData_;
		private GameObject goScrollView_;			// สกจอลวิว
		private SimUIScrollView scrollView_;		// สกอลวิว
		private List<SimUIEventQuestCell> cells_ = new List<SimUIEventQuestCell>();		// รายการเหตุการณ์คำถาม
		private SimUIButton buttonInfo_;			// ปุ่มรายละเอียด
		private DRAROTEC.SysResourceRequest[] requests_;		// ทรัพยากร
		private SimUIEventQuestKey key_;
		
		/// <summary>
		/// Entry i is the prefab path for ResourceType value i.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimEventQuestEvent.prefab",		// Quest has lock.
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimEventQuesWeek.prefab",			// Quest no lock.
			"Assets/Sim Assets/Interfaces/Prefabs/EventQuest/SimMenuSubEventInfo.prefab",
		};
		
		// ===================================================================
		// public methods
		// ===================================================================
		
		public override void cmdCreate()
		{
			switch ( phase )
			{
				
			case 0:
				// args[0] must be a SimJsonRegionQuestList, because the cast throws otherwise.
				jsonData_ = (SimJsonRegionQuestList)args[0];
				
				requests_ = new DRAROTEC.SysResourceRequest[ (int)ResourceType.Num ];
				for ( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
				}
				
				phase++;
				break;
				
			case 1:
				for ( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					// Returning keeps the command at phase 1 until every load is done.
					if ( !requests_[i].isDone ) return;
				}
				
				// สกอลวิว
				goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.ScrollView ].prefab );
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				scrollView_.SetAnchor( DRAROTEC.SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.EventQuest );
				
				// ปุ่มรายละเอียด แสดงเมื่อมี URL.
				buttonInfo_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[ (int)ResourceType.ButtonInfo ].prefab ).GetComponent<SimUIButton>();
				// The info button appears only when the list has a URL, which is the URL the
				// window's info press opens.
				buttonInfo_.isDisplay = !jsonData_.url.IsNullOrEmpty();
				
				// Cell
				foreach ( var data in jsonData_.questData )
				{
					// Example: isLock false with unlockItemId 0 gets the no-lock prefab. isLock
					// true, or any non-zero unlockItemId, gets the locked-style prefab. Unlike the
					// event view, eventType plays no part here.
					GameObject prefab =
						( data.isLock || data.unlockItemId != 0 ) ? requests_[ (int)ResourceType.HasLock ].prefab : requests_[ (int)ResourceType.NoLock ].prefab;
					
					SimUICell cell = DRAROTEC.SysUIPanelManager.Instantiate2d(
						panelId, DRAROTEC.SysUIAnchorType.Center, prefab ).GetComponent<SimUICell>();
					
					scrollView_.AddCell( cell );
					
					var eventQuest = cell.GetComponent<SimUIEventQuestCell>();
					eventQuest.Setup( data );
					// Cells follow questData order, so the window can use a button number as a
					// questData index.
					cells_.Add( eventQuest );
				}
				
				phase++;
				break;
				
			case 2:
				// This runs on the call after the cells were added, so the reset covers all of
				// them.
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
		/// Fields are nulled after destruction, so a second call from OnDestroy after cmdRelease
		/// repeats nothing.
		/// </summary>
		protected void release_()
		{
			// สกอลวิว
			if ( goScrollView_ != null )
			{
				GameObject.Destroy( goScrollView_ );
				goScrollView_ = null;
			}
			
			// เซลล์
			cells_.Clear();
			
			// ボタン
			if ( buttonInfo_ != null )
			{
				GameObject.Destroy( buttonInfo_.gameObject );
				buttonInfo_ = null;
			}
			
			// ทรัพยากร
			if ( requests_ != null )
			{
				for ( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}
		
	}
}
