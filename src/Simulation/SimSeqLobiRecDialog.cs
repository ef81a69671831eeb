/*
 * Sequence that shows the record prompt dialog and ends with the user's choice. Across its phases
 * it loads the prefab asynchronously and instantiates the dialog with the mic toggle taken from
 * the stored setting. It plays the open animation and attaches the button handlers only once that
 * stops. Then it waits for OK or Cancel, plays the close animation, destroys the dialog and
 * finishes with the result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimSeqLobiRecDialog : DRAROTEC.SysSequenceBase
    {
        enum ResourceType
        {
            Dialog,
            Num,
        }

        //  リソースリクエスト
        private DRAROTEC.SysResourceRequest[] requests_;
        private SimUILobiRecDialog dialog_;
        private SimLobiRecDialogResult result_;

        private string[] ResourceNames =
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Lobi/SimRecWindow.prefab",
        };

        public SimSeqLobiRecDialog()
            : base()
        { }

        protected override void OnDestroy()
        {
            // Also frees the dialog if the sequence is destroyed before phase 4.
            release_();
        }

        protected override void cmdEntry()
        {
            switch ( phase )
            {
                //  リソースの読み込み。
                case 0:
                    requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
                    for ( int i = 0; i < (int)ResourceType.Num; ++i )
                    {
                        requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
                    }

                    ++phase;
                    break;

                //  リソースの読み込みが終わり次第生成。
                case 1:
                    for ( int i = 0; i < (int)ResourceType.Num; ++i )
                    {
                        if ( !requests_[i].isDone ) { return; }
                    }

                    dialog_ = DRAROTEC.SysUIPanelManager.Instantiate2d( DRAROTEC.SysUIPanelId.Dialog, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab ).GetComponent<SimUILobiRecDialog>();
                    // Setting the toggle also writes useMic and pushes it to the recorder.
                    dialog_.toggleMic = SimLobiSetting.useMic;

                    dialog_.anime.PlayForward();
                    ++phase;
                    break;

                case 2:
                    if ( dialog_.anime.IsAnimating() ) { return; }
                    // Handlers are attached only after the open animation, so presses during it do
                    // nothing.
                    addCallback_();
                    ++phase;
                    break;

                case 3:
                    // Any result other than None ends input. Handlers are removed before closing,
                    // so no press can change result_ during the reverse animation.
                    if ( result_ != SimLobiRecDialogResult.None ) {
                        removeCallback_();
                        dialog_.anime.PlayReverse();

                        ++phase; break;
                    }
                    break;

                case 4:
                    if ( dialog_.anime.IsAnimating() ) { return; }
                    release_();
                    Done(result_);
                    break;
            }
        }

        //--------------------------------------------------------------------
        /**
        *   @brief  破棄処理
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private void release_()
        {
            if ( dialog_ != null ) { GameObject.Destroy( dialog_.gameObject ); }
            dialog_ = null;
        }

        void addCallback_()
        {
            dialog_.buttonOK.onPressOn += OnPressOK;
            dialog_.buttonCancel.onPressOn += OnPressCancel;
            dialog_.buttonMic.onPressOn += OnPressMic;
        }
        void removeCallback_()
        {
            dialog_.buttonOK.onPressOn -= OnPressOK;
            dialog_.buttonCancel.onPressOn -= OnPressCancel;
            dialog_.buttonMic.onPressOn -= OnPressMic;
        }

        void OnPressOK( int index )
        {
            // OK yields RecordMic or Record, depending on the toggle at the moment of the press.
            result_ = dialog_.toggleMic ? SimLobiRecDialogResult.RecordMic : SimLobiRecDialogResult.Record;
        }
        void OnPressCancel( int index )
        {
            result_ = SimLobiRecDialogResult.Cancel;
        }
        void OnPressMic( int index )
        {
            // The mic button only flips the toggle, which stores and applies the choice at once.
            // result_ is unchanged.
            dialog_.toggleMic = !dialog_.toggleMic;
        }
    }

}
