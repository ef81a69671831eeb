/*
 * Options window for the recorder settings. OnInitialize creates the view. cmdShow shows it and,
 * when the recorder is unsupported, waits on an explanatory dialog. cmdInput subscribes to setting
 * button presses and the recorder's mic error. It then polls until either a general window input
 * arrives or a button press starts the parallel confirmation sequence. After the confirmation it
 * resubscribes and waits again. Every button press writes the setting, repaints the buttons and
 * saves.
 */
using UnityEngine;

namespace Simulation
{
    public class SimLobiSettingWindow : SimWindowBase
    {
        //  更新フェイズなしver.。
        private SimLobiSettingView view_;
        private SimWindowInputResult inputResult_;
        private DRAROTEC.SysCommandRequest cmdRequest_;

        //--------------------------------------------------------------------
        /**
        *   @fn     SimViewBase OnInitialize()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public override SimViewBase OnInitialize()
        {
            menuTitle = DRAROTEC.SysTextData.GetText( "option_lobisetting" );

            view_ = new SimLobiSettingView();
            return view_;
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void cmdShow()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public override void cmdShow()
        {
            switch ( phase )
            {
                case 0:
                    // Runs the base class show through SelfCommand before the ticker setup and the
                    // support check in phase 1.
                    SelfCommand( base.cmdShow, args );
                    ++phase;
                    break;

                case 1:
                    SimUIManager.ticker.Setup( TickerDef.OPTION_REC );

                    //  ロビーレックがサポートされていない場合、簡易メッセージを表示して終了する。
                    if ( DRAROTEC.SysLobiRec.isSupported ) { Done(); break; }

                    WaitSequence( SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_error_unsupport_title" ), DRAROTEC.SysTextData.GetText( "lobi_error_unsupport" ), DRAROTEC.SysUIPanelId.Dialog ) );
                    ++phase;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void cmdInput()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public override void cmdInput()
        {
            switch ( phase )
            {
                // Subscribes and starts accepting button presses. Phase 1 then polls on each call.
                case 0:
                    phase = 0;
                    inputResult_ = null;
                    cmdRequest_ = null;

                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    ++phase;
                    break;

                case 1:
                    // A UseRecord press before confirmation stores the parallel cmdConfirm request
                    // in cmdRequest_. Input is then detached and the window waits on that request.
                    // Because phase is set to 100 and then incremented, the next step is phase
                    // 101.
                    if ( cmdRequest_ != null )
                    {
                        phase = 100;

                        removeCallback_();
                        SimUIManager.EndAcceptButtonPress();

                        WaitRequest( cmdRequest_ );
                        ++phase;
                        return;
                    }

                    // Otherwise it takes the manager's input result once one is available,
                    // detaches the callbacks and finishes with that result.
                    if ( inputResult_ == null )
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if ( inputResult_ == null ) { return; }
                    }

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    Done( inputResult_ );
                    break;

                // 確認ダイアログ等から戻された場合。
                case 100:
                    phase = 100;

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    WaitRequest( cmdRequest_ );
                    ++phase;
                    break;

                case 101:
                    // cmdConfirm finishes without a window result, so the cast gives null. The
                    // window then clears its state, resubscribes and returns to phase 1 to keep
                    // waiting for input.
                    inputResult_ = cmdRequest_.result as SimWindowInputResult;
                    if ( inputResult_ != null ) { Done( inputResult_ ); break; }

                    phase = 0;
                    inputResult_ = null;
                    cmdRequest_ = null;

                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    ++phase;
                    break;
            }
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void cmdConfirm()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void cmdConfirm()
        {
            // Confirmation run in parallel from onPressButton_. It first shows a notice with
            // Cancel and OK, then the policy web view with Deny and Accept. Only after both
            // positive answers are confirm and useRecord set, the buttons repainted and the
            // settings saved. A First result at either step ends it with nothing changed.
            switch ( phase )
            {
                case 0:
                    {
                        string title = DRAROTEC.SysTextData.GetText( "lobi_attention_title" );
                        string message = DRAROTEC.SysTextData.GetText( "lobi_attention" );
                        SimDialogButtonInfo toCancel = new SimDialogButtonInfo { text = DRAROTEC.SysTextData.GetText( "common_cancel" ), color = SimDialogButtonColor.Red };
                        SimDialogButtonInfo toOk = new SimDialogButtonInfo { text = DRAROTEC.SysTextData.GetText( "common_ok" ), color = SimDialogButtonColor.Green };

                        WaitSequence( new SimSeqMessageDialog( title, message, toCancel, toOk ) );
                        ++phase;
                        break;
                    }

                case 1:
                    if ( (int)lastRequest.result == (int)SimSeqMessageDialog.Result.First ) { Done(); break; }

                    WaitSequence( new SimSeqWebViewDialog( DRAROTEC.SysTextData.GetText( "lobi_policy" ), "http://play.lobi.co/video/terms.html", WebViewSize.Dialog,
                        new SimDialogButtonInfo { text = DRAROTEC.SysTextData.GetText( "webview_policy_deny" ), color = SimDialogButtonColor.Red },
                        new SimDialogButtonInfo { text = DRAROTEC.SysTextData.GetText( "webview_policy_accept" ), color = SimDialogButtonColor.Green } ) );

                    ++phase;
                    break;

                case 2:
                    if ( (SimSeqWebViewDialog.Result)lastRequest.result == SimSeqWebViewDialog.Result.First ) { Done(); break; }

                    SimLobiSetting.confirm = true;
                    SimLobiSetting.useRecord = true;
                    // Repaints so that the rows depending on useRecord become enabled.
                    view_.lobiSetting.Setup();
                    SimLobiSetting.Save();

                    Done();
                    break;
            } 
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void addCallback_()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void addCallback_()
        {
            // Subscribed only while input is accepted. removeCallback_ is its exact mirror, and
            // every path out of input polling calls it before waiting or finishing.
            view_.lobiSetting.onPress += onPressButton_;
            DRAROTEC.SysLobiRec.onMicEnableError += OnMicEnableError;
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void removeCallback_()
        *   @brief  
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void removeCallback_()
        {
            view_.lobiSetting.onPress -= onPressButton_;
            DRAROTEC.SysLobiRec.onMicEnableError -= OnMicEnableError;
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void onPressButton_(LobiSettingType type, bool value)
        *   @brief  
        *   @param  (LobiSettingType type)
        *   @param  (bool value)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void onPressButton_( LobiSettingType type, bool value )
        {
            switch ( type )
            {
                case LobiSettingType.UseRecord:
                    // Before confirmation, the press starts cmdConfirm instead of changing the
                    // setting. The break leaves only the switch, so the repaint and save below
                    // still run.
                    if ( !SimLobiSetting.confirm ) { cmdRequest_ = SelfCommandParallel( cmdConfirm ); break; }
                    SimLobiSetting.useRecord = value;
                    // Turning recording on reapplies the stored mic choice to the recorder,
                    // because useMic on its own does not reach it.
                    if (value){ SimLobiSetting.SetMicEnable( SimLobiSetting.useMic ); }
                    break;

                case LobiSettingType.RecordQuest:
                    SimLobiSetting.recordQuest = value;
                    break;

		        case LobiSettingType.RecordGacha:
                    SimLobiSetting.recordGacha = value;
                    break;

                case LobiSettingType.UseMic:
                    SimLobiSetting.useMic = value;
                    SimLobiSetting.SetMicEnable( value );
                    break;

		        case LobiSettingType.UseWipe:
                    SimLobiSetting.useWipe = value;
                    break;

                // Preview posts the last capture and ignores value.
                case LobiSettingType.Preview:
                    DRAROTEC.SysDebug.Log( "LobiSettingType.Preview" );
                    SimLobiSetting.PresentLobiPost();
                    break;
            }
            // Every press ends by repainting from the stored settings and saving. So the buttons
            // show what was stored, for example UseRecord stays off until confirmation succeeds.
            view_.lobiSetting.Setup();
            SimLobiSetting.Save();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnMicEnableError(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnMicEnableError( string message )
        {
            // Clears the stored preference and repaints the rows. It does not touch the recorder
            // itself.
            SimLobiSetting.useMic = false;
            if( view_ != null ) { view_.lobiSetting.Setup(); }
        }
    }
}
