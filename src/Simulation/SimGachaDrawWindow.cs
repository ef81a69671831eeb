/*
 * Drives the gacha result screen. cmdShow plays the drop and capsule-opening effects for each
 * drawn single gear and gear set, cmdInput waits for the OK button or a long tap on a gear, and
 * cmdRelease tears the window down. cmdShow is a phase machine that is re-entered until Done.
 * Gotos chain phases so that a loop step can run in the same call, and WaitSequence plus a phase
 * increment start a sequence before the flow moves on. skip_ can send any loop step to the
 * finishing phase, and the final gear count is clamped to the user's maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DRAROTEC;

namespace Simulation {

    public class SimGachaDrawWindow : SimWindowBase {
        /// <summary>
        /// Set by the skip button and checked in the loop steps and wherever a reveal sequence is
        /// awaited, sending the flow to phase 700.
        /// </summary>
        private bool skip_;
        private SimGachaDrawView view_;
        private SimJsonGachaPurchase jsonData_;
        private SimJsonGachaData gachaData_;
        private SimJsonGachaLineupData gachaLineup_;
        private SimWindowInputResult inputResult_;
        /// <summary>
        /// index_ walks view_.gearList.gears in phases 100 to 200 and then the gear sets in phases
        /// 300 to 600; index2_ walks the gears of the current set.
        /// </summary>
        private int index_;
        private int index2_;
        /// <summary>
        /// Ids of gears that already got the full reveal in this window, so a repeated new gear is
        /// staged only once.
        /// </summary>
        private List<int> shownGearIds_ = new List<int>();
        private bool single_;
        private SimGachaTopView topView_;
        private SimSeqGachaDraw gachaDraw_;
        private SimSeqGachaDraw2 gachaDraw2_;
        private SimSeqGachaDraw2Set gachaDraw2Set_;
        /// <summary>
        /// True until the resources, menu buttons and ticker are hidden once in phase 2.
        /// </summary>
        private bool isDisplay_;
        public SimGachaDrawWindow(SimJsonGachaLineupData gachaLineup,  SimJsonGachaData gachaData, SimJsonGachaPurchase jsonData, SimGachaTopView topView, bool single) {
            gachaLineup_ = gachaLineup;
            gachaData_ = gachaData;
            jsonData_ = jsonData;
            topView_ = topView;
            isDisplay_ = true;
            single_ = single;
        }
        #region virtual
        public override SimViewBase OnInitialize() {
            view_ = new SimGachaDrawView(jsonData_, single_);
            return view_;
        }
        #endregion        
        #region override
        /// <summary>
        /// Destroys any draw sequence that is still alive, as when the window goes away in the
        /// middle of an effect.
        /// </summary>
        protected override void OnDestroy() {

            if(gachaDraw_ != null) {
                gachaDraw_.Destroy();
                gachaDraw_ = null;
            }

            if (gachaDraw2_ != null) {
                gachaDraw2_.Destroy();
                gachaDraw2_ = null;
            }

            if (gachaDraw2Set_ != null) {
                gachaDraw2Set_.Destroy();
                gachaDraw2Set_ = null;
            }
            base.OnDestroy();
        }
        #endregion
        #region 制御
        public override void cmdShow() {
            switch (phase) {
                case 0:
                    // Frees memory before the effects load; a single draw also waits for a fade
                    // clear here.
                    phase = 0;
                     /* メモリ解放 */    
                        GC.Collect();
                        UnityEngine.Resources.UnloadUnusedAssets();
                     /* メモリ解放 */                    
                    if (single_) {
                        WaitSequence(new SysSeqFadeClear());                    
                    }
                    ++phase;
                    break;
                case 1:
                    // Effects are staged only when args[0] is 1; for any other value the list is
                    // shown as it is and phase 3 ends the command. This step hooks the skip
                    // button. A multi draw then starts the drop sequence, while a single draw
                    // plays the capsule effect of the first gear set.
                    if(((int)args[0]) == 1) {
                        addCallback2_();    
                        // ガシャドロップ演出
                        if (!single_) {
                            gachaDraw_ = new SimSeqGachaDraw(gachaLineup_, gachaData_, jsonData_, SysUIPanelId.Main, view_.panelId);
                        } else {
                            view_.gearList.gearSets[0].gearSet.PlayCapsuleEffect(true);
                        }
                    }
                    ++phase;
                    break;
                case 2:
                    // Only a multi draw has this sequence; phase stays at 2 and is polled again
                    // until the sequence finishes or skip is pressed.
                    if (gachaDraw_ != null) {
                        if (skip_ || gachaDraw_.request.isDone) {
                            gachaDraw_.Destroy();
                            gachaDraw_ = null;
                        }
                        else {
                            break;
                        }
                    }
                    // Runs the base show, then hides the resources, menu buttons and ticker once;
                    // phase 800 animates them back in.
                    SelfCommand(base.cmdShow, args);
                    if (isDisplay_) {
                        SimUIManager.resources.isDisplay = false;
                        SimUIManager.menuButtons.isDisplay = false;
                        SimUIManager.ticker.isDisplay = false;
                        isDisplay_ = false;
                    }
                     ++phase;
                    break;
                case 3:
                    SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
                    // Without the effect flag nothing more is played, so the command ends here.
                    if (((int)args[0]) != 1) {
                        Done(null);
                        return;
                    }
                    if(skip_){
                        goto case 700;
                    }
                    WaitSequence(new SysSeqFadeClear());                  
                    ++phase;
                    break;
                case 4:
                    // Phases 100 to 103 and 200 form a loop over the single gears in
                    // view_.gearList.gears.
                    index_ = 0;
                    goto case 100;
                case 100:
                    phase = 100;
                    if(skip_){
                        goto case 700;
                    }
                    if (index_ >= view_.gearList.gears.Count) {
                        index_ = 0;
                        goto case 300;
                    }
                    view_.gearList.gears[index_].PlayCapsuleEffect();
                    SysAudioPlayer.PlaySE("se_open_dropitem");
                    // A gear that is new and above rarity 2 gets the full reveal: its id is
                    // recorded, a 1/12 second wait runs, and phase 101 starts the reveal sequence.
                    // Any other gear goes straight to phase 200. jsonData_.capsule is read with
                    // the gear list's index, so both lists must be in the same order.
                    if (isNewCapsule_(jsonData_.capsule[index_]) && SimBaseDataUtil.GetBaseData(jsonData_.capsule[index_].gear).rarity > 2) {
                        shownGearIds_.Add(jsonData_.capsule[index_].gear.id);
                        WaitSequence(new SimSeqWaitForSeconds(1f / 12f));
                        ++phase;
                        break;
                    }
                    goto case 200;
                case 101:
                    gachaDraw2_ = new SimSeqGachaDraw2(gachaData_, jsonData_.capsule[index_], view_.panel.gameObject.GetComponentsInChildren<UIPanel>(), true);
                    ++phase;
                    break;
                case 102:
                    // Polls until the reveal finishes or skip is pressed, then destroys it and
                    // frees memory before fading back.
                    if ( gachaDraw2_ != null ) {
                        if (skip_ || gachaDraw2_.request.isDone) {
                            gachaDraw2_.Destroy();
                            gachaDraw2_ = null;
                        }
                        else {
                            break;
                        }       
                    }
                    // メモリ解放
                    GC.Collect();
                    UnityEngine.Resources.UnloadUnusedAssets();
                    if(skip_){
                        goto case 700;
                    }
                    WaitSequence(new SysSeqFadeClear());
                    ++phase;
                    break;
                case 103:
                    goto case 200;
                case 200:
                    phase = 200;
                    // Stays in phase 200 until this gear's capsule effect ends, then moves on to
                    // the next gear.
                    if (view_.gearList.gears[index_].IsPlayingCapsuleEffect()) {
                        break;
                    }
                    ++index_;
                    goto case 100;
                case 300:
                    phase = 300;
                    if (skip_) {
                        goto case 700;
                    }
                    // Once past the last set, index_ resets and phase 800 finishes up.
                    if (index_ >= view_.gearList.gearSets.Count) {
                        index_ = 0;
                        goto case 800;
                    }
                    // 各セットが見やすい位置に移動
                    if(index_>=2){
                        view_.gearList.scrollBar.value = (index_-1f) / (view_.gearList.gearSets.Count-2f);
                    }
                    // A single draw skips the set effect and set reveal here, since phase 1
                    // already played the first set's effect, and goes straight to this set's
                    // gears.
                    if(single_){
                        index2_ = 0;
                        goto case 500;
                    }
                    view_.gearList.gearSets[index_].gearSet.PlayCapsuleEffect();
                    SysAudioPlayer.PlaySE("se_open_dropitem");
                    WaitSequence(new SimSeqWaitForSeconds(1f / 12f));
                    ++phase;
                    break;
                case 301:
                    // Every set gets its own reveal sequence, unlike single gears, which must pass
                    // the new and rarity check.
                    gachaDraw2Set_ = new SimSeqGachaDraw2Set(gachaData_, view_.gearList.gearSets[index_].jsonData, view_.panel.gameObject.GetComponentsInChildren<UIPanel>());
                    ++phase;
                    break;
                case 302:
                    if (gachaDraw2Set_ != null) {
                        if (skip_ || gachaDraw2Set_.request.isDone) {
                            gachaDraw2Set_.Destroy();
                            gachaDraw2Set_ = null;
                        }
                        else {
                            break;
                        }
                    }
                    // メモリ解放
                    GC.Collect();
                    UnityEngine.Resources.UnloadUnusedAssets();
                    if(skip_){
                        goto case 700;
                    }
                    // The set's gears are switched on once its reveal is over.
                    foreach (var gear in view_.gearList.gearSets[index_].gears) {
                        gear.gameObject.SetActive(true);
                    }
                    WaitSequence(new SysSeqFadeClear());
                    ++phase;
                    break;
                case 303:
                    goto case 400;
                case 400:
                    phase = 400;
                    // Waits until the set's capsule effect ends before its gears are opened one by
                    // one.
                    if (view_.gearList.gearSets[index_].gearSet.IsPlayingCapsuleEffect()) {
                        break;
                    }
                    index2_ = 0;
                    goto case 500;
                case 500:
                    phase = 500;
                    if (skip_) {
                        goto case 700;
                    }
                    // After the set's last gear, index_ moves to the next set and the flow returns
                    // through phase 300.
                    if (index2_ >= view_.gearList.gearSets[index_].gears.Count) {
                        index2_ = 0;
                        ++index_;
                        goto case 300;                        
                    }
                    view_.gearList.gearSets[index_].gears[index2_].PlayCapsuleEffect();
                    SysAudioPlayer.PlaySE("se_open_dropitem");
                    // Same check as phase 100, applied to the set's json entry at index2_, which
                    // must line up with the gear order.
                    if (isNewCapsule_(view_.gearList.gearSets[index_].jsonData.set[index2_]) && SimBaseDataUtil.GetBaseData(view_.gearList.gearSets[index_].jsonData.set[index2_].gear).rarity > 2) {
                        shownGearIds_.Add(view_.gearList.gearSets[index_].jsonData.set[index2_].gear.id);
                        WaitSequence(new SimSeqWaitForSeconds(1f / 12f));
                        ++phase;
                        break;
                    }
                    goto case 600;
                case 501:
                    gachaDraw2_ = new SimSeqGachaDraw2(gachaData_, view_.gearList.gearSets[index_].jsonData.set[index2_], view_.panel.gameObject.GetComponentsInChildren<UIPanel>(), true);
                    ++phase;
                    break;
                case 502:
                    if (gachaDraw2_ != null) {
                        if (skip_ || gachaDraw2_.request.isDone) {
                            gachaDraw2_.Destroy();
                            gachaDraw2_ = null;
                        }
                        else {
                            break;
                        }
                    }
                    // メモリ解放
                    GC.Collect();
                    UnityEngine.Resources.UnloadUnusedAssets();
                    if(skip_){
                        goto case 700;
                    }
                    WaitSequence(new SysSeqFadeClear());
                    ++phase;
                    break;
                case 503:
                    goto case 600;
                case 600:
                    phase = 600;
                    if (view_.gearList.gearSets[index_].gears[index2_].IsPlayingCapsuleEffect()) {
                        break;
                    }
                    ++index2_;
                    goto case 500;
                case 700:
                    // Skip path: clears the fade at once, stops every capsule effect and switches
                    // on every set gear, then goes to counting.
                    phase = 700;
                    WaitSequence(new SysSeqFadeClearImmediate());
                    for (int i = 0; i < view_.gearList.gears.Count; ++i) {
                        view_.gearList.gears[i].PlayCapsuleEffect(false);
                    }
                    for (int i = 0; i < view_.gearList.gearSets.Count; ++i) {
                        view_.gearList.gearSets[i].gearSet.PlayCapsuleEffect(false);
                        for (int j = 0; j < view_.gearList.gearSets[i].gears.Count; ++j) {
                            view_.gearList.gearSets[i].gears[j].gameObject.SetActive(true);
                            view_.gearList.gearSets[i].gears[j].PlayCapsuleEffect(false);
                        }
                    }
                    goto case 800;
                case 800:
                    phase = 800;
                    WaitCommand(SimUIManager.resources, SimUIManager.resources.cmdAnimationIn);
                    WaitCommand(SimUIManager.menuButtons, SimUIManager.menuButtons.cmdAnimationIn);
                    WaitCommand(SimUIManager.ticker, SimUIManager.ticker.cmdAnimationIn);
                    // Unhooks the skip button before counting, so skip_ no longer changes.
                    removeCallback2_();
                    // カウント
                    SimParamManager.jsonHome.userParam.gear += view_.gearList.gears.Count;
                    for (int i = 0; i < view_.gearList.gearSets.Count; ++i) {
                        SimParamManager.jsonHome.userParam.gear += view_.gearList.gearSets[i].gears.Count;
                    }
                    if(SimParamManager.jsonHome.userParam.gear > SimParamManager.jsonHome.userParam.gearMax){
                        var ng = SimParamManager.jsonHome.userParam.gear - SimParamManager.jsonHome.userParam.gearMax;
                        SimParamManager.jsonHome.userParam.gear = SimParamManager.jsonHome.userParam.gearMax;
                        WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("gacha_draw_over_multi", ng.ToString())));
                    }
                    ++phase;
                    break;
                case 801:
                    Done(null);
                    break;
            }
        }
        /// <summary>
        /// Enables the OK button and gear long taps, then waits for a result. Once one arrives,
        /// reloads the gacha lineup before returning the result with Done.
        /// </summary>
        public override void cmdInput() {
            switch (phase) {
                case 0:
                    phase = 0;
                    inputResult_ = null;
                    addCallback_();
                    // 決定ボタン制限解除
                    SimUIManager.BeginAcceptButtonPress();
                    ++phase;
                    break;
                case 1:
                    // A button handler may already have set inputResult_; otherwise
                    // SimUIManager.inputResult is polled on each call until a result appears.
                    if (inputResult_ == null) {
                        inputResult_ = SimUIManager.inputResult;
                        if(inputResult_ == null){
                            break;
                        }
                    }
                    // 決定ボタン制限
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    if(inputResult_ == null) {
                        break;
                    }
                    // ガシャー情報再取得
                    WaitSequence(new SimSeqHttpRequestGachaLineup());
                    ++phase;
                    break;
                case 2:
                    // A failed request is sent again with phase held at 2, until one does not
                    // fail.
                    if(SimHttpUtil.IsFail(lastRequest)) {
                        // リトライ
                        WaitSequence(new SimSeqHttpRequestGachaLineup());
                        break;
                    }
                    // The new lineup is stored globally and its badge data refreshed before the
                    // result goes back to the caller.
                    SimParamManager.jsonGachaLineup = (SimJsonGachaLineup)lastRequest.result;
                    // バッチ情報
                    SimGachaTopWindow.UpdateBadgeData(SimParamManager.jsonGachaLineup);
                    goto case 10;
                case 10:
                    Done(inputResult_);
                    break;
            }
        }
        public override void cmdRelease() {
            switch (phase) {
                case 0:
                    // Runs the base release first, then finishes with Done on the next call.
                    SelfCommand(base.cmdRelease);
                    ++phase;
                    break;
                case 1:
                    Done(null);
                    break;
            }
        }
        #endregion

        #region process
        /// <summary>
        /// True only for a gear flagged new whose id has not yet been revealed in this window, so
        /// duplicates within one draw get the reveal once.
        /// </summary>
        private bool isNewCapsule_(SimJsonGachaCapsuleData jsonData) {
            if (!jsonData.isNew) {
                return false;
            }
            if (shownGearIds_.Exists(p => p == jsonData.gear.id)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shows and enables the OK button, turns on scrolling and hooks long taps. A single gear
        /// carries its list index as buttonNo, and a set gear carries i * 100 + j, which
        /// OnPressGearSetCapsule splits back apart.
        /// </summary>
        private void addCallback_() {
            view_.button.isDisplay = true;
            view_.button.isEnable = true;
            view_.button.onPressOn += OnPressOK;
            view_.gearList.enableScroll = true;
            for (int i = 0; i < view_.gearList.gears.Count; ++i) {
                view_.gearList.gears[i].button.onLongTap += OnPressCapsule;
                view_.gearList.gears[i].button.buttonNo = i;
            }
            for (int i = 0; i < view_.gearList.gearSets.Count; ++i) {
                for (int j = 0; j < view_.gearList.gearSets[i].gears.Count; ++j) {
                    view_.gearList.gearSets[i].gears[j].button.onLongTap += OnPressGearSetCapsule;
                    view_.gearList.gearSets[i].gears[j].button.buttonNo = i * 100 + j;
                }
            }
        }
        /// <summary>
        /// Unhooks the handlers addCallback_ added and stops scrolling; the OK button's display and
        /// enable state are left as they are.
        /// </summary>
        private void removeCallback_() {
            view_.button.onPressOn -= OnPressOK;
            view_.gearList.enableScroll = false;
            for (int i = 0; i < view_.gearList.gears.Count; ++i) {
                view_.gearList.gears[i].button.onLongTap -= OnPressCapsule;
            }
            for (int i = 0; i < view_.gearList.gearSets.Count; ++i) {
                for (int j = 0; j < view_.gearList.gearSets[i].gears.Count; ++j) {
                    view_.gearList.gearSets[i].gears[j].button.onLongTap -= OnPressGearSetCapsule;
                }
            }
        }
        
        #endregion process

        #region Button
        /// <summary>
        /// Asks to go back to the previous window with a fade to black.
        /// </summary>
        private void OnPressOK(int buttonNo){
            inputResult_ = new SimWindowInputResult() {
                changeType = SimWindowChangeType.Back,
            };
            SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
        }
        /// <summary>
        /// buttonNo is the gear's list index, used to pick the matching entry from the purchase
        /// capsule list for the detail window.
        /// </summary>
        private void OnPressCapsule(int buttonNo){
            inputResult_ = new SimWindowInputResult() {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimGearDetailWindow(jsonData_.capsule[buttonNo].gear)
            };
        }
        private void OnPressGearSetCapsule(int buttonNo) {
            // Splits the number set in addCallback_: 205 gives set 2 and gear 5. This holds while
            // a set has fewer than 100 gears.
            var index1 = buttonNo / 100;
            var index2 = buttonNo % 100;
            inputResult_ = new SimWindowInputResult() {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimGearDetailWindow(view_.gearList.gearSets[index1].jsonData.set[index2].gear)
            };
        }
        #endregion
        #region スキップボタン
        /* スキップボタン関連*/
        private void addCallback2_() {
            // Resets skip_ each time the effects start and shows the skip button on the top view.
            skip_ = false;
            topView_.buttonSkip.onClick += onPressSkip_;
            topView_.buttonSkip.isDisplay = true;
        }
        private void removeCallback2_() {
            topView_.buttonSkip.onClick -= onPressSkip_;
            topView_.buttonSkip.isDisplay = false;
        }
        /// <summary>
        /// Only raises the flag and hides the button; cmdShow notices the flag at its next check
        /// and jumps to phase 700.
        /// </summary>
        private void onPressSkip_(int buttonNo) {
            skip_ = true;
            topView_.buttonSkip.isDisplay = false;
        }
        /* スキップボタン関連 */
        #endregion
    }
}
