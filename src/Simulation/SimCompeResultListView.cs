/*
 * Builds the list of entrants' competition results. Four prefabs load asynchronously; then a
 * hunter list header with the quest title, a scroll view, a small pool of entrant cells and a
 * background are instantiated on the view's panel. The scroll view is told the full result count
 * through WrapCell but gets at most NUM_CELLS cell objects. Later phases anchor the scroll view to
 * the panel and reset its position, one step per call, before Done. Release unloads the assets and
 * destroys what was created, from either cmdRelease or OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
public class SimCompeResultListView : SimPanelView
{
    /// <summary>
    /// Indexes requests_ and ResourceNames; Num is the count, so ResourceNames must list one path
    /// per entry in the same order.
    /// </summary>
    enum ResourceType
    {
        HunterCellList,
        ScrollView,
        Cell,
        Bg,
        Num,
    }
    private string[] ResourceNames =
    {
        "Assets/Sim Assets/Interfaces/Prefabs/Compe/Entrant/SimCompeHunterCellList.prefab",		// SimCompeHunterCellList
        "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",				   	    // SimUIScrollView
        "Assets/Sim Assets/Interfaces/Prefabs/Compe/Entrant/SimEntrantCellCompe.prefab",		    // SimUICompeEntrantCell
        "Assets/Sim Assets/Interfaces/Prefabs/Result/SimBgResult.prefab"
    };
    private SysResourceRequest[] requests_;
    private SimUICompeHunterList hunterList_;
    public SimUICompeHunterList hunterList { get { return hunterList_; } }
    private GameObject goScrollView_;
    private SimUIScrollView scrollView_;
    /// <summary>
    /// Filled in creation order, so cells_[i] is the cell set up with result index i; exposed for
    /// the window.
    /// </summary>
    private List<SimUICellEntrant> cells_ = new List<SimUICellEntrant>();
    public List<SimUICellEntrant> cells { get { return cells_; } }
    private GameObject goBg_;
    private SimUITextureLoader texLoader_;
    
    /// <summary>
    /// Cap on entrant cell objects: with 3 results 3 cells are made, with 12 results only 5.
    /// </summary>
    private int NUM_CELLS = 5;

    public override void cmdCreate()
    {
        switch( phase )
        {
            case 0:
                requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
                for( int i = 0; i < (int)ResourceType.Num; ++ i )
                {
                    requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ], SysResourceLoadType.Async );
                }
                ++phase;
                break;
            case 1:
                // Returns without advancing while any load is pending, so this phase reruns until
                // all four requests are done.
                for( int i = 0; i < (int)ResourceType.Num; ++ i )
                {
                    if( !requests_[ i ].isDone )
                    {
                        return;
                    }
                }
                hunterList_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.HunterCellList ].prefab ).GetComponent<SimUICompeHunterList>();
                int questId = SimParamManager.jsonQuestResultData.questId;
                hunterList_.titleLabel.text = SimBaseDataUtil.GetCompeQuestBaseData( questId ).title;

                goScrollView_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.ScrollView ].prefab );
                scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
                // The full playerResult length is passed here even when fewer cell objects are
                // created below.
                scrollView_.WrapCell( true, SimParamManager.jsonCompeResultData.playerResult.Length);
                for ( int i = 0, length = Math.Min(NUM_CELLS, SimParamManager.jsonCompeResultData.playerResult.Length); i < length; ++i )
                {
                    SimUICellEntrant cell = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.Cell ].prefab ).GetComponent<SimUICellEntrant>();
                    scrollView_.AddCell( cell );
                    cells_.Add( cell );
                    // The whole result array is passed with i as both cell number and list index,
                    // so the first cells show the first results.
                    cells_[ i ].Setup( SimParamManager.jsonCompeResultData.playerResult, i, i );
                }

                goBg_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.Bg ].prefab );
                texLoader_ = goBg_.GetComponent<SimUITextureLoader>();
                texLoader_.filename = string.Format( "Assets/DLC/2DTextures/BackGroundsResult/{0}.psd", SimParamManager.battleParameter.battleData.bgTexture );
                ++phase;
                break;
            case 2:
                // Runs one call after instantiation; ResetPosition follows on the next call, once
                // the anchor is in place.
                scrollView_.SetAnchor( SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.CompePlayer );
                ++phase;
                break;
            case 3:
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
    /// Clears the cell list, destroys the scroll view, hunter list and background, and unloads the
    /// assets; each field is nulled after use, so the second call from OnDestroy after cmdRelease
    /// skips them.
    /// </summary>
    protected void release_()
    {
        cells_.Clear();
        if( goScrollView_ != null )
        {
            Destroy( goScrollView_ );
            goScrollView_ = null;
            scrollView_ = null;
        }
        if( requests_ != null )
        {
            for( int i = 0; i < (int)ResourceType.Num; ++ i )
            {
                requests_[ i ].UnloadAsset();
            }
            requests_ = null;
        }
        if( hunterList_ != null )
        {
            // This passes the component's gameObject, as the other fields do.
            Destroy( hunterList_.gameObject );
            hunterList_ = null;
        }
        if( goBg_ != null )
        {
            Destroy( goBg_ );
            goBg_ = null;
        }
    }
}
}
