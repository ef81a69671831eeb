/*
 * Builds the competition result panel together with its reward list. The result, hunter rank list
 * and background prefabs load asynchronously. Then the result panel is filled from the competition
 * result data with its rank and rank-up animations hidden, and the reward list is initialised on
 * this panel and anchored to the result's ruler root. The next call adds one cell per hunter rank
 * from the game base data, flags the first, sorts the list and finishes. SimCompeResultWindow then
 * positions the list and drives the animations, and release_ unloads the assets and destroys the
 * three created objects.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
#region SimCompeResultView
public class SimCompeResultView : SimPanelView
{
    /// <summary>
    /// Indexes requests_ and ResourceNames; Num is the count, so ResourceNames must list one path
    /// per entry in the same order.
    /// </summary>
    enum ResourceType
    {
        Result,
        ScrollView,
        Bg,
        Num,
    }
    private string[] ResourceNames =
    {
        "Assets/Sim Assets/Interfaces/Prefabs/Compe/Result/SimCompetisionResult.prefab",		// SimCompeResult
        "Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/SimHunterRankList.prefab",				// SimUIHunterRankList
        "Assets/Sim Assets/Interfaces/Prefabs/Result/SimBgResult.prefab"
    };
    private SysResourceRequest[] requests_;
    private SimUICompeResult compeResult_;
    public SimUICompeResult compeResult { get { return compeResult_; } }
    private SimUICompeRewardList rewardList_;
    public SimUICompeRewardList rewardList { get { return rewardList_; } }
    private GameObject goBg_;
    private SimUITextureLoader texLoader_;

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
                for( int i = 0; i < (int)ResourceType.Num; ++ i )
                {
                    // Returns without advancing while any load is pending, so this phase reruns
                    // until all three requests are done.
                    if( !requests_[ i ].isDone )
                    {
                        return;
                    }
                }
                compeResult_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.Result ].prefab ).GetComponent<SimUICompeResult>();
                compeResult_.Setup( SimParamManager.jsonCompeResultData );
                compeResult_.rankAnimation.Stop();
                // Hidden until SimCompeResultWindow plays them: rankAnimation at the start of
                // input, rankUpAnimation on each rank gained.
                compeResult_.rankAnimation.gameObject.SetActive( false );
                compeResult_.rankUpAnimation.Stop();
                compeResult_.rankUpAnimation.gameObject.SetActive( false );

                rewardList_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.ScrollView ].prefab ).GetComponent<SimUICompeRewardList>();
                // The list is initialised with the panel and its id before SetAnchor attaches its
                // scroll view to the result panel's rulerRoot.
                rewardList_.Initialize( SysUIPanelManager.GetPanel( panelId ), panelId );
                rewardList_.simScrollView.SetAnchor( compeResult_.rulerRoot, SimUIScrollView.AnchorType.CompeResult );
                // 先にスクロールバーを非表示にしておく( SetAnchor の直後に不具合が発生しているので、ここで処置 )
                rewardList_.simScrollView.scrollView.verticalScrollBar.gameObject.SetActive( false );
                
                goBg_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.Bg ].prefab );
                texLoader_ = goBg_.GetComponent<SimUITextureLoader>();
                texLoader_.filename = string.Format( "Assets/DLC/2DTextures/BackGroundsResult/{0}.psd", SimParamManager.battleParameter.battleData.bgTexture );
                ++phase;
                break;
            case 2:
                // Runs on the call after instantiation; for a hunterRank array of 10, 10 cells are
                // added, only index 0 gets true, and Sort runs once all are added.
                for( int i = 0; i < SimParamManager.jsonGameBaseData.hunterRank.Length; ++i )
                {
                    SimUIHunterRankCell cell = rewardList_.AddCell();
                    if ( i == 0 )
                    {
                        cell.Setup( SimParamManager.jsonGameBaseData.hunterRank[ i ], true );
                    }
                    else
                    {
                        cell.Setup( SimParamManager.jsonGameBaseData.hunterRank[ i ], false );
                    }
                }
                rewardList_.Sort();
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
    /// Unloads every request and destroys the result panel, reward list and background; each field
    /// is nulled after use, so a second call from OnDestroy does nothing.
    /// </summary>
    protected void release_()
    {
        if( requests_ != null )
        {
            for( int i = 0; i < (int)ResourceType.Num; ++ i )
            {
                requests_[ i ].UnloadAsset();
            }
            requests_ = null;
        }
        if( compeResult_ != null )
        {
            Destroy( compeResult_.gameObject );
            compeResult_ = null;
        }
        if( rewardList_ != null )
        {
            Destroy( rewardList_.gameObject );
            rewardList_ = null;
        }
        if( goBg_ != null )
        {
            Destroy( goBg_ );
            goBg_ = null;
        }
    }
}
#endregion
}
