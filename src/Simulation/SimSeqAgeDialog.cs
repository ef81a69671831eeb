/*
 * Shows the age verification dialog as a phased sequence: cmdEntry loads the prefab
 * asynchronously, instantiates it on the dialog panel, plays the window animation forward, waits
 * for a button, plays it in reverse, and then either sends the chosen year and month to the server
 * or shows an error message. The constructor pushes a raycast priority for the panel's layer and
 * OnDestroy pops it, so the two calls stay paired for the sequence's lifetime. release_ destroys
 * the dialog object and unloads the loaded assets. It runs in phase 4 and again from OnDestroy,
 * and its null checks make the second call do nothing.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// @brief 年齢認証ダイアログ.
    public class SimSeqAgeDialog : SysSequenceBase {

        /// @brief リソースタイプ
        private enum ResourceType {
            Dialog,

            Num,
        };

        /// <summary>
        /// Indexed by ResourceType, so its length must match ResourceType.Num; phase 0 loads one
        /// path per index.
        /// </summary>
        private string[] ResourceNames = new string[] {
            // Dialog.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimAgeVerificationDialog.prefab",
        };
        
        /// <summary>
        /// Holds one request per ResourceType entry; it is null before phase 0 and after release_.
        /// </summary>
        private SysResourceRequest[] requests_;

        private GameObject goDialog_;
        private SimUIAgeDialog dialog_;

        /// <summary>
        /// Holds the pressed button so it can still be passed to Done after the dialog object is
        /// destroyed.
        /// </summary>
        private int result_;
        private int year_;
        private int month_;
        private ActiveAnimation activeAnimation_;
        private SimSeqHttpRequestUserAgeChangeExec ageRequest_;
        /// <summary>
        /// Used both to place the dialog and to compute the raycast priority layer, so the pushed
        /// and popped priority always refer to the panel the dialog lives on.
        /// </summary>
        private SysUIPanelId panelId_ = SysUIPanelId.Dialog;

        public SimSeqAgeDialog()
            :base() {
            initialize_(); 
        }

        public static SimSeqAgeDialog Create() {
            return new SimSeqAgeDialog();
        }

        private void initialize_() {
            SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
        }

        /// <summary>
        /// Pops the raycast priority that initialize_ pushed.
        /// </summary>
        protected override void OnDestroy() {
            release_();
            SysUIPanelManager.PopRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
        }

        // シーケンスエントリーポイント.
        protected override void cmdEntry() {
            // Phases: 0 load, 1 build the dialog, 2 open animation, 3 wait for a button, 4 close
            // animation, 5 wait for the server reply.
            switch (phase) {
            case 0:
                // アセット読込開始.
                requests_ = new SysResourceRequest[(int)ResourceType.Num];
                // With Num equal to 1, this issues a single asynchronous load, for the dialog
                // prefab.
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                }

                ++phase;
                break;
            case 1:
                // アセット読込完了待ち.
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    // While any request is still loading, cmdEntry returns without advancing, so
                    // this check repeats on a later call until every request is done.
                    if (requests_[i].isDone == false) {
                        return;
                    }
                }

                goDialog_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab);
                dialog_ = goDialog_.GetComponent<SimUIAgeDialog>();
                dialog_.Setup();

                activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Forward);
                ++phase;
                break;
            case 2:
                // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    break;
                }

                // Input acceptance begins only once the opening animation has stopped; phase 3
                // then polls dialog_.result every call.
                dialog_.BeginAcceptButtonPress();
                ++phase;
                break;
            case 3:
                // ボタン押下待ち.
                if (dialog_.result == SimUIAgeDialog.Button.None) {
                    break;
                }

                // The result, year and month are copied before release_ destroys the dialog in
                // phase 4.
                result_ = dialog_.result;
                year_ = dialog_.year;
                month_ = dialog_.month;
                dialog_.EndAcceptButtonPress();

                // The same window animation is played backwards to close the dialog, reusing
                // activeAnimation_ for the phase 4 wait.
                activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Reverse);
                ++phase;
                break;
            case 4:
                // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    break;
                }

                release_();
                
                // Any result other than OK shows the error message and ends without a request.
                if (result_ == SimUIAgeDialog.Button.OK)
                {
                    // The request sequence is built from the copied year and month; phase 5 polls
                    // its request for completion.
                    ageRequest_ = new SimSeqHttpRequestUserAgeChangeExec { year = year_, month = month_ };
                    phase++;
                }
                else
                {
                    string DialogMsg = SysTextData.GetText("shop_age_error");
                    SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_age_miss"),DialogMsg, SysUIPanelId.System);
                    // Done receives the non-OK result, so the caller can tell the dialog was not
                    // confirmed.
                    Done(result_);
                }
                break;

            case 5:
                // Waits for the reply. A failed request ends with no message, and Done still
                // returns the OK result.
                if (!ageRequest_.request.isDone)
                {
                    
                    break;
                }

                if (ageRequest_.isSuccess)
                {
                    string DialogMsg = SysTextData.GetText("shop_age_success");
                    SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_age_end"), DialogMsg, SysUIPanelId.System);
                }

                Done(result_);
                break;
            }
        }

        /// @brief 一時リソース破棄.
        private void release_() {
            if (goDialog_ != null) {
                GameObject.Destroy(goDialog_);
                goDialog_ = null;
            }
            dialog_ = null;

            // Each loaded asset is unloaded after the instance is destroyed, and the array is
            // cleared so a later call skips this.
            if (requests_ != null) {
                foreach (SysResourceRequest request in requests_) {
                    request.UnloadAsset();
                }
                requests_ = null;
            }
        }
    }
}
