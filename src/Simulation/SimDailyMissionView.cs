/*
 * Builds a mission-list panel: it loads seven UI prefabs asynchronously, instantiates a tab,
 * time-limit label, progress bar, award button and scroll view, then fills the scroll view with
 * one cell per mission of the chosen type. cmdCreate runs in phases: phase 0 starts the loads,
 * phase 1 waits for every request and then instantiates the parts and issues cmdCreateCell, and
 * phase 2 finishes. cmdCreateCell can be issued again with another type and optional new mission
 * data to rebuild the cells. The time label and progress bar share one spot, so showing one hides
 * the other. release_ tears everything down, called from both cmdRelease and OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation {

public class SimDailyMissionView : SimPanelView {
	/// <summary>
	/// Each value is an index into both ResourceNames and requests_, so their order must match; Num
	/// is the count of entries and has no path of its own.
	/// </summary>
	private enum ResourceType {
		Tab,
		Time,
		Progress,
		Cell,
		ScrollView,
		GearIcon,
		GoogleAward,
		Num,
	}
	
	private SysResourceRequest[] requests_;
	/// <summary>
	/// Paths are listed in ResourceType order; a new entry needs a matching enum value placed
	/// before Num.
	/// </summary>
	private string[] ResourceNames = {
		"Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimTabDailyMission.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimTimeLimit.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimMissionProgress.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellDailyMission.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimMenuSubGoogleAward.prefab",
	};
	
	private SimJsonMission jsonMission_;
	private SimUIDailyMissionTab tab_;
	private SimUITimeLimit time_;
	private SimUIMissionProgress progress_;
	private SimUIButton buttonGoogleAward_;
	private GameObject goScrollView_;
	private List<SimUICellDailyMission> cells_ = new List<SimUICellDailyMission>();
	private SimUIScrollView scrollView_;
	private MissionMode missionMode_;
	private MissionType missionType_;
	private SimUIEmptyMessage emptyMessage_;
	/// <summary>
	/// Set in cmdCreateCell phase 1 from the current type's mission array and read in phase 2.
	/// </summary>
	private int missionNum_;
	
	public SimUIDailyMissionTab tab { get { return tab_; } }
	public List<SimUICellDailyMission> cells { get { return cells_; } }
    /// <summary>
    /// Write-only: assigning a value forwards it to TimeLimit or Message.
    /// </summary>
    public int timeLimit{ set { TimeLimit( value ); } }
    public string timeLabel{ set { Message( value ); } }
	public SimUIButton buttonGoogleAward { get { return buttonGoogleAward_; } }

	/// <summary>
	/// Counts cleared missions in the given data; with 5 missions and 3 cleared, SetNum(3, 5) is
	/// called and isChallenge is true, while with all 5 cleared it is false. Does nothing when
	/// time_ or progress_ was never created.
	/// </summary>
	public void RestMission( SimJsonNormalMissionData normal ) {
		if ( null == time_ || null == progress_ ) {
			return;
		}
		
		progress_.gameObject.SetActive( true );
		time_.gameObject.SetActive( false );

		int missionNum = normal.mission.Length;
		int clearNum = 0;
		for ( int i = 0; i < missionNum; ++i ) {
			if ( normal.mission[ i ].isClear ) {
				++clearNum;
			}
		}
		// The mission number comes from the badge data, not from the normal argument.
		progress_.missionNum = SimParamManager.jsonBadgeData.missionNo;
		progress_.isChallenge = clearNum < missionNum;
		progress_.SetNum( clearNum, missionNum );
	}
	
	public override void cmdCreate() {
		switch ( phase ) {
		case 0:
			// args[0] is the mission data and args[1] the mission type, passed as an int.
			jsonMission_ = (SimJsonMission)args[ 0 ];
			missionType_ = (MissionType)(int)args[ 1 ];
			requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
			for ( int i = 0; i < (int)ResourceType.Num; ++i ) {
				requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ], SysResourceLoadType.Async );
			}
			++phase;
			break;
			
		case 1:
			// Returns while any load is still pending; phase stays 1, so the check repeats on the
			// next call.
			for ( int i = 0; i < (int)ResourceType.Num; ++i ) {
				if ( !requests_[ i ].isDone ) {
					return;
				}
			}
			tab_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Top, requests_[ (int)ResourceType.Tab ].prefab ).GetComponent<SimUIDailyMissionTab>();

			// With no mission data only the tab is built, so time_ and progress_ stay null and
			// RestMission, TimeLimit and Message return early.
			if ( null == jsonMission_ ) {
				Done();
				break;
			}

			time_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Top, requests_[ (int)ResourceType.Time ].prefab ).GetComponent<SimUITimeLimit>();
			progress_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Top, requests_[ (int)ResourceType.Progress ].prefab ).GetComponent<SimUIMissionProgress>();
			buttonGoogleAward_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.TopRight, requests_[ (int)ResourceType.GoogleAward ].prefab ).GetComponent<SimUIButton>();
			goScrollView_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.ScrollView ].prefab );
			scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

			// Passes only the type, so cmdCreateCell keeps the jsonMission_ stored above.
			SelfCommand( cmdCreateCell, missionType_ );
			
			++phase;
			break;
			
		case 2:
			Done();
			break;
		}
	}

	public void cmdCreateCell() {
		switch ( phase ) {
		case 0:
			phase = 0;
			missionType_ = (MissionType)(int)args[ 0 ];
			// An optional second argument replaces the mission data, so the list can be rebuilt
			// from new data.
			if ( 1 < args.Length ) {
				jsonMission_ = (SimJsonMission)args[ 1 ];
			}
			++phase;
			break;
		case 1:
			// A type not listed here leaves missionNum_ at its previous value.
			switch ( missionType_ ) {
			case MissionType.Normal:
				missionNum_ = jsonMission_.normalMission.mission.Length;
				break;
			case MissionType.Daily:
				missionNum_ = jsonMission_.dailyMission.mission.Length;
				break;
			case MissionType.Event:
				missionNum_ = jsonMission_.eventMission.mission.Length;
				break;
			case MissionType.Weekly:
				missionNum_ = jsonMission_.weeklyMission.mission.Length;
				break;
			}
			++phase;
			break;
		case 2:
			// Existing pooled objects and cells are cleared first so a rebuild does not stack
			// cells; WrapCell receives the full mission count.
			SimObjectPool.ReleaseAll();
			scrollView_.ClearCells( true );
			cells_.Clear();
			scrollView_.WrapCell( true, missionNum_ );

			// At most 8 cells are instantiated: with 20 missions, cells hold missions 0 to 7 while
			// the scroll view is told of all 20.
			int createNum = Math.Min( 8, missionNum_ );
			for ( int i = 0; i < createNum; ++i ) {
				var cell = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.Cell ].prefab ).GetComponent<SimUICellDailyMission>();
				
				cell.Setup( jsonMission_, missionType_ );

				SimJsonRewardData reward = null;
				switch ( missionType_ ) {
				case MissionType.Normal:
					cell.SetupNormal( jsonMission_.normalMission.mission[ i ], i );
					reward = jsonMission_.normalMission.mission[ i ].reward;
					break;
				case MissionType.Daily:
					cell.SetupGenelic( jsonMission_.dailyMission.mission[ i ], i, missionType_ );
					reward = jsonMission_.dailyMission.mission[ i ].reward;					
					break;
				case MissionType.Event:
					cell.SetupEvent( jsonMission_.eventMission.mission[ i ], i );
					reward = jsonMission_.eventMission.mission[ i ].reward;
					break;
				case MissionType.Weekly:
					cell.SetupGenelic( jsonMission_.weeklyMission.mission[ i ], i, missionType_ );
					reward = jsonMission_.weeklyMission.mission[ i ].reward;
					break;
				}

				SetRewardIcon( cell, reward );
				
				scrollView_.AddCell( cell );
				cells_.Add( cell );
			}
			
			// The empty-list message is added once when there are no missions and removed again
			// when a later rebuild has missions.
			if ( 0 == missionNum_ ) {
				if ( null == emptyMessage_ ) {
					emptyMessage_ = SimUIEmptyMessage.AddMessage( scrollView_, SimEmptyMessageType.mission_list );
				}
			} else if ( null != emptyMessage_ ) {
				SimUIEmptyMessage.RemoveMessage( scrollView_, emptyMessage_ );
				emptyMessage_ = null;
			}
			
			scrollView_.SetAnchor( SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.WithTab );
			scrollView_.ResetPosition();
			Done();
			break;
		}
	}
	
	public override void cmdRelease() {
		// Fields are set to null as they are destroyed, so a later call from OnDestroy skips them.
		release_();
		Done();
	}
	
	protected override void OnDestroy() {
		release_();
		base.OnDestroy();
	}

	protected void release_()
	{
		// Each cell's data is released before the list is emptied.
		foreach ( var cell in cells_ ) {
			cell.releaseData_();
		}
		cells_.Clear();

		if ( null != tab_ ) {
			Destroy( tab_.gameObject );
			tab_ = null;
		}
		if ( null != time_ ) {
			Destroy( time_.gameObject );
			time_ = null;
		}
		if ( null != progress_ ) {
			Destroy( progress_.gameObject );
			progress_ = null;
		}
		if ( null != goScrollView_ ) {
			Destroy( goScrollView_ );
			goScrollView_ = null;
		}
		if ( null != buttonGoogleAward_ ) {
			Destroy( buttonGoogleAward_.gameObject );
			buttonGoogleAward_ = null;
		}
		// Runs after goScrollView_ is destroyed but still passes scrollView_, which this method
		// never sets to null.
		if ( null != emptyMessage_ ) {
			SimUIEmptyMessage.RemoveMessage( scrollView_, emptyMessage_ );
			emptyMessage_ = null;
		}
	}
	
	private void TimeLimit( int time ) {
		if ( null == time_ || null == progress_ ) {
			return;
		}

		time_.gameObject.SetActive( true );
		progress_.gameObject.SetActive( false );

		// Negative values are clamped to 0. The value is read as seconds: 3725 gives 62 minutes,
		// shown as hours 1 and minutes 2, and leftover seconds are dropped.
		if ( 0 > time ) {
			time = 0;
		}
		int minute = time / 60;
		time_.labelTimeLimit.text = SysTextData.GetText( "mission_time_limit",
		                                                 ( minute / 60 ).ToString(),
		                                                 ( minute % 60 ).ToString() );
	}

    /// <summary>
    /// Puts arbitrary text in the time-limit label and hides the progress bar, with the same null
    /// guard as TimeLimit.
    /// </summary>
    public void Message(string text)
    {
        if (null == time_ || null == progress_)
        {
            return;
        }

        time_.gameObject.SetActive(true);
        progress_.gameObject.SetActive(false);

        time_.labelTimeLimit.text = text;
    }

	private void SetRewardIcon( SimUICellDailyMission cell, SimJsonRewardData reward ) {
		// Only rewards of item type show a count, formatted with thousands separators (12000
		// becomes "12,000"); other types hide the label. The icon is set in both cases.
		if ( SimItemUtil.GetItemType( reward.itemId ) == SimItemType.Item ) {
			cell.labelRewardNum.text = reward.num.ToString( "#,0" );
		} else {
			cell.labelRewardNum.gameObject.SetActive( false );
		}
		cell.SetupIcon( reward.itemId, reward.itemParameter );
	}
}

} // Simulation
