/*
 * Window for the entrants' result list. It creates SimCompeResultListView; when shown, it hides
 * the shared resource bar, ticker and menu buttons, queues their destruction and plays a fanfare.
 * Input then starts at once and waits either for the list's OK button, which requests a move to
 * SimCompeResultWindow, or for an input result from the UI manager.
 */
using DRAROTEC;
namespace Simulation
{
public class SimCompeResultListWindow : SimWindowBase
{
    SimCompeResultListView view_;
    private SimWindowInputResult	inputResult_;

    public override SimViewBase OnInitialize()
    {
        view_ = new SimCompeResultListView();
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
                // The three shared UI parts are hidden at once and their destroy commands are
                // queued through WaitCommand, so the list shows without them.
                SimUIManager.resources.isDisplay = false;
                SimUIManager.ticker.isDisplay = false;
                SimUIManager.menuButtons.isDisplay = false;
                WaitCommand( SimUIManager.resources, SimUIManager.resources.cmdDestroy );
                WaitCommand( SimUIManager.ticker, SimUIManager.ticker.cmdDestroy );
                WaitCommand( SimUIManager.menuButtons, SimUIManager.menuButtons.cmdDestroy );
                SysAudioPlayer.PlaySE( "se_contest_fanfare01" );
                ++phase;
                break;
            case 1:
                Done( null );
                break;
            case 2:
                Done( null );
                break;
        }
    }
    
    public override void cmdInput( )
    {
        switch( phase )
        {
            case 0:
                phase = 0;
                inputResult_ = null;
                addCallback_();
                // Acceptance starts immediately, with no animation to wait for first.
                SimUIManager.BeginAcceptButtonPress();
                ++phase;
                break;
            case 1:
                // The OK handler's result wins; otherwise the UI manager's input result is taken,
                // and null means keep waiting on the next call.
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
        view_.hunterList.okButton.onPressOn += OnPressOk;
    }

    private void removeCallback_()
    {
        view_.hunterList.okButton.onPressOn -= OnPressOk;
    }

    /// <summary>
    /// Requests SimCompeResultWindow as a Next change; the button number is not used.
    /// </summary>
    private void OnPressOk( int buttonNo )
    {
        inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimCompeResultWindow() };  
    }
}
}
