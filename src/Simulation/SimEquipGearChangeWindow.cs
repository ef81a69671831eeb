/*
 * Drives a gear-change window that swaps the gear in one slot of one hunter in a deck for another
 * gear, then writes the deck to the server. cmdCreate first waits for the view to build the
 * window, and during a tutorial it points an arrow at OK. cmdInput is a phase machine. It
 * subscribes the OK and Cancel callbacks, then follows whichever pending object the callbacks set:
 * a yes/no dialog when the gear is worn by another hunter, or an equipment-change request. It ends
 * with a result for the caller. The local deck data in SimParamManager is edited before the
 * request is sent, and it is replaced by the server's deck data once the request is done.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimEquipGearChangeWindow : SimWindowBase
    {
        //------------------------------------------------
        // メンバー
        //------------------------------------------------
        private SimEquipGearChangeView	view_;
        //
        private SimWindowInputResult	inputResult_;
        /// <summary>
        /// Set by OnPressOk when the chosen gear is already worn in the deck. While it is non-null,
        /// phase 1 moves to case 100 to wait for the answer.
        /// </summary>
        private SysCommandRequest		cmdRequest_;
        private int						questId_;            
        private SimJsonGearData			leftGearData_;
        private SimJsonGearData			rightGearData_;
        private int						deckId_;
        private int						hunterId_;
        private int						gearType_;
        /// <summary>
        /// Built by requestChangeEquip. While it is non-null, phase 1 moves to case 200, and phase
        /// 201 polls it until it completes.
        /// </summary>
        private SimSeqHttpRequestChangeEquip	changeRequest_;

        //================================================
        //! コンストラクタ
        //================================================
        public SimEquipGearChangeWindow( SimJsonGearData leftGear , SimJsonGearData rightGear , int deckId , int hunterId)
        {
            leftGearData_							= leftGear;
            rightGearData_							= rightGear;
            deckId_                                 = deckId;
            hunterId_								= hunterId;
        }
        //================================================
        // 初期化時
        //================================================
        public override SimViewBase OnInitialize()
        {
            // Uses the default Gear window type, so this window always gets the gear prefab and
            // Setup.
            view_									= new SimEquipGearChangeView(leftGearData_, rightGearData_);
            return view_;
        }
        //================================================
        //! 生成時の振る舞い
        //================================================
        public override void cmdCreate()
        {
            switch( phase )
            {
                case 0:
                    //--------------------------------------------
                    // CreateCommandの終了を待つ。
                    //--------------------------------------------
                    WaitCommand( view_ , view_.cmdCreate );					
                    phase ++;
                    break;
                case 1:
                    // Only in the equipment-change option tutorial: Cancel is disabled, so OK is
                    // the only way forward.
                    if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE)) {
                        view_.gearEquipChange.buttonCancel.isEnable = false;
                        UnityEngine.Vector2 position = new UnityEngine.Vector2 (0,20);
                        // The arrow is created as a child of the OK button, 20 units above it.
                        WaitCommand(SimUIManager.tutorialArrow , SimUIManager.tutorialArrow.cmdCreateAsChild , view_.gearEquipChange.buttonOk.transform , true , position );

                    }
                    Done();
                    break;
            }
        }
        //================================================
        //! 入力時の振る舞い
        //================================================
        public override void cmdInput()
        {
            switch( phase )
            {
                case 0:
                    //--------------------------------------------
                    ///入力要求を出す前の準備を。
                    ///SimViewBase::InputSequenceで処理される。
                    //--------------------------------------------
                    phase					= 0;
                    // Cleared on each new input cycle so that a result or request from an earlier
                    // cycle does not steer phase 1.
                    inputResult_			= null;
                    cmdRequest_				= null;
                    changeRequest_			= null;
                    // The callbacks stay attached only while input is open. Every exit path below
                    // removes them before finishing or waiting.
                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    phase ++;
                    break;
                case 1:
                    //--------------------------------------------
                    //! 入力要求処理中
                    //--------------------------------------------
                    if( cmdRequest_ != null )
                        goto case 100;
                    else if( changeRequest_ != null )
                        goto case 200;
                    else if( inputResult_ == null ) {
                        // Reached only when no dialog or server request is pending and no button
                        // has set a result. In that case the UI manager's pending result is taken,
                        // and if there is none the phase is polled again.
                        inputResult_				= SimUIManager.inputResult;
                        if( inputResult_ == null )	break;
                        else if( inputResult_.changeType == SimWindowChangeType.Top ){
                            // A Top result also makes the first hunter of this deck the player's
                            // hunter before the window closes.
                            changePlayerHunterRequest();
                        }
                    }
                    // Any result already set by Cancel, or taken above, ends the input here.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    Done(inputResult_);				
                    break;
                case 100:
                    //--------------------------------------------
                    ///確認ダイアログの結果を待つ
                    //--------------------------------------------
                    phase								= 100;
                    // Callbacks are removed before waiting so that further presses cannot start
                    // another dialog or request while the dialog is open.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest( cmdRequest_ );
                    phase ++;
                    break;
                case 101:
                    inputResult_ = cmdRequest_.result as SimWindowInputResult;
                    // Yes trades the gear and then continues to case 200 through the goto after
                    // the switch. No and every other answer finish here.
                    switch( (int)cmdRequest_.result )
                    {
                        case SimDialogResult.Yes:
                            tradeGearData ();
                            break;
                        case SimDialogResult.No:
                        {
                            // No closes the window without changing any equipment.
                            inputResult_ = new SimWindowInputResult();
                            inputResult_.changeType = SimWindowChangeType.Close;
                            goto default;
                        }
                        default:
                        {
                            if (inputResult_ != null) Done(inputResult_);
                            return;
                        }
                    }
                    goto case 200;
                case 200:
                    // Entered directly from phase 1 when OK sent the request without a dialog, or
                    // from case 101 after a trade.
                    phase								= 200;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    phase ++;
                    break;
                case 201:
                    if( changeRequest_ != null ){
                        // Stays in phase 201 until the HTTP request reports done.
                        if(changeRequest_.request.isDone ==false )break;
                        // The server's deck list replaces the local one, including the slots that
                        // changeEquip or tradeEquip edited before the request.
                        SimParamManager.jsonDeckDatas = changeRequest_.jsonResult.deckData;
						// A zero tutorial id in the reply leaves the stored login value unchanged.
						if(changeRequest_.jsonResult.nextTutorialId != 0){
                            SimParamManager.jsonLoginData.nextTutorialId = changeRequest_.jsonResult.nextTutorialId;
                        }
						changeRequest_ = null;
                    }
                    // Finishes with the Back result set by OnPressOk or tradeGearData.
                    Done(inputResult_);
                    break;
            }
        }
        private void addCallback_()
        {
            // OnPressOk and OnPressCansel only set fields. cmdInput's phase 1 acts on them on its
            // next call.
            view_.gearEquipChange.buttonOk.onPressOn += OnPressOk;
            view_.gearEquipChange.buttonCancel.onPressOn += OnPressCansel;
        }
        private void removeCallback_()
        {
            view_.gearEquipChange.buttonOk.onPressOn -= OnPressOk;
            view_.gearEquipChange.buttonCancel.onPressOn -= OnPressCansel;
        }
        private void OnPressOk( int buttonNo )
        {
            // If no hunter in the deck wears the right gear, the swap is done at once. Otherwise a
            // Yes/No dialog is opened, and the trade waits for its answer in case 101.
            SimJsonHunterData diffHunterData = checkEquipHunter (rightGearData_);
            if (diffHunterData == null) {
                changeEquip (rightGearData_);
                requestChangeEquip ();
                inputResult_ = new SimWindowInputResult ();
                inputResult_.changeType = SimWindowChangeType.Back;
            }else{
                cmdRequest_							= SimSeqMessageDialog.CreateYesNo( SysTextData.GetText("equip_change_text02") , SysUIPanelId.Dialog ).request;
            }
            // The tutorial arrow is removed on any OK press, whether or not a dialog follows.
            if (SimUIManager.tutorialArrow != null) {
                WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
            }
        }
        private void OnPressCansel(int buttonNo)
        {
            // Closing through Cancel touches neither the deck data nor the server.
            inputResult_							= new SimWindowInputResult();
            inputResult_.changeType					= SimWindowChangeType.Close;
        }

        private void tradeGearData()
        {
            // The owner is looked up again so that the trade uses the deck data as it is when Yes
            // is chosen.
            SimJsonHunterData diffHunterData = checkEquipHunter (rightGearData_);
            tradeEquip (diffHunterData, rightGearData_);
            requestChangeEquip ();
            inputResult_							= new SimWindowInputResult();
            inputResult_.changeType					= SimWindowChangeType.Back;
        }

        private void changeEquip(SimJsonGearData gearData){
            // The slot is chosen from the type of the left gear, and the right gear is placed into
            // it. If the left gear has no base data, nothing changes.
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData (leftGearData_);
            if (baseData == null) {
                return;
            }

            // Every type at or above GEAR_TYPE_W_ALL counts as a weapon. The armor slots need
            // exact type matches, so any other type leaves the deck unchanged.
            if (baseData.type >= GameDef.GEAR_TYPE_W_ALL) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon = gearData;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_HEAD) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet = gearData;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_BODY) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor = gearData;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_ARM) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet = gearData;
            }
        }
        private void tradeEquip(SimJsonHunterData hunterData, SimJsonGearData gearData){
            // The current hunter gets the gear, and the hunter who wore it gets a new gear entry
            // with a fixed id and uniqueId 0 in the same slot.
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData (leftGearData_);
            if (baseData == null) {
                return;
            }

            if (baseData.type >= GameDef.GEAR_TYPE_W_ALL) {
                // Weapon id by index in the deck: index 1 gives 1130000000, index 2 gives
                // 1140000000, and any other index, including 0 for the first hunter or a hunter
                // not found, gives 1110000000.
                int calcHunterId = getHunterId (hunterData);
                int hunterWeaponId = 1110000000;
                if (calcHunterId == 1) {
                    hunterWeaponId = 1130000000;
                }else if(calcHunterId == 2) {
                    hunterWeaponId = 1140000000;
                }
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon = gearData;
                // A new object is assigned rather than edited in place, because the old object is
                // now the current hunter's gear.
                hunterData.weapon = new SimJsonGearData ();
                hunterData.weapon.id = hunterWeaponId;
                hunterData.weapon.uniqueId = 0;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_HEAD) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet = gearData;
                hunterData.helmet = new SimJsonGearData ();
                hunterData.helmet.id = 1010000000;
                hunterData.helmet.uniqueId = 0;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_BODY) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor = gearData;
                hunterData.armor = new SimJsonGearData ();
                hunterData.armor.id = 1020000000;
                hunterData.armor.uniqueId = 0;
            } else if( baseData.type == GameDef.GEAR_TYPE_G_ARM) {
                SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet = gearData;
                hunterData.gauntlet = new SimJsonGearData ();
                hunterData.gauntlet.id = 1030000000;
                hunterData.gauntlet.uniqueId = 0;
            }
        }
        private int getHunterId(SimJsonHunterData hunterData){
            // Compares by reference, so hunterData must come from this deck's array. Returns 0
            // when no match is found.
            for (int i = 0; i < SimParamManager.jsonDeckDatas [deckId_].hunterData.Length; i++) {
                if (SimParamManager.jsonDeckDatas [deckId_].hunterData [i] == hunterData) {
                    return i;
                }
            }
            return 0;
        }
        private void requestChangeEquip(){
            changeRequest_ = null;
            string equip = string.Empty;
            // Deck number is 1-based, followed by gender and four uniqueIds for each hunter, each
            // with a trailing comma. For example, deck 0 with one hunter of gender 1 and ids 5, 6,
            // 7, 8 gives "1,1,5,6,7,8,".
            equip += (deckId_ + 1) + ",";
            foreach (var v in SimParamManager.jsonDeckDatas[deckId_].hunterData) {
                equip += v.gender + ",";
                equip += v.weapon.uniqueId + ",";
                equip += v.helmet.uniqueId + ",";
                equip += v.armor.uniqueId + ",";
                equip += v.gauntlet.uniqueId + ",";
            }

            // Setting this field is what moves cmdInput to the waiting phases.
            changeRequest_ = new SimSeqHttpRequestChangeEquip (){ equip = equip , deckNo = deckId_ + 1};
        }
        private SimJsonHunterData checkEquipHunter( SimJsonGearData gearData){
            // Checks every hunter in the deck, including the one being edited, and returns the
            // first whose weapon, helmet, armor or gauntlet has the same uniqueId.
            foreach (var v in SimParamManager.jsonDeckDatas[deckId_].hunterData) {
                if (v.weapon.uniqueId == gearData.uniqueId) {
                    return v;
                }
                if (v.helmet.uniqueId == gearData.uniqueId) {
                    return v;
                }
                if (v.armor.uniqueId == gearData.uniqueId) {
                    return v;
                }
                if (v.gauntlet.uniqueId == gearData.uniqueId) {
                    return v;
                }
            }
            return null;
        }
        private void changePlayerHunter()
        {
            // deckNo is stored 1-based, while jsonDeckDatas is indexed from 0.
            SimParamManager.jsonHome.userParam.deckNo = deckId_ + 1;
            SimParamManager.jsonPlayerData.hunter = SimParamManager.jsonDeckDatas [deckId_].hunterData [0];
        }

        private void changePlayerHunterRequest(){
            changePlayerHunter ();
            // The request is only sent when no next tutorial id is stored.
            if (SimParamManager.jsonLoginData.nextTutorialId == 0) {
                string equip = string.Empty;
                // Unlike requestChangeEquip, this string covers every deck, with each block opened
                // by its 1-based deck number.
                for (int deck = 0; deck < SimParamManager.jsonDeckDatas.Length; deck++) {
                    equip += (deck + 1) + ",";
                    foreach (var v in SimParamManager.jsonDeckDatas[deck].hunterData) {
                        equip += v.gender + ",";
                        equip += v.weapon.uniqueId + ",";
                        equip += v.helmet.uniqueId + ",";
                        equip += v.armor.uniqueId + ",";
                        equip += v.gauntlet.uniqueId + ",";
                    }
                }
                SimSeqHttpRequestChangeEquip httpRequest = new SimSeqHttpRequestChangeEquip (){ equip = equip , deckNo = SimParamManager.jsonHome.userParam.deckNo};
                // Runs the request as a sequence within the same cmdInput call that then ends the
                // input. Its result is not read here.
                WaitSequence(httpRequest);
            }
        }
    }
}
