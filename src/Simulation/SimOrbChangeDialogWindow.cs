/*
 * Confirms an orb change on one gear entry by showing it before and after, then either sends the
 * change to the server or backs out. cmdInput runs as a phase machine. It hooks OK and Cancel,
 * then waits until OK builds an orb-equip request or a result arrives. After unhooking the
 * buttons, a successful request stores the new gear in the global gear list and in every deck's
 * hunters before the window closes.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimOrbChangeDialogWindow : SimWindowBase
    {
        private SimEquipGearChangeView view_;
        private SimWindowInputResult inputResult_;
        private int questId_;

        /// <summary>
        /// Written back into the global gear list at gearNo_ when the window is left with Top or
        /// Back.
        /// </summary>
        private SimJsonGearData leftGearData_;
        /// <summary>
        /// Sent by OK, and stored globally and in the decks only if that request succeeds.
        /// </summary>
        private SimJsonGearData rightGearData_;

        private int gearNo_;

        /// <summary>
        /// Non-null only after OK has been pressed; its presence moves Waiting on to the request
        /// steps.
        /// </summary>
        private SimSeqHttpRequestOrbEquip orbEquipRequest_;

        /// <summary>
        /// Orb unique IDs from the last ChangeOrbRequest, zero where no orb was read; IsEquipOrb
        /// counts them as taken.
        /// </summary>
        private long[] setUniqueId_ = new long[4];
        //gearNoはどの武具データのオーブを変更するかを指定
        public SimOrbChangeDialogWindow(SimJsonGearData leftGear, SimJsonGearData rightGear, int gearNo)
        {
            leftGearData_ = leftGear;
            rightGearData_ = rightGear;
            gearNo_ = gearNo;

        }


        public override SimViewBase OnInitialize()
        {
            view_ = new SimEquipGearChangeView(leftGearData_, rightGearData_, EquipChangeWindowType.Orb);
            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 1:
                    Done(null);
                    break;
            }
        }

        public override void cmdInput()
        {
            switch ((SimOrbChangeDialogWindowState)phase)
            {
                case SimOrbChangeDialogWindowState.CallBackAdd:
                    phase = (int)SimOrbChangeDialogWindowState.CallBackAdd;
                    inputResult_ = null;
                    orbEquipRequest_ = null;
                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;
                case SimOrbChangeDialogWindowState.Waiting:
                    if (orbEquipRequest_ != null)
                    {
                        goto case SimOrbChangeDialogWindowState.CallBackRemove;
                    }
                    // Cancel fills inputResult_ itself; otherwise the result comes from
                    // SimUIManager, and a null there breaks with phase unchanged so the next call
                    // polls again.
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }
                    // Top and Back undo the change by restoring the left-hand gear; Close from
                    // Cancel does not.
                    if (inputResult_.changeType == SimWindowChangeType.Top || inputResult_.changeType == SimWindowChangeType.Back)
                    {
                        //オーブ取り外し状態に戻す
                        SimParamManager.jsonEquipDatas.gear[gearNo_] = leftGearData_;
                    }
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    Done(inputResult_);
                    break;

                case SimOrbChangeDialogWindowState.CallBackRemove:
                    // Set explicitly because this case is entered by a jump from Waiting, where
                    // phase still holds the Waiting value.
                    phase = (int)SimOrbChangeDialogWindowState.CallBackRemove;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    phase++;
                    break;
                case SimOrbChangeDialogWindowState.WaitChangeRequest:
                    if (orbEquipRequest_ != null)
                    {
                        // Returning with phase unchanged brings later calls back here until the
                        // request finishes.
                        if (orbEquipRequest_.request.isDone == false)
                        {
                            return;
                        }
                        // On failure nothing is stored, but the window still ends with a Close
                        // result.
                        if (orbEquipRequest_.isSuccess)
                        {
                            //主人公データの武具を差し替え
                            equipHunterUpdate(rightGearData_);

                            // The list entry and any matching hunter slots now share this one
                            // object.
                            SimParamManager.jsonEquipDatas.gear[gearNo_] = rightGearData_;

                            SimParamManager.isOrbEquip = true;

                        }

                        orbEquipRequest_ = null;

                        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Close };
                    }
                    Done(inputResult_);
                    break;
                default:
                    break;
            }

        }

        private void addCallback_()
        {
            view_.gearEquipChange.buttonOk.onPressOn += OnPressOk;
            view_.gearEquipChange.buttonCancel.onPressOn += OnPressCansel;
        }

        private void removeCallback_()
        {
            view_.gearEquipChange.buttonOk.onPressOn -= OnPressOk;
            view_.gearEquipChange.buttonCancel.onPressOn -= OnPressCansel;
        }

        private void OnPressOk(int buttonNo)
        {
            ChangeOrbRequest(rightGearData_);
        }


        private void OnPressCansel(int buttonNo)
        {
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Close };
        }

        /// <summary>
        /// Builds the equip string as the gear's unique ID followed by four orb unique IDs, each
        /// ending in a comma, and creates the request from it. Reading stops at the first empty
        /// slot, so later slots stay 0. For example, gear 100 with orbs 5, 7 and then null gives
        /// "100,5,7,0,0,". Both arrays hold four entries, so the gear is expected to carry at most
        /// four orbs.
        /// </summary>
        private void ChangeOrbRequest(SimJsonGearData gearData)
        {
            string equip;
            long[] tEquip = new long[4];
            setUniqueId_ = new long[4];

            //装備武器
            equip = gearData.uniqueId.ToString() + ",";

            //オーブ設定
            for (int i = 0; i < gearData.orb.Length; i++)
            {
                if (gearData.orb[i] == null)
                {
                    break;
                }
                //セットされているオーブ装備を保存
                setUniqueId_[i] = gearData.orb[i].uniqueId;

                tEquip[i] = gearData.orb[i].uniqueId;
            }

            //ここから現在装備しているオーブユニークID取得
            for (int i = 0; i < 4; i++)
            {
                equip = equip + tEquip[i].ToString() + ",";
            }

            //リクエスト作成
            orbEquipRequest_ = new SimSeqHttpRequestOrbEquip { equip = equip };
        }

        //オーブの装着チェック用
        private bool IsEquipOrb(long uniqueId, SimJsonGearData gearData)
        {
            //まだ装備中のオーブチェック
            foreach (SimJsonGearData jsonData in SimParamManager.jsonEquipDatas.gear)
            {
                // Returns false when uniqueId sits in any gear other than the one whose uniqueId
                // matches gearData; a null gearData makes every gear count.
                foreach (SimJsonOrbData orb in jsonData.orb)
                {
                    if (orb == null)
                    {
                        continue;
                    }
                    if (gearData != null)
                    {
                        if (gearData.uniqueId == jsonData.uniqueId)
                        {
                            continue;
                        }
                    }

                    if (orb.uniqueId == uniqueId)
                    {
                        //装備済みである
                        return false;
                    }
                }
            }
            //オーブ付け変え中のチェック
            for (int i = 0; i < setUniqueId_.Length; i++)
            {
                // IDs recorded by the last ChangeOrbRequest also count as taken; true comes back
                // only when the ID is in neither place.
                if (uniqueId == setUniqueId_[i])
                {
                    //装備済みである
                    return false;
                }
            }

            return true;

        }
        //主人公用武具の更新
        private void equipHunterUpdate(SimJsonGearData gearData)
        {
            //各デッキ
            for (int i = 0; i < SimParamManager.jsonDeckDatas.Length; i++)
            {
                //各ハンター
                for (int j = 0; j < SimParamManager.jsonDeckDatas[i].hunterData.Length; j++)
                {
                    updateHunterCheck(gearData, SimParamManager.jsonDeckDatas[i].hunterData[j]);
                }
            }
        }
        /// <summary>
        /// Each of the four slots whose uniqueId matches is pointed at gearData itself; all four
        /// slots must be non-null because uniqueId is read on each.
        /// </summary>
        private void updateHunterCheck(SimJsonGearData gearData, SimJsonHunterData hunter)
        {

            //武具変更
            if (hunter.weapon.uniqueId == gearData.uniqueId)
            {
                hunter.weapon = new SimJsonGearData();
                hunter.weapon = gearData;
            }
            //頭
            if (hunter.helmet.uniqueId == gearData.uniqueId)
            {
                hunter.helmet = new SimJsonGearData();
                hunter.helmet = gearData;
            }
            //胴
            if (hunter.armor.uniqueId == gearData.uniqueId)
            {
                hunter.armor = new SimJsonGearData();
                hunter.armor = gearData;
            }
            //腕
            if (hunter.gauntlet.uniqueId == gearData.uniqueId)
            {
                hunter.gauntlet = new SimJsonGearData();
                hunter.gauntlet = gearData;
            }
        }
    }
}
