/*
 * Shows one gear's detail screen opened from orb strengthening, where each orb in the gear can be
 * inspected or sent to strengthening, with the equip and remove buttons hidden. Construction
 * clears the shared SimParamManager.isOrbEquip flag, OnInitialize picks the title and creates the
 * view, and cmdCreate fills the view, hides the profile's action buttons and configures each orb
 * slot. cmdInput subscribes the slot, zoom and model-switch handlers and then polls each step
 * until a handler or SimUIManager supplies a SimWindowInputResult. It then unsubscribes them and
 * hands that result to the window system.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// オーブ強化の検索武具詳細ウィンドウ
    /// </summary>
    public class SimOrbStrengthGearDetailWindow : SimWindowBase
    {
        // データ
        SimGearDetailView view_;
        SimWindowInputResult inputResult_;
        DRAROTEC.SysCommandRequest cmdRequest_;

        SimJsonGearData gearData_;
        SimJsonGearData initGearData_;

        SimSeqHttpRequestOrbTryEquip requestTryEquip_;
        SimSeqHttpRequestOrbRemove requestRemove_;

        int gender_;
        int gearNo_;
        int weaponId_;

        //==============================================
        /// <summary>
        /// オーブ強化の検索武具詳細ウィンドウ
        /// </summary>
        public SimOrbStrengthGearDetailWindow(SimJsonGearData gearData, int weaponId, int gender)
        {
            gearData_ = gearData;
            weaponId_ = weaponId;
            gender_ = gender;
            // オーブ装着可否をfalse
            SimParamManager.isOrbEquip = false;
        }

        public override SimViewBase OnInitialize()
        {
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData_);
            // Base types of 110 or above take the weapon title key, and every lower type takes the
            // guard title key.
            menuTitle = DRAROTEC.SysTextData.GetText(baseData.type >= 110 ? "title_detail_weapon" : "title_detail_guard");

            view_ = new SimGearDetailView();
            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                // Phase 0 only advances, so the view's own create command starts on the following
                // step.
                case 0:
                    phase++;
                    break;
                case 1:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;
                case 2:
                    // Runs only after the view's cmdCreate has finished in phase 1, so the profile
                    // and its buttons exist for the calls that follow.
                    view_.Setup(gearData_, weaponId_, gender_);
                    goMenuTitle = view_.gearTitle.gameObject;

                    // ボタンセットアップ
                    view_.gearProfile.buttonFavorite.isDisplay = false;
                    view_.gearProfile.buttonAwake.isDisplay = false;
                    view_.gearProfile.buttonStrengthen.isDisplay = false;
                    view_.gearProfile.buttonEvolve.isDisplay = false;
                    view_.gearProfile.buttonOrbOk.isDisplay = false;

                    OrbButtonSetup();
                    Done();
                    break;
            }
        }

        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_STRENGTH_ATTACHED_SELECT);

            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    phase = 0;
                    inputResult_ = null;
                    cmdRequest_ = null;
                    // Handlers are attached at the start of each input cycle and detached in phase
                    // 1, so they are live only while this window accepts presses.
                    addCallback_();

                    SimUIManager.BeginAcceptButtonPress();

                    // The hunter model shows when the switch is not on gear, and the monster model
                    // shows when it is. OnPressModelSwitch applies the same rule after each
                    // toggle.
                    view_.gearModel.SetDisplayHunterModel(!view_.modelSubSwitch.isSelectGear);
                    view_.monsterModel.gameObject.SetActive(view_.modelSubSwitch.isSelectGear);
                    phase++;
                    break;
                case 1:
                    // A result set by OnPressDetail or OnPressStrength takes priority; otherwise
                    // the shared UI result is read. While both are null the method returns and is
                    // polled again.
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            return;
                        }
                    }

                    removeCallback_();

                    SimUIManager.EndAcceptButtonPress();

                    Done(inputResult_);
                    break;
            }
        }

        /// <summary>
        /// Each slot's buttons get a buttonNo equal to the slot index, which the handlers use to
        /// read gearData_.orb and orbPlates at that index. The loop runs over gearData_.orb, so
        /// orbPlates must hold at least that many plates. The icon long tap and the strength button
        /// are wired only when the plate has an orb icon.
        /// </summary>
        private void addCallback_()
        {
            view_.gearProfile.buttonZoom.onPressOn += OnPressZoom;
            view_.modelSubSwitch.switchButton.onPressOn += OnPressModelSwitch;
            for(int i = 0; i < gearData_.orb.Length;i++)
            {
                view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.buttonNo = i;
                view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap += OnPressDetail;
                if (view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null)
                {
                    view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.buttonNo = i;
                    view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap += OnPressDetail;
                    view_.gearProfile.orbPlates.orbPlates[i].buttonStrength.buttonNo = i;
                    view_.gearProfile.orbPlates.orbPlates[i].buttonStrength.onPressOn += OnPressStrength;
                }
            }
        }

        /// <summary>
        /// Unsubscribes the same handlers addCallback_ attached, using the same orbIcon check, so a
        /// later input cycle does not stack a second subscription.
        /// </summary>
        private void removeCallback_()
        {
            view_.gearProfile.buttonZoom.onPressOn -= OnPressZoom;
            view_.modelSubSwitch.switchButton.onPressOn -= OnPressModelSwitch;
            for (int i = 0; i < gearData_.orb.Length; i++)
            {
                view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap -= OnPressDetail;
                if (view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null)
                {
                    view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap -= OnPressDetail;
                    view_.gearProfile.orbPlates.orbPlates[i].buttonStrength.onPressOn -= OnPressStrength;
                }
            }
        }

        /// <summary>
        /// オーブ詳細
        /// </summary>
        private void OnPressDetail(int buttonNo)
        {
            // Reads the orb from the icon on the pressed plate and opens its profile dialog over
            // this window.
            var orbData = view_.gearProfile.orbPlates.orbPlates[buttonNo].orbIcon.orbData;
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimOrbProfileDialogWindow(orbData),
            };
        }
        /// <summary>
        /// 詳細武具リストズームボタン
        /// </summary>
        private void OnPressZoom(int buttonNo)
        {
            // Presses while the zoom animation is running are ignored, so forward and reverse
            // playback cannot overlap.
            if (view_.gearProfile.zoomAnimation.isPlaying) return;
            // Button 0 plays the profile and model animations forward with flip off; any other
            // number plays them in reverse with flip on.
            if (buttonNo == 0)
            {
                view_.gearProfile.SetupZoom(false);
                view_.gearProfile.zoomAnimation.PlayForward();

                view_.gearModel.zoomAnimation.PlayForward();
                view_.gearModel.ChangeFlip(false);
            }
            else
            {
                view_.gearProfile.SetupZoom(true);
                view_.gearProfile.zoomAnimation.PlayReverse();

                view_.gearModel.zoomAnimation.PlayReverse();
                view_.gearModel.ChangeFlip(true);
            }
        }

        /// <summary>
        /// オーブボタンのセットアップ
        /// </summary>
        private void OrbButtonSetup()
        {
            // count is the slot index, advanced in step with the foreach so that the plate at the
            // same position is configured.
            var count = 0;
            foreach(var orb in gearData_.orb)
            {
                // The equip and remove buttons are hidden for every slot, whether it is occupied
                // or empty.
                view_.gearProfile.orbPlates.orbPlates[count].buttonEquip.gameObject.SetActive(false);
                view_.gearProfile.orbPlates.orbPlates[count].buttonRemove.gameObject.SetActive(false);

                // An id of 0 marks an empty slot, which gets no strength or detail button.
                if (orb.id != 0)
                {
                    view_.gearProfile.orbPlates.orbPlates[count].buttonStrength.gameObject.SetActive(true);
                    view_.gearProfile.orbPlates.orbPlates[count].buttonDetail.gameObject.SetActive(true);
                    var orbBase = SimBaseDataUtil.GetBaseData(orb);
                    // The strength button is disabled once the orb's level reaches the length of
                    // its base level table. With a five-entry table, level 5 is disabled while
                    // level 4 stays enabled.
                    if (orb.level >= orbBase.level.Length)
                    {
                        view_.gearProfile.orbPlates.orbPlates[count].buttonStrength.isEnable = false;
                    }
                }
                else
                {
                    view_.gearProfile.orbPlates.orbPlates[count].buttonStrength.gameObject.SetActive(false);
                    view_.gearProfile.orbPlates.orbPlates[count].buttonDetail.gameObject.SetActive(false);
                }
                count++;
            }
        }

        /// <summary>
        /// モデル切り替えボタン
        /// </summary>
        void OnPressModelSwitch(int buttonNo)
        {
            // The switch is flipped first, so the visibility lines below read the new isSelectGear
            // value.
            view_.modelSubSwitch.SetButtonObject(!view_.modelSubSwitch.isSelectGear);
            view_.gearModel.InitRotation(false);
            view_.gearModel.SetDisplayHunterModel(!view_.modelSubSwitch.isSelectGear);
            view_.monsterModel.gameObject.SetActive(view_.modelSubSwitch.isSelectGear);

        }

        /// <summary>
        /// オーブ強化ボタンを押した時
        /// </summary>
        private void OnPressStrength(int buttonNo)
        {
            // Moves forward to the strengthening window for the orb in the pressed slot, passing
            // its current level and true.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimOrbStrengthWindow(gearData_.orb[buttonNo], gearData_.orb[buttonNo].level, true)
            };
        }

    }

}
