/*
 * Builds the result panel for the event part of a competition as a phased command. The first call
 * starts async loads of the result and background prefabs, and later calls poll until every load
 * is done. Then both are instantiated onto this view's panel, the result is filled from the event
 * result data, and its rank and cross-over animations are hidden so the window can reveal them in
 * turn. The background gets a texture path built from the battle's bgTexture name. Teardown runs
 * from both cmdRelease and OnDestroy through one routine that nulls each field, so a second run
 * does nothing.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
public class SimCompeEventResultView : SimPanelView
{
    /// <summary>
    /// Indexes requests_ and ResourceNames; Num is the count, so ResourceNames must list one path
    /// per entry in the same order.
    /// </summary>
    enum ResourceType
    {
        Result,
        Bg,
        Num,
    }
    private string[] ResourceNames =
    {
        "Assets/Sim Assets/Interfaces/Prefabs/Compe/Result/SimCompetisionEventResult.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Result/SimBgResult.prefab"
    };
    private SysResourceRequest[] requests_;
    private SimUICompeEventResult compeResult_;
    public SimUICompeEventResult compeResult { get { return compeResult_; } }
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
            // Returns without advancing while any load is still pending, so this phase reruns on
            // later calls until all requests report isDone.
            case 1:
                for( int i = 0; i < (int)ResourceType.Num; ++ i )
                {
                    if( !requests_[ i ].isDone )
                    {
                        return;
                    }
                }
                compeResult_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.Result ].prefab ).GetComponent<SimUICompeEventResult>();
                compeResult_.Setup( SimParamManager.jsonCompeResultData.eventResult );
                // Stopped and deactivated here; SimCompeEventResultWindow.cmdInput reactivates and
                // plays them one after another.
                compeResult_.rankAnimation.Stop();
                compeResult_.rankAnimation.gameObject.SetActive( false );
                compeResult_.crossOverAnimation.Stop();
                compeResult_.crossOverAnimation.gameObject.SetActive( false );
                goBg_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.Bg ].prefab );
                texLoader_ = goBg_.GetComponent<SimUITextureLoader>();
                // The path is formed from the battle data's bgTexture, e.g. a name N gives
                // Assets/DLC/2DTextures/BackGroundsResult/N.psd.
                texLoader_.filename = string.Format( "Assets/DLC/2DTextures/BackGroundsResult/{0}.psd", SimParamManager.battleParameter.battleData.bgTexture );
                ++phase;
                break;
            case 2:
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
    /// Unloads every request and destroys the two instantiated objects; each field is null-checked
    /// and then set to null, so calling this again from OnDestroy after cmdRelease does nothing.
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
        if( goBg_ != null )
        {
            Destroy( goBg_ );
            goBg_ = null;
        }
    }
}
}
