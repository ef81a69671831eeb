/*
 * Shows the window for one acquired degree and then either just closes or goes on to the profile
 * degree window. After the window prefab loads, it sends a degree-get HTTP request for the
 * degree's id and replaces the request with a new one after each failure until one succeeds. It
 * then opens the window and waits for one of its two buttons. OK ends with Done(null); the change
 * button first fetches the profile, with the same retry, and ends with a result that switches to
 * the profile degree window. Phases are grouped in numbered blocks (300 request, 100 window, 400
 * profile, 200 close) joined by goto case, and each block assigns phase itself so the following
 * ++phase reaches the next case.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// @brief 称号変更ダイアログ
    public class SimSeqDegreeDialog : SysSequenceBase {
        
        /// @brief リソースタイプ
        private enum ResourceType {
            Dialog,
            Num,
        };

        /// <summary>
        /// Degree to show; when null the sequence ends at once with Done(null) and loads nothing.
        /// </summary>
        private SimJsonDegreeData degreeData_;

        private string[] ResourceNames = new string[] {
            // Dialog.
            "Assets/Sim Assets/Interfaces/Prefabs/Home/SimTitleNameGetWindow.prefab",
        };

        private SysResourceRequest[] requests_;
    
        private GameObject goDialog_;
        private SimUIDegreeDialog dialog_;
        private ActiveAnimation activeAnimation_;
        private SysUIPanelId panelId_ = SysUIPanelId.Dialog;
        /// <summary>
        /// Set by either button handler and polled in phase 102.
        /// </summary>
        private bool isPress_;
        private SimSeqHttpRequestDegreeGet degreeGet_;
        /// <summary>
        /// Chooses the path after the close animation: true goes to the profile request (400),
        /// false to a plain close (200).
        /// </summary>
        private bool gotoChange_;
        private SimSeqHttpRequestProfile profile_;

        public SimSeqDegreeDialog(SimJsonDegreeData degreeData)
            :base() {
            degreeData_ = degreeData;
        }

        protected override void OnDestroy() {
            release_();
        }

        // シーケンスエントリーポイント.
        protected override void cmdEntry() {

            switch(phase) {
            case 0:
                {
                    phase = 0;
                    if (degreeData_ == null)
                    {
                        // Returns before any request is made, so release_ later finds nothing to
                        // free.
                        Done(null);
                        return;
                    }

                    // アセット読込開始.
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for (int i = 0; i < (int)ResourceType.Num; ++i) {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }
                }
                ++phase;
                break;
            case 1:
                {
                    // アセット読込完了待ち.
                    for (int i = 0; i < (int)ResourceType.Num; ++i) {
                        if (requests_[i].isDone == false) {
                            return;
                        }
                    }
                }

                // 称号取得処理へ
                goto case 300;

            // Entered by goto from phase 1 in the same call once the prefab is loaded; setting
            // phase to 300 makes the ++phase below select case 301.
            case 300:
                phase = 300;
                
                // A new request object for the degree id; phase 301 polls its request until it is
                // done.
                degreeGet_ = new SimSeqHttpRequestDegreeGet
                {
                    degreeId = degreeData_.id
                };
                ++phase;
                break;

            case 301:
                // Not finished yet: stay in 301 and check again on the next call.
                if (!degreeGet_.request.isDone)
                {
                    break;
                }
                // On failure the request is rebuilt and phase stays 301, so this repeats on every
                // failure until one succeeds.
                if (degreeGet_.isFail)
                {
                    degreeGet_ = new SimSeqHttpRequestDegreeGet
                    {
                        degreeId = degreeData_.id
                    };
                    break;
                }

                // ダイアログ表示処理へ
                goto case 100;

            // Reached by goto from 301 after a successful degree request, in the same call.
            case 100:
                phase = 100;
                // 称号獲得ダイアログの生成
                goDialog_ = SysUIPanelManager.Instantiate2d(panelId_
                    , SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab);
                dialog_ = goDialog_.GetComponent<SimUIDegreeDialog>(); 
                // Handlers are attached before the open animation, so a press can arrive while it
                // plays; phase 101 discards it.
                dialog_.buttonChange.onPressOn += this.onPressButtonChange_;
                dialog_.buttonOK.onPressOn += this.onPressButtonOK_;
                dialog_.Setup(degreeData_);
                activeAnimation_ = ActiveAnimation.Play(dialog_.anime, "common_window_01", AnimationOrTween.Direction.Forward);
                ++phase;
                break;
            case 101:
                // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    break;
                }
                // Clearing here drops any press made during the open animation, so only presses
                // after it count.
                isPress_ = false;
                ++phase;
                break;
            case 102:
                // ボタン押下待ち.
                if (!isPress_)
                {
                    break;
                }

                activeAnimation_ = ActiveAnimation.Play(dialog_.anime, "common_window_01", AnimationOrTween.Direction.Reverse);
                ++phase; 
                break;
            case 103:
                    // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    break;
                }

                // gotoChange_ was set by the same handler that set isPress_, so it tells which
                // button closed the window.
                if (gotoChange_)
                {
                    goto case 400;
                }
                else
                {
                    goto case 200;
                }
            case 400:
                phase = 400;
                profile_=null;
                // Profile data for the degree window; polled in phase 401.
                profile_ = new SimSeqHttpRequestProfile();
                ++phase;
                break;
            case 401:
                if (!profile_.request.isDone)
                {
                    break;
                }

                // Same retry as the degree request: a failed profile request is replaced and phase
                // stays 401.
                if (profile_.isFail)
                {
                    profile_ = new SimSeqHttpRequestProfile();
                    break;
                }

                // Frees the window and prefab, then ends with a Top change to a
                // SimOptionProfileDegreeWindow built from the profile JSON and the player's hunter
                // data.
                release_();
                this.Done(new SimWindowInputResult { changeType = SimWindowChangeType.Top, nextWindow = new SimOptionProfileDegreeWindow(profile_.jsonResult, SimParamManager.jsonPlayerData.hunter) });
                break;
             // OK path: nothing further to fetch, so the resources are freed and the result is
             // null.
             case 200:
                phase = 200;
				release_();
                Done(null);
                break;
            }
        }

        private void onPressButton_(int buttonNo) {
            this.isPress_ = true;
        }

        /// <summary>
        /// The button number is not used; only which handler runs matters.
        /// </summary>
        private void onPressButtonOK_(int buttonNo)
        {
            this.gotoChange_ = false;
            this.isPress_ = true;
        }

        /// <summary>
        /// Sets the branch flag before isPress_, so the press and its choice are read together in
        /// phases 102 and 103.
        /// </summary>
        private void onPressButtonChange_(int buttonNo)
        {
            this.gotoChange_ = true;
            this.isPress_ = true;
        }

        /// @brief 一時リソース破棄.
        private void release_()
        {
            if (goDialog_ != null) {
                GameObject.Destroy(goDialog_);
                goDialog_ = null;
            }
            dialog_ = null;

            if (requests_ != null)
            {
                foreach (SysResourceRequest request in requests_)
                {
                    request.UnloadAsset();
                }
                requests_ = null;
            }
        }
    }
}
