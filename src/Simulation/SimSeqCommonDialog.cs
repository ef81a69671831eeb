/*
 * Shows a modal dialog with up to three buttons as a phased sequence whose result is the pressed
 * button. Each cmdEntry call advances `phase` one step: load the dialog and button prefabs
 * asynchronously, build and fill the dialog, play the open animation, poll the dialog component
 * for a press, play the close animation, then call Done with the result. Cells passed to AddCell
 * before the dialog is built are attached to it when it is built. The constructor pushes raycast
 * priority for the panel's layer and OnDestroy pops it, so the pair spans the sequence's lifetime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// @brief 共通ダイアログ.
    public class SimSeqCommonDialog : SysSequenceBase {

        /// @brief リソースタイプ
        private enum ResourceType {
            Dialog,
            Button,

            Num,
        };

        /// <summary>
        /// Indexed by ResourceType values, so the order here must match the enum; Num gives the
        /// array length.
        /// </summary>
        private string[] ResourceNames = new string[] {
            // Dialog.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimCommonDialog.prefab",
            // Button.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimDialogButton.prefab",
        };
        /// <summary>
        /// One request per ResourceType, kept while the dialog is shown and unloaded in release_.
        /// </summary>
        private SysResourceRequest[] requests_;

        private GameObject goDialog_;
        private SimUICommonDialog dialog_;

        /// <summary>
        /// Button value captured in phase 3 before the dialog closes, then passed to Done; the
        /// values follow SimDialogResult.
        /// </summary>
        private int result_;
        /// <summary>
        /// Non-null button infos in argument order, compacted: passing only button1 and button3
        /// gives a two-element array.
        /// </summary>
        private SimDialogButtonInfo[] buttons_;
        private ActiveAnimation activeAnimation_;
        private List<SimUICell> cells_ = new List<SimUICell>();
        /// <summary>
        /// Panel the dialog is instantiated on and whose layer gets raycast priority; the second
        /// constructor overrides the Dialog default.
        /// </summary>
        private SysUIPanelId panelId_ = SysUIPanelId.Dialog;

        public SimSeqCommonDialog(SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
            : base() {
            initialize_(button1, button2, button3);
        }

        public SimSeqCommonDialog(SysUIPanelId panelId, SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
            : base() {
            this.panelId_ = panelId;
            initialize_(button1, button2, button3);
        }

        /// <summary>
        /// The cell stays hidden until phase 1 re-activates it and attaches it to the dialog; a
        /// cell added after phase 1 has run is kept in the list but never attached.
        /// </summary>
        public void AddCell(SimUICell cell) {
            cell.gameObject.SetActive(false);
            cells_.Add(cell);
        }

        private void initialize_(SimDialogButtonInfo button1, SimDialogButtonInfo button2, SimDialogButtonInfo button3) {
            List<SimDialogButtonInfo> buttonList = new List<SimDialogButtonInfo>();
            if (button1 != null) {
                buttonList.Add(button1);
            }
            if (button2 != null) {
                buttonList.Add(button2);
            }
            if (button3 != null) {
                buttonList.Add(button3);
            }
            buttons_ = buttonList.ToArray();

            // Must use the same panelId_ as the pop in OnDestroy, which is why the second
            // constructor assigns panelId_ before calling this.
            SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
        }

        protected override void OnDestroy() {
            // release_ may already have run at completion; its null checks make this second call
            // do nothing.
            release_();
            SysUIPanelManager.PopRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
        }

        // シーケンスエントリーポイント.
        protected override void cmdEntry() {
            // Waiting phases return early, so each call does at most one step and the same phase
            // is retried on the next call.
            switch (phase) {
            case 0:
                // アセット読込開始.
                requests_ = new SysResourceRequest[(int)ResourceType.Num];
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                }

                ++phase;
                break;
            case 1:
                // アセット読込完了待ち.
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    if (requests_[i].isDone == false) {
                        return;
                    }
                }

                SysUIPanel panel = SysUIPanelManager.GetPanel(panelId_);

                goDialog_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab);
                dialog_ = goDialog_.GetComponent<SimUICommonDialog>();
                // Setup gets the compacted buttons, the button prefab and the panel's depth plus
                // one.
                dialog_.Setup(buttons_, requests_[(int)ResourceType.Button].prefab, panel.panel.depth + 1);
                foreach (SimUICell cell in cells_) {
                    cell.gameObject.SetActive(true);
                    dialog_.AddCell(cell);
                }
                dialog_.ResetPosition();

                activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Forward);
                ++phase;
                break;
            case 2:
                // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    return;
                }

                dialog_.BeginAcceptButtonPress();
                ++phase;
                break;
            case 3:
                // ボタン押下待ち.
                if (dialog_.result == SimDialogResult.None) {
                    break;
                }

                result_ = dialog_.result;
                // Presses stop being accepted before the close animation, so the captured result
                // cannot change while it plays.
                dialog_.EndAcceptButtonPress();

                activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Reverse);
                ++phase;
                break;
            case 4:
                // アニメーション完了待ち.
                if (activeAnimation_.isPlaying == true) {
                    return;
                }

                // The dialog object and assets are freed before the result is reported.
                release_();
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

            if (requests_ != null) {
                foreach (SysResourceRequest request in requests_) {
                    request.UnloadAsset();
                }
                requests_ = null;
            }
        }
    }
}
