/*
 * Runs the competition result screen. After SimCompeResultView is built, it points the reward list
 * at the rank held before the competition and fills the title. cmdInput then plays the rank and
 * ranking animations and counts the earned points into the gauge one point per call, playing a
 * rank-up animation each time the points to the next rank run out. When all points are shown, OK
 * is accepted. If any rank was gained, an item dialog for that rank's first reward opens first,
 * and on returning from it the window goes straight to waiting for OK.
 */
using DRAROTEC;
namespace Simulation
{
public class SimCompeResultWindow : SimWindowBase
{
    /// <summary>
    /// Earned points still to be counted; phase 30 reduces it by the points used up at each
    /// rank-up.
    /// </summary>
    private int getPoint;
    /// <summary>
    /// Points counted since the last rank change, compared against nextPoint and getPoint.
    /// </summary>
    private int currentPoint;
    /// <summary>
    /// Points needed to go from the current rank to the next one.
    /// </summary>
    private int nextPoint;
    /// <summary>
    /// Running total shown on the gauge, starting at the points held before the competition.
    /// </summary>
    private int totalPoint;
    private int currentRank;

    SimCompeResultView view_;
    private SimWindowInputResult	inputResult_;
    private bool isRankup_;
    /// <summary>
    /// Set when returning from the item dialog, either by a Close change in cmdShow or after
    /// opening it in phase 100; cmdInput then skips the animations and only waits for OK.
    /// </summary>
    private bool isRankupBack_;
    /// <summary>
    /// Id of the last sound started, so phases 30 and 100 can stop the gauge sound.
    /// </summary>
    private int seId_;

    public override SimViewBase OnInitialize()
    {
        view_ = new SimCompeResultView();
        isRankup_ = false;
        isRankupBack_ = false;
        return view_;
    }
    
    public override void cmdCreate()
    {
        switch( phase )
        {
            case 0:
                if( view != null )
                {
                    WaitCommand( view, view.cmdCreate );
                }
                ++phase;
                break;
            case 1:
                // Example: 10 hunter ranks and a rank of 3 before the competition give colorIndex
                // 10 - 3 + 1 = 8, used both to scroll the list and to place the arrow at the
                // points held before.
                int colorIndex = SimParamManager.jsonGameBaseData.hunterRank.Length - SimParamManager.jsonCompeResultData.beforeHunterRank + 1;
                view_.rewardList.ScrollAdjust( colorIndex );
                view_.rewardList.CreateArrow( colorIndex, SimParamManager.jsonCompeResultData.beforeHunterPoint );
                view_.compeResult.titleLabel.text = SimBaseDataUtil.GetCompeQuestBaseData( SimParamManager.jsonQuestResultData.questId ).title;
                Done( null );
                break;
        }
    }
    
    public override void cmdShow()
    {
        // args[0] must hold a SimWindowChangeType; this is read before the phase switch, so a
        // Close change marks the return from the item dialog on any call.
        SimWindowChangeType changeType = (SimWindowChangeType)args[ 0 ];
        if ( changeType == SimWindowChangeType.Close )
        {
            isRankupBack_ = true;
        }
        switch( phase )
        {
            case 0:
                phase = 0;
                SelfCommand( base.cmdShow, args );
                Done( null );
                break;
        }
    }
    
    public override void cmdInput()
    {
        switch( phase )
        {
            case 0:
                phase = 0;
                inputResult_ = null;
                addCallback_();
                // クエスト画面から戻った場合
                if ( isRankupBack_ )
                {
                    // Cleared so a later fresh entry plays the animations again; phase 101 only
                    // polls for input.
                    isRankupBack_ = false;
                    phase = 101;
                    break;
                }
                // Example: 100 points before and 130 after give getPoint 30; with
                // beforeHunterPointNext 20 and rank 3, the gauge counts 20 points, ranks up to 4,
                // then counts the remaining 10.
                getPoint = SimParamManager.jsonCompeResultData.afterHunterPoint - SimParamManager.jsonCompeResultData.beforeHunterPoint;
                currentPoint = 0;
                currentRank = SimParamManager.jsonCompeResultData.beforeHunterRank;
                nextPoint = SimParamManager.jsonCompeResultData.beforeHunterPointNext;
                totalPoint = SimParamManager.jsonCompeResultData.beforeHunterPoint + currentPoint;
                view_.compeResult.rankAnimation.gameObject.SetActive( true );
                view_.compeResult.rankAnimation.Play();
                seId_ = SysAudioPlayer.PlaySE( "se_competition_result" );
                phase = 10;
                break;
            case 10:
                phase = 10;
                if( view_.compeResult.rankAnimation.animation.isPlaying )
                {
                    return;
                }
                view_.compeResult.rankingAnimation.gameObject.SetActive( true );
                view_.compeResult.rankingAnimation.Play();
                seId_ = SysAudioPlayer.PlaySE( "se_competition_result" );
                ++phase;
                break;
            case 11:
                phase = 11;
                if( view_.compeResult.rankingAnimation.animation.isPlaying )
                {
                    return;
                }
                seId_ = SysAudioPlayer.PlaySE( "se_gage_up01" );
                phase = 20;
                break;
            case 20:
                phase = 20;
                // One point per call, so how fast the gauge fills depends on how often cmdInput is
                // called.
                currentPoint++;
                totalPoint++;

                int intervalPoint = nextPoint - currentPoint;
                view_.rewardList.AdjustArrow( currentRank + 1, totalPoint );
                view_.compeResult.PointSetup( intervalPoint, totalPoint );
                // The rank-up test comes before the completion test, so if the last earned point
                // also reaches the next rank, the rank-up plays first and phase 20 finishes on its
                // next call.
                if( intervalPoint <= 0 )
                {
                    phase = 30;
                    break;
                }
                // ポイントを全て反映したら入力待ちへ
                if ( currentPoint >= getPoint )
                {
                    SimUIManager.BeginAcceptButtonPress();
                    phase = 100;
                    break;
                }
                break;
            case 30:
                phase = 30;
                // Keeps only the points left after this rank-up; in the example, 30 - 20 leaves
                // 10.
                getPoint = getPoint - currentPoint;
                currentPoint = 0;
                currentRank++;
                // The new interval is the difference of the rankUpPoint values at indexes rank - 1
                // and rank - 2; for rank 4 that is hunterRank[3] minus hunterRank[2], so
                // currentRank must be at least 2 and within the array here.
                nextPoint = SimParamManager.jsonGameBaseData.hunterRank[ currentRank - 1 ].rankUpPoint - SimParamManager.jsonGameBaseData.hunterRank[ currentRank - 2 ].rankUpPoint;
                view_.compeResult.RankSetup( currentRank );
                view_.compeResult.PointSetup( nextPoint, totalPoint );
                view_.compeResult.rankUpAnimation.gameObject.SetActive( true );
                view_.compeResult.rankUpAnimation.Play();
                // The gauge sound is stopped before the rank-up sound starts; phase 31 starts the
                // gauge sound again.
                SysAudioPlayer.StopSEId( seId_ );
                seId_ = SysAudioPlayer.PlaySE( "se_competition_rankup" );
                isRankup_ = true;
                phase = 31;
                break;
            case 31:
                phase = 31;
                // Counting resumes only after the rank-up animation has ended.
                if( view_.compeResult.rankUpAnimation.isPlaying )
                {
                    return;
                }
                seId_ = SysAudioPlayer.PlaySE( "se_gage_up01" );
                phase = 20;
                break;
            case 100:
                SysAudioPlayer.StopSEId( seId_ );
                // アイテムを入手画面に遷移する場合
                if( isRankup_ )
                {
                    // Uses reward[0] of the final rank only, so going from rank 3 to 5 opens a
                    // single dialog, for rank 5; the dialog raycast priority is pushed before it
                    // opens.
                    inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Open, nextWindow = new SimItemGetDialogWindow( SimParamManager.jsonGameBaseData.hunterRank[ currentRank - 1 ].reward[ 0 ] ) };
                    SysUIPanelManager.PushRaycastPriority( SysUILayerId.Dialog );
                    // Marks the return path, so the next cmdInput skips straight to waiting for
                    // OK.
                    isRankupBack_ = true;
                }
                // After a rank-up, inputResult_ is already set, so phase 101 finishes at once and
                // the dialog opens; without one, it waits for OK.
                phase = 101;
                break;

            case 101:                
                if( inputResult_ == null )
                {
                    inputResult_ = SimUIManager.inputResult;
                    if( inputResult_ == null )
                    {	// 入力待ち
                        return;
                    }
                }
                removeCallback_();
                SimUIManager.EndAcceptButtonPress();
                Done( inputResult_ );
                break;
        }
    }
    
    private void addCallback_()
    {
        view_.compeResult.okButton.onPressOn += OnPressOk;
    }
    
    private void removeCallback_()
    {
        view_.compeResult.okButton.onPressOn -= OnPressOk;
    }
    
    /// <summary>
    /// A non-empty dailyRemainingTime on the event result sends the player to
    /// SimCompeEventResultWindow; an empty one returns to the competition top with a black fade and
    /// Home as the call origin.
    /// </summary>
    private void OnPressOk( int buttonNo )
    {
        if ( SimParamManager.jsonCompeResultData.eventResult.dailyRemainingTime != string.Empty )
        {
            inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimCompeEventResultWindow() };
        }
        else
        {
            SimParamManager.callOtherScene.callFrom = SimCallFrom.Home;
            SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
            inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Top, nextWindow = new SimCompeTopWindow(), select = SimMenuButtonSelect.Compe };
        }
    }
}
}
