/*
 * Drives the event result screen shown after the competition result. It creates
 * SimCompeEventResultView and fills the title from the quest's base data. In cmdInput it plays the
 * rank, ranking and cross-over animations one after another, each with the result sound, before it
 * accepts button input. The OK button handler and the UI manager's input result both feed
 * inputResult_, which is polled on each call until set and then returned through Done.
 */
using DRAROTEC;
namespace Simulation
{
public class SimCompeEventResultWindow : SimWindowBase
{
    SimCompeEventResultView view_;
    private SimWindowInputResult	inputResult_;

    public override SimViewBase OnInitialize()
    {
        view_ = new SimCompeEventResultView();
        return view_;
    }
    
    public override void cmdCreate()
    {
        switch( phase )
        {
            case 0:
                // Phase 1 reads view_.compeResult, which the view's cmdCreate instantiates, so the
                // view command is queued before the title is written.
                if( view != null )
                {
                    WaitCommand( view, view.cmdCreate );
                }
                ++phase;
                break;
            case 1:
                view_.compeResult.titleLabel.text = SimBaseDataUtil.GetCompeQuestBaseData( SimParamManager.jsonQuestResultData.questId ).title;
                Done( null );
                break;
        }
    }
    
    public override void cmdShow()
    {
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
                // The handler is attached before the animations start, but inputResult_ is only
                // read in phase 100, after every animation has finished.
                addCallback_();
                view_.compeResult.rankAnimation.gameObject.SetActive( true );
                view_.compeResult.rankAnimation.Play();
                SysAudioPlayer.PlaySE( "se_competition_result" );
                phase = 10;
                break;
            case 10:
                phase = 10;
                // Polled on each call; the phase only moves on once this animation has stopped,
                // and the same holds for the next two animations.
                if( view_.compeResult.rankAnimation.animation.isPlaying )
                {
                    return;
                }
                view_.compeResult.rankingAnimation.gameObject.SetActive( true );
                view_.compeResult.rankingAnimation.Play();
                SysAudioPlayer.PlaySE( "se_competition_result" );
                ++phase;
                break;
            case 11:
                phase = 11;
                if( view_.compeResult.rankingAnimation.animation.isPlaying )
                {
                    return;
                }
                view_.compeResult.crossOverAnimation.gameObject.SetActive( true );
                view_.compeResult.crossOverAnimation.Play();
                SysAudioPlayer.PlaySE( "se_competition_result" );
                phase = 20;
                break;
            case 20:
                phase = 20;
                if( view_.compeResult.crossOverAnimation.animation.isPlaying )
                {
                    return;
                }
                // Button presses are only accepted from here on; phase 100 removes the handler and
                // ends acceptance before handing the result on.
                SimUIManager.BeginAcceptButtonPress();
                phase = 100;
                break;
            case 100:
                // A result already set by OnPressOk takes precedence; otherwise the UI manager's
                // input result is used, and null there means keep waiting.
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
    /// Sets the request consumed in phase 100: a Top change to SimCompeTopWindow with the
    /// competition menu button selected, a black fade, and Home as the call origin.
    /// </summary>
    private void OnPressOk( int buttonNo )
    {
        SimParamManager.callOtherScene.callFrom = SimCallFrom.Home;
        SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
        inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Top, nextWindow = new SimCompeTopWindow(), select = SimMenuButtonSelect.Compe };
    }
}
}
