/*
 * Runs the equipment detail screen for the three hunters of one deck. It builds the hunter detail
 * view, wires up its buttons, and runs an input state machine in cmdInput whose phase value
 * selects the current step. The transition buttons never switch windows themselves. They only set
 * inputResult_, _cmdChangeDialog or _changeRequest, and phase 1 turns whichever is set into a
 * window change, a recommend dialog wait or an equip request wait. When gear differs from a
 * snapshot taken before leaving or before a request, AbilityGearBaseSet loads the before and after
 * ability data, and phases 100 to 104 play a lost-then-gained ability animation that a screen
 * change or new input can cut short. The optional equip tutorial moves tutorialPhase_ through
 * fixed stages, limiting which buttons respond and advancing as each scenario is destroyed.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  // 装備詳細画面
  public class SimEquipDetailWindow : SimWindowBase
  {
    /// <summary>
    /// Tutorial stages held in tutorialPhase_. cmdInput also reuses TUTORIAL_PHASE_INIT,
    /// TUTORIAL_PHASE_RE, TUTORIAL_PHASE_BACK and TUTORIAL_PHASE_BURST_INIT as its phase values 0,
    /// 100, 200 and 300. Cases 100 and 200 are written as plain numbers, so changing RE or BACK
    /// would send the jumps that assign them to a case label that no longer matches.
    /// </summary>
    private const int TUTORIAL_PHASE_INIT=0;
    private const int TUTORIAL_PHASE_RE=100;
    private const int TUTORIAL_PHASE_BACK=200;
    private const int TUTORIAL_PHASE_BURST_INIT=300;
    private const int TUTORIAL_PHASE_BURST=350;
    private const int TUTORIAL_PHASE_ABILITY_INIT=400;
    private const int TUTORIAL_PHASE_ABILITY=450;
    private const int TUTORIAL_PHASE_END=900;

    /// <summary>
    /// Slot indexes for beforeGearData_, in the same order as the plate buttonNo values the
    /// handlers switch on (0 weapon, 1 helmet, 2 armor, 3 gauntlet). GEAR_TYPE_NONE records that
    /// AbilityGearBaseSet found no changed slot.
    /// </summary>
    private const int GEAR_TYPE_NONE=-1;
    private const int GEAR_TYPE_WEAPON=0;
    private const int GEAR_TYPE_HELMET=1;
    private const int GEAR_TYPE_ARMOR=2;
    private const int GEAR_TYPE_GAUNTLET=3;

    /// <summary>
    /// Data of the hunter shown now. It is reassigned from SimParamManager.jsonDeckDatas after a
    /// return from another window, after a successful request, and after a scroll to another
    /// hunter.
    /// </summary>
    private SimJsonHunterData hunterData_;
    /// <summary>
    /// Holds only the four gear uniqueIds of the shown hunter, copied as values. This lets cmdShow
    /// tell whether gear changed while another window was open, even if the hunter object was
    /// replaced.
    /// </summary>
    private SimJsonHunterData initHunterData_;
    private SimHunterDetailView view_;
    private SimWindowInputResult inputResult_;
    private int deckId_;
    private int hunterId_;
    /// <summary>
    /// Current tutorial stage, one of the TUTORIAL_PHASE_* values. It only moves while the equip
    /// change tutorial is active.
    /// </summary>
    private int tutorialPhase_;
    /// <summary>
    /// Maps a hunter id from 0 to 2 to that hunter's model index in view_.equipModel.huntersModel.
    /// It is built once, in the constructor.
    /// </summary>
    private int[] refHunterId_;
    /// <summary>
    /// Set when a gear change has been detected, so the next pass through cmdInput phase 0 jumps
    /// straight to the ability animation in phase 100.
    /// </summary>
    private bool isChangeGear_;
    /// <summary>
    /// Set by the recommend and release-all edits. It suppresses the ability animation for that
    /// change and is cleared when the request succeeds in phase 201.
    /// </summary>
    private bool isFullChangeGear_;
    /// <summary>
    /// Slot that AbilityGearBaseSet found changed; phase 100 reads it to decide isRemove_.
    /// </summary>
    private int changeGearType_;
    /// <summary>
    /// When set, the animation stops after showing the lost ability and does not go on to show a
    /// gained one.
    /// </summary>
    private bool isRemove_;
    /// <summary>
    /// Ability entries before and after the change. originAbilityBase_ stays null when no slot
    /// differed, and phase 100 then skips the animation.
    /// </summary>
    private SimJsonGearAwakeBaseData originAbilityBase_;
    private SimJsonGearAwakeBaseData changeAbilityBase_;
    /// <summary>
    /// Selects the detail display: 0, 1 or 2. Outside the tutorial OnPressAbility cycles it; inside
    /// the tutorial TutorialScenarioSetup sets it.
    /// </summary>
    private int detailType_;
    private SimSeqScenario tutorialScenario_;
    /// <summary>
    /// Raised by handlers that change what is on screen (hunter scroll, gender, zoom, detail type).
    /// Phases 101 and 102 read it to end a running ability animation early.
    /// </summary>
    private bool isAnimStop_;
    /// <summary>
    /// Set when the detail type returns to 0. HunterParamUpDate flips the models back once their
    /// move animations have finished, then clears it.
    /// </summary>
    private bool isFlipPossible_;
    /// <summary>
    /// Pending recommend dialog request. While it is non-null, phase 1 moves to phase 300 to wait
    /// on it.
    /// </summary>
    private SysCommandRequest _cmdChangeDialog;
    /// <summary>
    /// Gear references taken just before leaving for another window or sending an edit, indexed by
    /// GEAR_TYPE_*. The entries start null, so AbilityGearBaseSet relies on one of those snapshots
    /// having been taken first.
    /// </summary>
    private SimJsonGearData[] beforeGearData_ = new SimJsonGearData[4];
    /// <summary>
    /// Pending equip request built by requestChangeEquip. While it is non-null, phase 1 moves to
    /// phase 200; phase 201 clears it once the request is done.
    /// </summary>
    private SimSeqHttpRequestChangeEquip _changeRequest;
    /// <summary>
    /// Deck edited by the recommend and release actions. It refers to the entry inside
    /// SimParamManager.jsonDeckDatas, not to a copy.
    /// </summary>
    private SimJsonDeckData _strongDeckData;

    /// <summary>
    /// Keeps the caller's hunter object by reference but copies only the gear uniqueIds into a
    /// fresh snapshot. Later changes to hunterData_ therefore leave untouched the values that
    /// cmdShow compares against.
    /// </summary>
    public SimEquipDetailWindow(SimJsonHunterData hunterData,int deckId,int hunterId)
    {
      hunterData_ = hunterData;
      initHunterData_ = new SimJsonHunterData ();
      initHunterData_.weapon.uniqueId = hunterData_.weapon.uniqueId;
      initHunterData_.helmet.uniqueId = hunterData_.helmet.uniqueId;
      initHunterData_.armor.uniqueId = hunterData_.armor.uniqueId;
      initHunterData_.gauntlet.uniqueId = hunterData_.gauntlet.uniqueId;
      deckId_ = deckId;
      hunterId_ = hunterId;
      SetRefHunterId();
    }

    /// <summary>
    /// Rotates hunter ids so the opening hunter gets model index 0 and the others follow in order,
    /// wrapping after 2. Example with hunterId_ 1: id 1 gets 0, id 2 gets 1, then the counter wraps
    /// to 0 and id 0 gets 2. Later scrolling changes hunterId_ but is looked up through this same
    /// table.
    /// </summary>
    private void SetRefHunterId()
    {
      refHunterId_ = new int[3];
      int huntId = hunterId_;
      for(int i=0;i<3;i++)
      {
        refHunterId_[huntId] = i;
        huntId++;
        if(huntId>2) huntId = 0;
      }
    }

    // 初期化時に呼ばれる
    public override SimViewBase OnInitialize()
    {
      // The title depends on the hunter that opened the screen; HunterParamUpDate changes it when
      // the centered hunter changes.
      menuTitle = GetTitleText(hunterId_);
      tutorialPhase_ = TUTORIAL_PHASE_INIT;
      // 生成したView実体を返す
      view_ = new SimHunterDetailView (SimHunterDetailView.DetailType.Equip);
      // Reset the animation and flip state so an initialized window starts at detail type 0 with
      // no pending ability animation.
      isChangeGear_ = false;
      isFullChangeGear_ = false;
      isRemove_ = false;
      isFlipPossible_ = false;
      detailType_ = 0;
      return view_;
    }

    public override void cmdCreate()
    {
      // Phase 0 waits for the view's own creation command. Phase 1 fills the view only after that
      // wait, so the view parts it touches already exist.
      switch (phase) {
      // View作成開始
      case 0:
        WaitCommand (view_, view_.cmdCreate);
        phase++;
        break;

      // 装備データの表示
      case 1:
        view_.Setup (hunterData_,deckId_,hunterId_);
        view_.playerInfo.gameObject.SetActive(false);
        view_.changeSubMenuSprite(hunterData_.gender);
        // On first entry to the equip tutorial, the menu buttons are disabled, and TutorialEnable
        // leaves only the first plate usable because its loop skips index 0. The arrow is attached
        // to that plate's equip button, the one the tutorial wants pressed.
        if (SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) && tutorialPhase_==TUTORIAL_PHASE_INIT) {
          SimUIManager.menuButtons.isEnable=false;
          TutorialEnable();
          Vector2 arrowPos=new Vector2(0.0f,15.0f);
          WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild,view_.equipPlates.equipPlates[0].buttonEquip.transform,false,arrowPos);
        }
        Done();
        break;
      }
    }

    public override void cmdShow()
    {
      // The first argument tells how this window was reached; only a return from another window
      // refreshes the data.
      SimWindowChangeType type = (SimWindowChangeType)args [0];
      if (type == SimWindowChangeType.Back) {
        // Skipped after a recommend or release edit, whose change phase 201 handles instead. A
        // difference in any of the four slot uniqueIds prepares the ability animation, which
        // relies on the beforeGearData_ filled by the handler that opened the other window.
        if (isFullChangeGear_ == false) {
          // 装備を変更していた場合、表示アビリティ変更演出を行う
          if(initHunterData_.weapon.uniqueId!=SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].weapon.uniqueId
          || initHunterData_.helmet.uniqueId!=SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].helmet.uniqueId
          || initHunterData_.armor.uniqueId!=SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].armor.uniqueId
          || initHunterData_.gauntlet.uniqueId!=SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].gauntlet.uniqueId)
          {
            AbilityGearBaseSet();
            isChangeGear_ = true;
          }
        }
        // Re-read from the global deck data, since the other window may have replaced it. The
        // snapshot is then refreshed so the next comparison starts from the current gear.
        hunterData_ = SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_];
        initHunterData_.weapon.uniqueId = hunterData_.weapon.uniqueId;
        initHunterData_.helmet.uniqueId = hunterData_.helmet.uniqueId;
        initHunterData_.armor.uniqueId = hunterData_.armor.uniqueId;
        initHunterData_.gauntlet.uniqueId = hunterData_.gauntlet.uniqueId;
        view_.Setup (hunterData_,deckId_,hunterId_);
        changePlayerHunter ();
      }
      // チッカー設定
      SimUIManager.ticker.Setup (TickerDef.EQUIP_GEAR_CHANGE);
      // 親メソッドをコール
      SelfCommand (base.cmdShow, args [0]);
      Done();
    }

    public override void cmdInput()
    {
      // The loop lets one call run several phases. A case that sets isNext runs its new phase at
      // once, while a plain break leaves the phase for the next call.
      bool isNext = true;
      while (isNext) {
        isNext = false;
        switch (phase) {
        // 入力受付の初期化
        case 0:
          // Phase 0 clears the previous result and any pending dialog, then subscribes the
          // buttons. Every case shown that returns here unsubscribes first, so subscriptions stay
          // paired with addCallback_.
          inputResult_ = null;
          _cmdChangeDialog = null;
          isAnimStop_ = false;
          addCallback_();
          SimUIManager.BeginAcceptButtonPress ();//タップ受付開始
          // On first entry in the tutorial, the opening scenario is waited on and the stage moves
          // to TUTORIAL_PHASE_RE. On the next entry to phase 0, the ability button area is
          // highlighted and the next scenario is only stored, not waited on; TutorialArrowSetup
          // polls it later.
          if (SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) && tutorialPhase_==TUTORIAL_PHASE_INIT) {
            WaitSequence (new SimSeqScenario (10008));
            tutorialPhase_=TUTORIAL_PHASE_RE;
            SimUIManager.menuTitle.cmdDim();
          }
          else if (SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) && tutorialPhase_==TUTORIAL_PHASE_RE) {
            SimUIManager.tutorialArea.setSave(0,view_.buttonAbility.buttonRoot,180,80,Vector2.zero);
            tutorialScenario_=new SimSeqScenario (10009);
            tutorialPhase_=TUTORIAL_PHASE_BACK;
            TutorialEnable();
            SimUIManager.menuTitle.cmdDim();
          }
          // With no detected gear change, go to phase 1. Otherwise consume the flag and go
          // straight to the ability animation in phase 100 during the same call.
          if (isChangeGear_ == false) {
            phase++;
            break;
          }
          isChangeGear_ = false;
          phase = TUTORIAL_PHASE_RE;
          isNext = true;
          break;
        // 入力待ち
        case 1:
          // Phase 1 runs on every call. It first updates the tutorial arrow, the hunter scroll and
          // the flip state, then checks the pending actions in priority order: dialog, then equip
          // request, then window transition.
          TutorialArrowSetup();
          HunterParamUpDate ();
          if (_cmdChangeDialog != null) {
            phase = TUTORIAL_PHASE_BURST_INIT;
            isNext = true;
            break;
          }
          if (_changeRequest != null) {
            phase = TUTORIAL_PHASE_BACK;
            isNext = true;
            break;
          }
          // A handler may already have set inputResult_. Otherwise the UI manager's result is
          // taken, and the phase stays at 1 while there is none. A Top transition sends the full
          // equipment request before leaving.
          if (inputResult_ == null) {
            inputResult_ = SimUIManager.inputResult;
            if (inputResult_ == null) break;
            if (inputResult_.changeType == SimWindowChangeType.Top) {
              changePlayerHunterRequest ();
            }
          }
          removeCallback_ ();
          SimUIManager.EndAcceptButtonPress ();//タップ受付終
          Done (inputResult_);
          break;
        // 装備変更時のアビリティ表示演出開始
        case 100:
          // Phase 100 decides, from the newly equipped item's id, whether this change only removes
          // an ability. Each slot has a fixed list of ids that set isRemove_.
          isRemove_ = false;
          switch(changeGearType_)
          {
          case GEAR_TYPE_WEAPON:
            if (SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].weapon.id == 1110000000
                || SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].weapon.id == 1130000000
                || SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].weapon.id == 1140000000) {
              isRemove_ = true;
            }
            break;
          case GEAR_TYPE_HELMET:
            if (SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].helmet.id == 1010000000) {
              isRemove_ = true;
            }
            break;
          case GEAR_TYPE_ARMOR:
            if (SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].armor.id == 1020000000) {
              isRemove_ = true;
            }
            break;
          case GEAR_TYPE_GAUNTLET:
            if (SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].gauntlet.id == 1030000000) {
              isRemove_ = true;
            }
            break;
          }

          // An empty abilityName means the old gear had no awake entries (see GetAwakeBaseData),
          // so only the gained ability is shown and phase 101 is skipped. A null
          // originAbilityBase_ means no slot differed, so input restarts at phase 0.
          if (originAbilityBase_ != null) {
            if (originAbilityBase_.abilityName == string.Empty) {
              view_.equipAbility.SetUpAbility (changeAbilityBase_);
              view_.equipAbility.upObject.SetActive (true);
              view_.equipAbility.upAnimation.animation.PlayForward();
              phase = 102;
              isNext = true;
              break;
            }
            view_.equipAbility.SetDownAbility (originAbilityBase_);
            view_.equipAbility.downObject.SetActive (true);
            view_.equipAbility.downAnimation.animation.PlayForward();
          } else {
            removeCallback_ ();
            SimUIManager.EndAcceptButtonPress ();//タップ受付終
            phase = TUTORIAL_PHASE_INIT;
            isNext = true;
            break;
          }
          phase++;
          break;
        // 変更前アビリティ表示から変更後アビリティ表示へ切り替え
        case 101:
          // Phase 101 waits for the lost-ability animation. A screen change ends the effect
          // through phase 103. Any input ends it and transitions through phase 104, and both
          // checks come before waiting on the animation.
          HunterParamUpDate ();
          if (isAnimStop_) {
            phase = 103;
            isNext = true;
            break;
          }
          if (inputResult_ == null) {
            inputResult_ = SimUIManager.inputResult;
          }
          if (inputResult_ != null) {
            phase = 104;
            isNext = true;
            break;
          }
          // 現在の表示アビリティが終了するまでループ
          if (view_.equipAbility.downAnimation.animation.isPlaying) break;
          // For a removal, hide the down panel and return to input without showing a gained
          // ability. Otherwise swap to the up panel for the new ability.
          if (isRemove_) {
            view_.equipAbility.downObject.SetActive (false);
            removeCallback_ ();
            SimUIManager.EndAcceptButtonPress ();//タップ受付終
            phase = TUTORIAL_PHASE_INIT;
            isNext = true;
            break;
          } else {
            view_.equipAbility.downObject.SetActive (false);
            view_.equipAbility.SetUpAbility (changeAbilityBase_);
            view_.equipAbility.upObject.SetActive (true);
            view_.equipAbility.upAnimation.animation.PlayForward();
          }
          phase++;
          break;
        // 変更後アビリティ表示の終了待ち
        case 102:
          // Phase 102 works like phase 101 but waits for the gained-ability animation, then moves
          // on to phase 103 when it ends.
          HunterParamUpDate ();
          if (isAnimStop_) {
            phase = 103;
            isNext = true;
            break;
          }
          if (inputResult_ == null) {
            inputResult_ = SimUIManager.inputResult;
          }
          if (inputResult_ != null) {
            phase = 104;
            isNext = true;
            break;
          }
          if (view_.equipAbility.upAnimation.animation.isPlaying) break;
          phase++;
          break;
        // アビリティ表示演出の終了
        case 103:
          // Phase 103 hides both panels, unsubscribes and restarts at phase 0, which subscribes
          // again.
          isAnimStop_ = false;
          view_.equipAbility.downObject.SetActive (false);
          view_.equipAbility.upObject.SetActive (false);
          removeCallback_ ();
          SimUIManager.EndAcceptButtonPress ();//タップ受付終
          phase = TUTORIAL_PHASE_INIT;
          isNext = true;
          break;
        // 画面遷移
        case 104:
          // Phase 104 handles input that arrived during the animation the same way phase 1 does,
          // including the full request for a Top transition.
          view_.equipAbility.downObject.SetActive (false);
          view_.equipAbility.upObject.SetActive (false);
          removeCallback_ ();
          SimUIManager.EndAcceptButtonPress ();//タップ受付終
          if (inputResult_.changeType == SimWindowChangeType.Top) {
            changePlayerHunterRequest ();
          }
          Done (inputResult_);
          break;
        // 編集リクエスト
        case 200:
          // Phase 200 unsubscribes so nothing can navigate while the request is outstanding, then
          // moves to phase 201.
          phase = TUTORIAL_PHASE_BACK;
          // リクエスト中は遷移不可
          removeCallback_ ();
          SimUIManager.EndAcceptButtonPress ();//タップ受付終
          phase++;
          break;
        case 201:
          // Phase 201 waits for completion. On result code 0, the response's deck list replaces
          // the global one, and unless this was a recommend or release edit, a changed hunter
          // entry prepares the ability animation. On any other code no deck data is replaced.
          // Either way the request is dropped, and phase 0 runs on the next call.
          if (_changeRequest.request.isDone == false)
            break;
          if (_changeRequest.resCode == 0) {
            // 各種数値関係の計算をしなおし
            SimParamManager.jsonDeckDatas = _changeRequest.jsonResult.deckData;
            if(isFullChangeGear_ == false && (hunterData_!=SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_])){
              AbilityGearBaseSet();
              isChangeGear_ = true;
            }
            isFullChangeGear_ = false;
            hunterData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_];
            view_.Setup (hunterData_,deckId_,hunterId_);
            changePlayerHunter ();
          }
          _changeRequest = null;
          // 編集が終わったら編集できるように
          phase = TUTORIAL_PHASE_INIT;
          break;
        // 強力な装備に変えるダイアログ
        case TUTORIAL_PHASE_BURST_INIT:
          // Phase 300 unsubscribes and waits for the dialog's request to finish, so that phase 301
          // can read its result.
          phase = TUTORIAL_PHASE_BURST_INIT;
          // リクエスト中は遷移不可
          removeCallback_ ();
          SimUIManager.EndAcceptButtonPress ();//タップ受付終
          // 完了イベント
          WaitRequest (_cmdChangeDialog);
          phase++;
          break;
        // ダイアログからの処理結果取得
        case 301:
          {
            // Done and Release send an equip request that case 1 then picks up. Cancel just
            // returns to input. Any other result leaves the phase at 301, so the result is read
            // again on the next frame.
            SimEquipRecommendDialog.ResultData resultData = (SimEquipRecommendDialog.ResultData)_cmdChangeDialog.result;
            if (resultData.result == SimUIEquipRecommendDialog.ResultType.Done) {
              StrongDeckEdit2 (resultData);
            } else if (resultData.result == SimUIEquipRecommendDialog.ResultType.Release) {
              ReleaseDeckEdit ();
            } else if (resultData.result != SimUIEquipRecommendDialog.ResultType.Cancel)
              break;
            phase = TUTORIAL_PHASE_INIT;
            isNext = true;
            break;
          }
        }
      }
    }

    // ハンター情報の更新
    private void HunterParamUpDate()
    {
      // Restores the flipped model side only after every move animation has finished, so the flip
      // does not happen mid-slide. Clearing the flag makes this happen once per return to detail
      // type 0.
      if (isFlipPossible_ && view_.equipModel.huntersModel [refHunterId_ [hunterId_]].moveAnimation.isPlaying == false
          && view_.gearAbilityPlates.isMoveAnimation () == false
          && view_.gearBurstPlates.isMoveAnimation () == false) {
        SetFlip (true);
        isFlipPossible_ = false;
      }
      // The view's centered hunter changes when the user scrolls. The window then takes that
      // hunter's data, title and snapshot, so a later return compares against the new hunter, and
      // raises isAnimStop_ to end any ability animation for the old hunter.
      if (hunterId_ != view_.equipModel.centerHunterId) {
        hunterId_ = view_.equipModel.centerHunterId;
        SimUIManager.menuTitle.text = GetTitleText (hunterId_);
        menuTitle = GetTitleText (hunterId_);
        hunterData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_];
        initHunterData_.weapon.uniqueId = hunterData_.weapon.uniqueId;
        initHunterData_.helmet.uniqueId = hunterData_.helmet.uniqueId;
        initHunterData_.armor.uniqueId = hunterData_.armor.uniqueId;
        initHunterData_.gauntlet.uniqueId = hunterData_.gauntlet.uniqueId;
        view_.ParamSetup (hunterData_);
        isAnimStop_ = true;
      }
    }

    public override void cmdRelease()
    {
      // Destroys the tutorial arrow, if one exists, before the base release runs.
      if (SimUIManager.tutorialArrow != null) {
        WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
      }
      // 親メソッドをコール
      SelfCommand (base.cmdRelease, SimWindowChangeType.Back);
      Done();
    }

    // ボタンイベントリスナーの設定
    private void addCallback_()
    {
      // Long taps open the gear detail window and are wired only outside the tutorial; taps and
      // the equip button open gear selection. The three buttons of each plate share one buttonNo
      // in plate order, which the handlers map to weapon, helmet, armor and gauntlet.
      int buttonNo = 0;
      foreach (SimUIDetailEquipPlate plate in view_.equipPlates.equipPlates) {
        if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false) {//現在チュートリアルは行われていないか？
          plate.button.onLongTap += OnPressEquip;
          plate.gearIcon.button.onLongTap += OnPressEquip;
        }
        plate.button.onClick += OnPressEquipChange;
        plate.gearIcon.button.onClick += OnPressEquipChange;
        plate.buttonEquip.onPressOn += OnPressEquipChange;
        plate.button.buttonNo = plate.buttonEquip.buttonNo = plate.gearIcon.button.buttonNo = buttonNo++;
      }
      view_.hunterProfile.menuSubSwitch.switchButton.onPressOn += OnPressSwitchSex;
      view_.hunterProfile.zoomButton.onPressOn += OnPressZoom;
      view_.hunterProfile.noneAllButton.onPressOn += OnPressNone;
      view_.hunterProfile.recommendButton.onPressOn += OnPressRecommend;
      view_.buttonAbility.onPressOn += OnPressAbility;
    }

    // ボタンイベントリスナーの削除
    private void removeCallback_()
    {
      // Uses the same tutorial check as addCallback_, so each long-tap subscription has a matching
      // removal.
      foreach (SimUIDetailEquipPlate plate in view_.equipPlates.equipPlates) {
        if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false) {//現在チュートリアルは行われていないか？
          plate.button.onLongTap -= OnPressEquip;
          plate.gearIcon.button.onLongTap -= OnPressEquip;
        }
        plate.button.onClick -= OnPressEquipChange;
        plate.gearIcon.button.onClick -= OnPressEquipChange;
        plate.buttonEquip.onPressOn -= OnPressEquipChange;
      }
      view_.hunterProfile.menuSubSwitch.switchButton.onPressOn -= OnPressSwitchSex;
      view_.hunterProfile.zoomButton.onPressOn -= OnPressZoom;
      view_.hunterProfile.noneAllButton.onPressOn -= OnPressNone;
      view_.hunterProfile.recommendButton.onPressOn -= OnPressRecommend;
      view_.buttonAbility.onPressOn -= OnPressAbility;
    }

    // 装備情報表示ボタンが押された
    private void OnPressEquip(int buttonNo)
    {
      // Ignored while the zoom animation plays, outside detail type 0, or while the model is
      // flipped. Every gear detail window receives the weapon id and gender; only the helmet also
      // receives the face value, and the others pass -1.
      if (view_.hunterProfile.zoomAnimation.isPlaying
        || detailType_!=0
        || view_.equipModel.huntersModel[refHunterId_[hunterId_]].isFlip)
      {
        return;
      }
      switch (buttonNo) {
      case 0:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimGearDetailWindow (hunterData_.weapon, hunterData_.weapon.id,
             hunterData_.gender,hunterData_.weapon.uniqueId,true,-1)
        };
        break;
      case 1:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimGearDetailWindow (hunterData_.helmet, hunterData_.weapon.id,
             hunterData_.gender,hunterData_.helmet.uniqueId,true,hunterData_.face)
        };
        break;
      case 2:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimGearDetailWindow (hunterData_.armor, hunterData_.weapon.id,
             hunterData_.gender,hunterData_.armor.uniqueId,true,-1)
        };
        break;
      case 3:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimGearDetailWindow (hunterData_.gauntlet, hunterData_.weapon.id,
             hunterData_.gender,hunterData_.gauntlet.uniqueId,true,-1)
        };
        break;
      }
      // Snapshot all four slots before leaving. On return, cmdShow may call AbilityGearBaseSet,
      // which compares against these.
      beforeGearData_[GEAR_TYPE_WEAPON] = hunterData_.weapon;
      beforeGearData_[GEAR_TYPE_HELMET] = hunterData_.helmet;
      beforeGearData_[GEAR_TYPE_ARMOR] = hunterData_.armor;
      beforeGearData_[GEAR_TYPE_GAUNTLET] = hunterData_.gauntlet;
    }

    // 変更ボタンが押された
    private void OnPressEquipChange(int buttonNo)
    {
      // Stricter than OnPressEquip: the press is also blocked during the ability animation, while
      // zoomed out (zoomIn inactive), and while the hunter list is scrolling.
      if (view_.hunterProfile.zoomAnimation.isPlaying
        || view_.hunterProfile.animationAbility.isPlaying
        || view_.hunterProfile.zoomIn.gameObject.activeSelf==false
        || detailType_!=0
        || view_.equipModel.huntersModel[refHunterId_[hunterId_]].isFlip
        || view_.equipModel.isScrollMove)
      {
        return;
      }
      // Each slot opens the gear selection window with its own fixed category value, together with
      // this deck and hunter.
      switch (buttonNo) {
      case 0:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimEquipGearSelectWindow (110, deckId_, hunterId_)
        };
        break;
      case 1:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimEquipGearSelectWindow (101, deckId_, hunterId_)
        };
        break;
      case 2:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimEquipGearSelectWindow (102, deckId_, hunterId_)
        };
        break;
      case 3:
        inputResult_ = new SimWindowInputResult () {
          changeType = SimWindowChangeType.Next,
          nextWindow = new SimEquipGearSelectWindow (103, deckId_, hunterId_)
        };
        break;
      }
      beforeGearData_[GEAR_TYPE_WEAPON] = hunterData_.weapon;
      beforeGearData_[GEAR_TYPE_HELMET] = hunterData_.helmet;
      beforeGearData_[GEAR_TYPE_ARMOR] = hunterData_.armor;
      beforeGearData_[GEAR_TYPE_GAUNTLET] = hunterData_.gauntlet;
      // In the tutorial, this press is the step the arrow pointed at, so the arrow is removed.
      if (SimUIManager.tutorialArrow != null) {
        WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
      }
    }

    // 性別切り替えボタンが押された
    private void OnPressSwitchSex(int buttonNo)
    {
      // Writes the toggled gender to hunterData_ and also to the global deck entry, so it survives
      // the next reload from SimParamManager. It then rebuilds the model and the sub menu sprite;
      // isAnimStop_ ends any running ability animation.
      if (view_.equipModel.huntersModel [refHunterId_[hunterId_]].isFlip) { return; }
      isAnimStop_ = true;
      hunterData_.gender = hunterData_.gender == GameDef.GENDER_MALE ? GameDef.GENDER_FAMALE : GameDef.GENDER_MALE;
      SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gender = hunterData_.gender;
      view_.equipModel.huntersModel [refHunterId_[hunterId_]].hunterModel.Setup (hunterData_,null);
      view_.changeSubMenuSprite(hunterData_.gender);
    }

    // 現在使用中のHunter情報の変更(一人目のハンターをプレイヤーのハンターとする)
    private void changePlayerHunter()
    {
      // deckNo is one-based (deckId_ 0 becomes 1). The player's hunter is always the deck's first
      // hunter, whichever hunter is shown.
      SimParamManager.jsonHome.userParam.deckNo = deckId_+1;
      SimParamManager.jsonPlayerData.hunter = SimParamManager.jsonDeckDatas [deckId_].hunterData [0];
    }

    // リクエスト送信
    private void changePlayerHunterRequest()
    {
      // Outside the tutorial, serializes every deck as its one-based number followed by gender and
      // four gear uniqueIds per hunter, each value followed by a comma. Example: a first deck
      // whose first hunter has gender 1, weapon 5 and other slots 0 starts "1,1,5,0,0,0," and
      // continues with the other hunters. The request is waited on here, unlike
      // requestChangeEquip.
      changePlayerHunter ();
      if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false) {//現在チュートリアルは行われていないか？
        string equip = string.Empty;
        for (int i = 0; i < SimParamManager.jsonDeckDatas.Length; i++) {
          equip += (i + 1).ToString () + ",";
          foreach (SimJsonHunterData hdata in SimParamManager.jsonDeckDatas[i].hunterData) {
            equip += hdata.gender.ToString () + ",";
            equip += hdata.weapon.uniqueId.ToString () + ",";
            equip += hdata.helmet.uniqueId.ToString () + ",";
            equip += hdata.armor.uniqueId.ToString () + ",";
            equip += hdata.gauntlet.uniqueId.ToString () + ",";
          }
        }
        SimSeqHttpRequestChangeEquip request = new SimSeqHttpRequestChangeEquip () {
          equip = equip,
          deckNo = SimParamManager.jsonHome.userParam.deckNo
        };
        WaitSequence (request);
      }
    }

    // 装備のみ詳細表示・立ち絵で表示を切り替えるボタンが押された
    private void OnPressZoom(int buttonNo)
    {
      // buttonNo 0 zooms in: the profile hides, the model's collider is disabled so it cannot be
      // touched, and the flip and rotation calls receive false. Any other value reverses each step
      // with true. isAnimStop_ ends a running ability animation.
      if (view_.hunterProfile.zoomAnimation.isPlaying
        || detailType_!=0
        || view_.equipModel.huntersModel[refHunterId_[hunterId_]].isFlip
        || view_.equipModel.isScrollMove)
        return;
      isAnimStop_=true;
      if (buttonNo == 0) {
        view_.hunterProfile.Setup(false);
        view_.hunterProfile.zoomAnimation.PlayForward();
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].GetComponent<BoxCollider>().enabled = false;
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].zoomAnimation.PlayForward();
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].ChangeFlip(false);
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].InitRotationBack(false);
        view_.buttonAbilityAnim.PlayForward();
      } else {
        view_.hunterProfile.Setup(true);
        view_.hunterProfile.zoomAnimation.PlayReverse();
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].GetComponent<BoxCollider>().enabled = true;
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].zoomAnimation.PlayReverse();
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].ChangeFlip(true);
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].InitRotationBack(true);
        view_.buttonAbilityAnim.PlayReverse();
      }
    }

    // 詳細表示の種類を切り替えるボタンが押された
    private void OnPressAbility(int buttonNo)
    {
      // Blocked during zoom, while zoomed out, while flipped, while either plate group is moving,
      // or while scrolling, so detail changes do not overlap running animations.
      if (view_.hunterProfile.zoomAnimation.isPlaying
        || view_.hunterProfile.zoomIn.gameObject.activeSelf==false
        || view_.equipModel.huntersModel[refHunterId_[hunterId_]].isFlip
        || view_.gearAbilityPlates.isMoveAnimation ()
        || view_.gearBurstPlates.isMoveAnimation ()
        || view_.equipModel.isScrollMove) {
        return;
      }
      // Outside the tutorial the detail type cycles 0, 1, 2, 0. During the tutorial it is left
      // unchanged here, and TutorialScenarioSetup sets it just below.
      if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false) {//現在チュートリアルは行われていないか？
        detailType_++;
        if (detailType_ > 2)
          detailType_ = 0;
      }
      isAnimStop_=true;
      TutorialScenarioSetup();
      // Type 0 defers restoring the flip until the move animation ends (see HunterParamUpDate).
      // Type 1 unflips at once and plays the move animation the other way. Type 2 changes only the
      // view animation.
      if (detailType_ == 0) {
        isFlipPossible_ = true;
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].PlayMoveAnimation (true);
      } else if (detailType_ == 1) {
        SetFlip (false);
        isFlipPossible_ = false;
        view_.equipModel.huntersModel[refHunterId_[hunterId_]].PlayMoveAnimation (false);
      }
      view_.detailAnimationChange (detailType_);
    }

    // 表示中のハンタービューの表裏を設定
    private void SetFlip(bool isFlip)
    {
      // Applies to every hunter model, not only the centered one.
      foreach (SimUIDetailHunterModel model in view_.equipModel.huntersModel) {
        model.FlipActive (isFlip);
      }
    }

    // ハンターごとに応じたメニュータイトルの取得
    private string GetTitleText(int hunterId)
    {
      // Any id other than 1 or 2, including 0, gets the player's own title text.
      string titleName = SysTextData.GetText ("equip_deck_select_you");
      if (hunterId == 1) {
        titleName = SysTextData.GetText ("equip_deck_select_sub1");
      } else if (hunterId == 2) {
        titleName = SysTextData.GetText ("equip_deck_select_sub2");
      }
      return titleName;
    }

    // タップ受付不可
    private void TutorialEnable()
    {
      // 装備ボタン
      for (int i = 0; i < view_.equipPlates.equipPlates.Length; i++) {
        // Plate 0 stays usable in the first tutorial stage because the arrow points at it. From
        // TUTORIAL_PHASE_BACK on, plate 0 is disabled too and the none-all button is hidden,
        // leaving usable only what TutorialArrowSetup enables later. Disabled plates stay
        // displayed.
        if (i == 0)
          continue;
        view_.equipPlates.equipPlates [i].button.isEnable = false;
        view_.equipPlates.equipPlates [i].button.isDisplay = true;
        view_.equipPlates.equipPlates [i].buttonEquip.isEnable = false;
      }
      // 詳細表示切り替えボタン
      view_.buttonAbility.isEnable = false;
      // ズームボタン
      view_.hunterProfile.zoomButton.isEnable = false;
      // 性別切り替えボタン
      view_.hunterProfile.menuSubSwitch.switchButton.isEnable = false;
      // Recommendボタン
      view_.hunterProfile.recommendButton.isEnable = false;
      // ハンタースクロールボタン
      view_.equipModel.GetComponentInChildren<UIScrollView>().enabled = false;
      if (tutorialPhase_ == TUTORIAL_PHASE_BACK) {
        view_.hunterProfile.noneAllButton.gameObject.SetActive (false);
        view_.hunterProfile.noneAllButton.isEnable = false;
        view_.equipPlates.equipPlates [0].button.isEnable = false;
        view_.equipPlates.equipPlates [0].button.isDisplay = true;
        view_.equipPlates.equipPlates [0].buttonEquip.isEnable = false;
      }
        view_.hunterProfile.recommendButton.isEnable = false;
    }

    // タップ受付可能
    private void TutorialEnd()
    {
      // 装備ボタン
      for (int i = 0; i < view_.equipPlates.equipPlates.Length; i++) {
        // Re-enables the plates, including plate 0, along with the buttons and scroll view that
        // TutorialEnable turned off.
        view_.equipPlates.equipPlates [i].button.isEnable = true;
        view_.equipPlates.equipPlates [i].button.isDisplay = true;
        view_.equipPlates.equipPlates [i].buttonEquip.isEnable = true;
      }
      // 詳細表示切り替えボタン
      view_.buttonAbility.isEnable = true;
      // ズームボタン
      view_.hunterProfile.zoomButton.isEnable = true;
      // 性別切り替えボタン
      view_.hunterProfile.menuSubSwitch.switchButton.isEnable = true;
      // Recommendボタン
      view_.hunterProfile.recommendButton.isEnable = true;
      // ハンタースクロールボタン
      view_.equipModel.GetComponentInChildren<UIScrollView>().enabled = true;
    }

    // ホーム画面へ遷移する
    private void OnPressNone(int buttonNo)
    {
      // The Top change type makes cmdInput send the full equipment request before moving to the
      // home window.
      inputResult_ = new SimWindowInputResult () {
        changeType = SimWindowChangeType.Top,
        nextWindow = new SimHomeWindow(true),
        select = SimMenuButtonSelect.Home
      };
    }

    // Recommendが選択された
    private void OnPressRecommend(int buttonNo)
    {
      // Only stores the dialog's request. Phase 1 sees it and moves to phase 300 to wait for the
      // player's choice.
      _cmdChangeDialog = new SimEquipRecommendDialog(SimEquipRecommendDialog.EditTargetType.SingleMenber).request;
    }

    // 装備変更及び着脱演出に必要な変更前・変更後アビリティデータのセット
    private void AbilityGearBaseSet()
    {
      // Checks the slots in weapon, helmet, armor, gauntlet order and handles only the first whose
      // uniqueId differs from beforeGearData_. It loads the new and old gear's awake entries, each
      // at its own awake count. If several slots changed, only the first is animated. If none did,
      // originAbilityBase_ stays null, changeGearType_ stays NONE, and changeAbilityBase_ keeps
      // its earlier value.
      int awakeCount = 0;
      originAbilityBase_ = null;
      changeGearType_ = GEAR_TYPE_NONE;
      if (beforeGearData_[GEAR_TYPE_WEAPON].uniqueId != SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon.uniqueId) {
        awakeCount = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon.awakeCount;
        changeAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon), awakeCount);
        awakeCount = beforeGearData_[GEAR_TYPE_WEAPON].awakeCount;
        originAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(beforeGearData_[GEAR_TYPE_WEAPON]), awakeCount);
        changeGearType_ = GEAR_TYPE_WEAPON;
      } else if (beforeGearData_[GEAR_TYPE_HELMET].uniqueId != SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet.uniqueId) {
        awakeCount = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet.awakeCount;
        changeAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet), awakeCount);
        awakeCount = beforeGearData_[GEAR_TYPE_HELMET].awakeCount;
        originAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(beforeGearData_[GEAR_TYPE_HELMET]), awakeCount);
        changeGearType_ = GEAR_TYPE_HELMET;
      } else if (beforeGearData_[GEAR_TYPE_ARMOR].uniqueId != SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor.uniqueId) {
        awakeCount = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor.awakeCount;
        changeAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor), awakeCount);
        awakeCount = beforeGearData_[GEAR_TYPE_ARMOR].awakeCount;
        originAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(beforeGearData_[GEAR_TYPE_ARMOR]), awakeCount);
        changeGearType_ = GEAR_TYPE_ARMOR;
      } else if (beforeGearData_[GEAR_TYPE_GAUNTLET].uniqueId != SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet.uniqueId) {
        awakeCount = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet.awakeCount;
        changeAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet), awakeCount);
        awakeCount = beforeGearData_[GEAR_TYPE_GAUNTLET].awakeCount;
        originAbilityBase_ = GetAwakeBaseData(SimBaseDataUtil.GetBaseData(beforeGearData_[GEAR_TYPE_GAUNTLET]), awakeCount);
        changeGearType_ = GEAR_TYPE_GAUNTLET;
      }
    }

    // 詳細表示切り替え時のチュートリアルシナリオの設定
    private void TutorialScenarioSetup()
    {
      // Returns at once outside the tutorial. At TUTORIAL_PHASE_BURST_INIT it forces detail type
      // 1, stores the next scenario and disables the ability button until that scenario ends; at
      // TUTORIAL_PHASE_ABILITY_INIT it forces detail type 2. Both run before OnPressAbility
      // branches on detailType_.
      if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false)
        return;                                                                                                     //現在チュートリアルは行われていないか？      
      if (SimUIManager.tutorialArrow != null) {
        WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
      }
      if (tutorialPhase_ == TUTORIAL_PHASE_BURST_INIT) {
        detailType_ = 1;
        tutorialScenario_=new SimSeqScenario (10010);
        tutorialPhase_=TUTORIAL_PHASE_BURST;
        view_.buttonAbility.isEnable=false;
      }
      else if (tutorialPhase_ == TUTORIAL_PHASE_ABILITY_INIT) {
        detailType_ = 2;
        tutorialScenario_=new SimSeqScenario (10011);
        tutorialPhase_=TUTORIAL_PHASE_ABILITY;
      }
    }

    // チュートリアル矢印の座標や角度などをシナリオ終了後にセットする
    private void TutorialArrowSetup()
    {
      // Called on each phase 1 pass. When the scenario stored for the current waiting stage is
      // destroyed, it places an arrow at the top right, advances BACK to BURST_INIT or BURST to
      // ABILITY_INIT, and re-enables the ability button. Each step needs tutorialArrow to exist;
      // without it the stage does not advance.
      if (SimParamManager.jsonLoginData.nextTutorialId == 0 && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == false)
        return;                                                                                                     //現在チュートリアルは行われていないか？
      if (SimUIManager.tutorialArrow != null && SimTutorialUtil.IsOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE) == true) {
        SimUIManager.tutorialArrow.isDisplay = true;
      }
      if (tutorialPhase_ == TUTORIAL_PHASE_BACK && tutorialScenario_.isDestroyed) {
        if (SimUIManager.tutorialArrow != null) {
          Vector2 pos = new Vector2 (-90.0f, -160.0f);
          Quaternion q = new Quaternion (0.0f, 0.0f, 180.0f, 0.0f);
          WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate,
                     SysUIAnchorType.TopRight, pos, true, q);
          tutorialPhase_ = TUTORIAL_PHASE_BURST_INIT;
          view_.buttonAbility.isEnable = true;
        }
      } else if (tutorialPhase_ == TUTORIAL_PHASE_BURST && tutorialScenario_.isDestroyed) {
        if (SimUIManager.tutorialArrow != null) {
          Vector2 pos = new Vector2 (-90.0f, -160.0f);
          Quaternion q = new Quaternion (0.0f, 0.0f, 180.0f, 0.0f);
          WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate,
                     SysUIAnchorType.TopRight, pos, true, q);
          tutorialPhase_ = TUTORIAL_PHASE_ABILITY_INIT;
          view_.buttonAbility.isEnable = true;
        }
      } else if (tutorialPhase_ == TUTORIAL_PHASE_ABILITY && tutorialScenario_.isDestroyed) {
        // Final stage. Unless entered from the system tutorial, it reports completion and deletes
        // the option tutorial. It then restores the menu, buttons and title and marks the end. A
        // system tutorial entry clears its flag and presses back; otherwise OnPressAbility runs as
        // a normal press, which cycles detail type 2 back to 0 once the tutorial check no longer
        // holds.
        if (SimUIManager.tutorialArrow != null) {
          if(SimParamManager.isSystemTutorialEquip == false)
          {
            WaitSequence (new SimSeqHttpRequestEndTutorial () {
              tutorialId = 101
            });
            SimTutorialUtil.DeleteOptionTutorial (TutorialDef.OPTION_EQUIP_CHANGE);
          }
          SimUIManager.menuButtons.isEnable=true;
          TutorialEnd();
          SimUIManager.menuTitle.cmdDimOff();
          tutorialPhase_ = TUTORIAL_PHASE_END;
          // システムチュートリアルでの遷移だった場合は、戻る動作を行う
          if (SimParamManager.isSystemTutorialEquip) {
            SimParamManager.isSystemTutorialEquip = false;
            WaitCommand (SimUIManager.menuTitle, SimUIManager.menuTitle.cmdPressBackButton);
          } else {
            OnPressAbility (0);
          }
        }
      }
    }

    // アビリティデータの取得
    private SimJsonGearAwakeBaseData GetAwakeBaseData(SimJsonGearBaseData baseData,int awakeCount)
    {
      // Indexes awake by the gear's awake count, which must be below awake.Length. Gear with no
      // awake entries gets a blank entry whose empty abilityName tells phase 100 there is no lost
      // ability to show.
      if (baseData.awake.Length > 0)
        return baseData.awake [awakeCount];
      SimJsonGearAwakeBaseData abb = new SimJsonGearAwakeBaseData ();
      abb.abilityName = string.Empty;
      return abb;
    }

    // 装備を全て外すリクエストを送信する
    private void ReleaseDeckEdit()
    {
      // Snapshots the gear for the later comparison and marks a full change so no ability
      // animation plays. The new object is replaced at once by the deck entry itself, so
      // ReleaseEquip and the one-based deckId edit the shared deck data in place, and
      // requestChangeEquip then serializes that edited entry.
      isFullChangeGear_ = true;
      beforeGearData_[GEAR_TYPE_WEAPON] = hunterData_.weapon;
      beforeGearData_[GEAR_TYPE_HELMET] = hunterData_.helmet;
      beforeGearData_[GEAR_TYPE_ARMOR] = hunterData_.armor;
      beforeGearData_[GEAR_TYPE_GAUNTLET] = hunterData_.gauntlet;
      _strongDeckData = new SimJsonDeckData ();
      _strongDeckData = SimParamManager.jsonDeckDatas [deckId_];
      _strongDeckData.deckId = deckId_ + 1;
      SimEquipEditUtil.ReleaseEquip (hunterId_, _strongDeckData.hunterData [hunterId_]);
      requestChangeEquip ();
    }

    // おすすめ装備に変更するリクエストを送信する
    private void StrongDeckEdit2(SimEquipRecommendDialog.ResultData resultData)
    {
      // Prepares the same way as ReleaseDeckEdit, then asks for recommended gear for the chosen
      // element and status, passing the weapon id read after the release. Slots the recommendation
      // leaves null keep what ReleaseEquip set; filled slots get the recommended id and uniqueId.
      // deckData1 and _strongDeckData refer to the same entry.
      isFullChangeGear_ = true;
      beforeGearData_[GEAR_TYPE_WEAPON] = hunterData_.weapon;
      beforeGearData_[GEAR_TYPE_HELMET] = hunterData_.helmet;
      beforeGearData_[GEAR_TYPE_ARMOR] = hunterData_.armor;
      beforeGearData_[GEAR_TYPE_GAUNTLET] = hunterData_.gauntlet;
      SimJsonDeckData deckData1 = SimParamManager.jsonDeckDatas[deckId_];
      _strongDeckData = new SimJsonDeckData ();
      _strongDeckData = deckData1;
      _strongDeckData.deckId = deckId_ + 1;
      SimEquipEditUtil.ReleaseEquip (hunterId_, _strongDeckData.hunterData [hunterId_]);
      SimJsonHunterData hitem = SimEquipEditUtil.getRecommendationEquip (deckData1, resultData.selectElement, resultData.selectStatus, _strongDeckData.hunterData [hunterId_].weapon.id);
      if (hitem != null) {
        if (hitem.weapon != null) {
          _strongDeckData.hunterData [hunterId_].weapon.id = hitem.weapon.id;
          _strongDeckData.hunterData [hunterId_].weapon.uniqueId = hitem.weapon.uniqueId;
        }
        if (hitem.helmet != null) {
          _strongDeckData.hunterData [hunterId_].helmet.id = hitem.helmet.id;
          _strongDeckData.hunterData [hunterId_].helmet.uniqueId = hitem.helmet.uniqueId;
        }
        if (hitem.armor != null) {
          _strongDeckData.hunterData [hunterId_].armor.id = hitem.armor.id;
          _strongDeckData.hunterData [hunterId_].armor.uniqueId = hitem.armor.uniqueId;
        }
        if (hitem.gauntlet != null) {
          _strongDeckData.hunterData [hunterId_].gauntlet.id = hitem.gauntlet.id;
          _strongDeckData.hunterData [hunterId_].gauntlet.uniqueId = hitem.gauntlet.uniqueId;
        }
      }
      requestChangeEquip ();
    }

    // 装備変更のリクエストを生成する
    private void requestChangeEquip()
    {
      // リクエスト送信前
      _changeRequest = null;
      // Serializes only this deck: its one-based number, then gender and four uniqueIds per
      // hunter, each followed by a comma. Example for deckId_ 1 with a first hunter of gender 0,
      // weapon 7 and other slots 0: "2,0,7,0,0,0," followed by the other hunters. The request is
      // only stored; phase 1 notices it and phase 201 polls it.
      string equip = string.Empty;
      equip += (this.deckId_ + 1).ToString() + ",";
      foreach (SimJsonHunterData hdata in SimParamManager.jsonDeckDatas[deckId_].hunterData)
      {
        equip += hdata.gender.ToString() + ",";
        equip += hdata.weapon.uniqueId.ToString() + ",";
        equip += hdata.helmet.uniqueId.ToString() + ",";
        equip += hdata.armor.uniqueId.ToString() + ",";
        equip += hdata.gauntlet.uniqueId.ToString() + ",";
      }
      _changeRequest = new SimSeqHttpRequestChangeEquip() { equip = equip, deckNo = this.deckId_ + 1 };
    }

    // 最強武器のuniqueId配列生成・抽出
    private StrongGearIdData[] SetStrongWeapon()
    {
      // Keeps the three strongest normal-purpose weapons by gearPower in descending order, with UP
      // holding the powers parallel to US. Each item goes into the first slot whose power it meets
      // or exceeds; lower entries shift down and the last is dropped, and on equal power the later
      // item goes ahead. Example with powers 50, 80, 60: [50,0,0], then [80,50,0], then
      // [80,60,50].
      StrongGearIdData[] US = new StrongGearIdData[3]; // id, uniqueIdをセットで格納 複数同じ最大値を持つ武器がある場合の編集に使用する
      US[0] = new StrongGearIdData(1110000000, 0);
      US[1] = new StrongGearIdData(1130000000, 0);
      US[2] = new StrongGearIdData(1140000000, 0);
      int[] UP = new int[3]; // idに紐づく武器の攻撃力を格納
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (SimBaseDataUtil.GetBaseData(data).type >= GameDef.GEAR_TYPE_W_ALL && SimBaseDataUtil.GetBaseData(data).purpose == GameDef.GEAR_PURPOSE_NORMAL)
        {
          for (int i = 0; i < 3; i++)
          {
            if (data.gearPower >= UP[i])
            {
              // 既に登録済みの装備かどうか
              bool checkSame = false;
              for (int i2 = 0; i2 < 3; i2++)
              {
                // An item already in the list ends the search for it, so one uniqueId never takes
                // two slots.
                if (data.uniqueId == US[i2].uniqueId)
                {
                  checkSame = true;
                }
              }
              if (checkSame == true)
              {
                break;
              }
              // The shift copies fields into the existing StrongGearIdData objects instead of
              // moving references, so each slot keeps its own object.
              for (int i3 = 2; i3 > i; i3--)
              {
                UP[i3] = UP[i3 - 1];
                US[i3].id = US[i3 - 1].id;
                US[i3].uniqueId = US[i3 - 1].uniqueId;
              }
              US[i].id = data.id;
              US[i].uniqueId = data.uniqueId;
              UP[i] = data.gearPower;
              break;
            }
          }
        }
      }
      return US;
    }

    // 最強防具のuniqueId配列生成・抽出
    private StrongGearIdData[] SetStrongProtect(int gearId)
    {
      // Makes four passes over normal-purpose non-weapon gear, resetting UP before each: by
      // gearPower alone, then limited to gear sharing the classis, the familia and the monsterId
      // of gearId's base data. Because UP restarts at 0, any pass that finds an accepted item with
      // power above 0 overwrites the earlier pick for that slot, so the latest matching pass wins.
      StrongGearIdData[] US = new StrongGearIdData[3]; // id, uniqueIdをセットで格納 複数同じ最大値を持つ防具がある場合の編集に使用する
      // 頭、胴、腕の順
      US[0] = new StrongGearIdData(1010000000, 0);
      US[1] = new StrongGearIdData(1020000000, 0);
      US[2] = new StrongGearIdData(1030000000, 0);
      int[] UP = new int[3];              // 部位ごとの防御力を格納
      int type = 0;                       // type番号記録用
      SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData(gearId);
      // 防御力最優先の最強防具
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (SimBaseDataUtil.GetBaseData(data).type < GameDef.GEAR_TYPE_W_ALL && SimBaseDataUtil.GetBaseData(data).purpose == GameDef.GEAR_PURPOSE_NORMAL)
        {
          type = GetTypeNumber(SimBaseDataUtil.GetBaseData(data).type);
          if (data.gearPower > UP[type])
          {
            // SetProtectGear changes US in place and returns it. Reading the slot back shows
            // whether the item was accepted or skipped as already worn, and UP is raised only when
            // it was accepted.
            StrongGearIdData[] US2 = SetProtectGear(US, data.uniqueId,data.id);
            if (US2[type].uniqueId == data.uniqueId)
            {
              UP[type] = data.gearPower;
              US = US2;
            }
          }
        }
      }
      // 職種
      UP = new int[3];
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (SimBaseDataUtil.GetBaseData(data).type < GameDef.GEAR_TYPE_W_ALL && SimBaseDataUtil.GetBaseData(data).purpose == GameDef.GEAR_PURPOSE_NORMAL)
        {
          // 武器の職種と比較する
          if (gearBaseData.classis == SimBaseDataUtil.GetBaseData(data).classis)
          {
            type = GetTypeNumber(SimBaseDataUtil.GetBaseData(data).type);
            if (data.gearPower > UP[type])
            {
              StrongGearIdData[] US2 = SetProtectGear(US, data.uniqueId, data.id);
              if (US2[type].uniqueId == data.uniqueId)
              {
                UP[type] = data.gearPower;
                US = US2;
              }
            }
          }
        }
      }
      // 家系
      UP = new int[3];
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (SimBaseDataUtil.GetBaseData(data).type < GameDef.GEAR_TYPE_W_ALL && SimBaseDataUtil.GetBaseData(data).purpose == GameDef.GEAR_PURPOSE_NORMAL)
        {
          // 武器の家系と比較する
          if (gearBaseData.familia == SimBaseDataUtil.GetBaseData(data).familia)
          {
            type = GetTypeNumber(SimBaseDataUtil.GetBaseData(data).type);
            if (data.gearPower > UP[type])
            {
              StrongGearIdData[] US2 = SetProtectGear(US, data.uniqueId, data.id);
              if (US2[type].uniqueId == data.uniqueId)
              {
                UP[type] = data.gearPower;
                US = US2;
              }
            }
          }
        }
      }
      // 原種
      UP = new int[3];
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (SimBaseDataUtil.GetBaseData(data).type < GameDef.GEAR_TYPE_W_ALL && SimBaseDataUtil.GetBaseData(data).purpose == GameDef.GEAR_PURPOSE_NORMAL)
        {
          // 武器の原種と比較する
          if (gearBaseData.monsterId == SimBaseDataUtil.GetBaseData(data).monsterId)
          {
            type = GetTypeNumber(SimBaseDataUtil.GetBaseData(data).type);
            if (data.gearPower > UP[type])
            {
              StrongGearIdData[] US2 = SetProtectGear(US, data.uniqueId, data.id);
              if (US2[type].uniqueId == data.uniqueId)
              {
                UP[type] = data.gearPower;
                US = US2;
              }
            }
          }
        }
      }
      return US;
    }

    // 各部位に割り当てるnumberの取得
    private int GetTypeNumber(int type)
    {
      // Maps 101, 102 and 103 to indexes 0, 1 and 2; any other value falls back to 0.
      int number = 0;
      switch (type)
      {
        case 101:
          number = 0;
          break;
        case 102:
          number = 1;
          break;
        case 103:
          number = 2;
          break;
      }
      return number;
    }

    // 防具の最強装備uniqueId配列更新と抽出
    private StrongGearIdData[] SetProtectGear(StrongGearIdData[] UN, long uniqueId,int gearId)
    {
      // Rejects a uniqueId already worn as helmet, armor or gauntlet by any of the three hunters
      // in _strongDeckData, with 0 counting as not worn, and then returns the array unchanged.
      // Otherwise it writes the item into the slot chosen by its base data type; a type outside
      // 101 to 103 changes nothing. _strongDeckData must be set first.
      SimJsonGearBaseData itemData = SimBaseDataUtil.GetGearBaseData(gearId);
      // 他の装備で使用中のものはセットしない
      for(int i=0;i<3;i++)
      {
        if(_strongDeckData.hunterData[i].helmet.uniqueId == uniqueId && _strongDeckData.hunterData[i].helmet.uniqueId!=0
        || _strongDeckData.hunterData[i].armor.uniqueId == uniqueId && _strongDeckData.hunterData[i].armor.uniqueId!=0
        || _strongDeckData.hunterData[i].gauntlet.uniqueId == uniqueId && _strongDeckData.hunterData[i].gauntlet.uniqueId!=0)
          { return UN; }
      }
      switch (itemData.type)
      {
        case 101:
          UN[0].uniqueId = uniqueId;
          UN[0].id = gearId;
          break;
        case 102:
          UN[1].uniqueId = uniqueId;
          UN[1].id = gearId;
          break;
        case 103:
          UN[2].uniqueId = uniqueId;
          UN[2].id = gearId;
          break;
      }
      return UN;
    }

    // uniqueIdを検索
    private long GetuniqueId(int id)
    {
      // Linear scan of the owned gear. When several entries share the id, the first in list order
      // wins; when none matches, 0 is returned.
      foreach (SimJsonGearData data in SimParamManager.jsonEquipDatas.gear)
      {
        if (data.id == id)
        {
          return data.uniqueId;
        }
      }
      // 見つからない場合
      return 0;
    }

    /// <summary>
    /// Mutable id and uniqueId pair for one slot of the strongest-gear lists; the search methods
    /// overwrite its fields in place.
    /// </summary>
    private class StrongGearIdData
    {
      // 初期化
      public StrongGearIdData(int Id, long UniqueId)
      {
        id = Id;
        uniqueId = UniqueId;
      }
      public int id;
      public long uniqueId;
    }
  }

}
