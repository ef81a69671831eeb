/*
 * Runs the screen for strengthening (merging) one gear: up to ten material gears are collected in
 * the shared SimParamManager.strengthParameter, and the window recalculates gold cost, gained exp,
 * projected level and limit-break count, then pushes them into the view. cmdCreate and cmdShow are
 * phased commands that prepare the view, and cmdInput is a phase-numbered state machine that is
 * polled repeatedly. Button callbacks only set inputResult_ or one of the three request fields,
 * and cmdInput reads them on its next poll. After a successful merge the window goes to an
 * animation window with isAnim set. On return it applies the merged gear, reloads the equip list
 * and, when isBaseChange_ is false, sends a change-equip request.
 */
namespace Simulation {
  using System.Collections.Generic;
  using UnityEngine;

  /// <summary>
  /// 強化ウィンドウ.
  /// </summary>
  public class SimStrengthGearWindow : SimWindowBase {
    /// <summary>最大素材枠</summary>
    private const int MATERIAL_MAX = 10;
    /// <summary>表示View</summary>
    private SimStrengthGearView view_;
    /// <summary>入力待ち結果</summary>
    private SimWindowInputResult inputResult_;
    /// <summary>入力待ちリクエスト</summary>
    private DRAROTEC.SysCommandRequest cmdRequest_;
    /// <summary>入力待ちリクエスト</summary>
    private DRAROTEC.SysCommandRequest cmdDialogRequest_;
    /// <summary>強化リクエスト</summary>
    private DRAROTEC.SysCommandRequest cmdMageRequest_;
    /// <summary>元ギアデータ</summary>
    private SimJsonGearData originGearData_;
    /// <summary>強化通信リクエスト</summary>
    SimSeqHttpRequestGearMerge meargeRequest_;
    /// <summary>装備一覧情報獲得通信リクエスト</summary>
    SimSeqHttpRequestGetEquipData equipData_;
    /// <summary>ベース変更通信リクエスト</summary>
    SimSeqHttpRequestChangeEquip changeEquip_;
    /// <summary>強化アニメーション再生判定</summary>
    private bool isAnim;
    /// <summary>ベース変更するギアか</summary>
    private bool isBaseChange_;
    /// <summary>ランダム用リスト</summary>
    private List<SimJsonGearData> randomMaterialGearList_ = new List<SimJsonGearData>();
    /// <summary>ランダム選択の素材</summary>
    private SimJsonGearData[] randomMaterialGear_ = new SimJsonGearData[MATERIAL_MAX];
    /// <summary>合成結果表示用格納クラス</summary>
    private SimJsonGearMerge powerUpGeaMerge_;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="gearData">ギアデータ</param>
    public SimStrengthGearWindow(SimJsonGearData gearData, bool isChange = true)
      : base() {
      // The gear being strengthened; GearUpdate replaces it with the merged result, and the exp
      // and level calculations all start from it.
      originGearData_ = gearData;
      isBaseChange_ = isChange;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <returns>表示Viewを返します</returns>
    public override SimViewBase OnInitialize() {
      // Resets the shared strength parameter so that materials from an earlier session are not
      // carried over, then points its strengthGear at the gear passed to the constructor.
      menuTitle = DRAROTEC.SysTextData.GetText("equip_show_strength");
      SimParamManager.strengthParameter = new SimStrengthParameter()
      {
        materialGear = new SimJsonGearData[MATERIAL_MAX],
        strengthGear = new SimJsonGearData(),
      };
      // Replaces the placeholder gear created just above, so ExceedLimitCount and the other checks
      // read the real target gear.
      SimParamManager.strengthParameter.strengthGear = originGearData_;
      // 表示するViewを生成
      view_ = new SimStrengthGearView(originGearData_, isBaseChange_);
      return view_;
    }

    /// <summary>
    /// 画面作成.
    /// </summary>
    public override void cmdCreate() {
      // Phase 0 only advances, phase 1 waits for the view's own cmdCreate, and phase 2 fills the
      // view once it exists.
      switch (phase) {
        case 0:
          phase++;
          break;

        case 1:
          WaitCommand(view_, view_.cmdCreate);
          phase++;
          break;

        case 2:
          view_.MaterialGearIconSetup();
          ExpSetup();
          GoldSetup();
          // The second argument is true when the level computed from LimitSetGearData plus getExp
          // differs from the gear's current level; ExceedLimitCount supplies the projected
          // limit-break count.
          view_.equipGearStrength.SetupStrength(LimitSetGearData(), ((originGearData_.level == SimGearLevelUtil.getLevelExp_(LimitSetGearData(), SimParamManager.strengthParameter.getExp)) ? false : true), ExceedLimitCount(), originGearData_.level);
          view_.equipStrengthButton.strStartButton.isEnable = strengthButtonUpdate();
          Done();
          break;
      }
    }

    /// <summary>
    /// 画面の表示.
    /// </summary>
    public override void cmdShow() {
      // args[0] holds the change type as an int.
      var changeType = (SimWindowChangeType)(int)args[0];
      if (changeType == SimWindowChangeType.Back) {
        // isAnim is still true only when returning from the merge animation, so GearUpdate swaps
        // in the merged gear and clears the materials before the view is refreshed.
        if (isAnim) {
          GearUpdate(powerUpGeaMerge_);
        }
        view_.MaterialGearIconSetup();
        view_.equipStrengthButton.strStartButton.isEnable = strengthButtonUpdate();
        // 経験値バーUpdate
        ExpSetup();
        GoldSetup();
      }
      // 数値演出に切り替え
      SimUIManager.ticker.Setup(10035);
      // Runs the base show with the same argument after the refresh above.
      SelfCommand(() => base.cmdShow(), args[0]);
      Done();
    }

    /// <summary>
    /// 入力受付.
    /// </summary>
    public override void cmdInput() {
      // Phase map: 0 set up and accept input, 1 poll, 100/101 confirmation dialog, 300/301
      // limit-break yes/no, 200/201 merge request, 202/203 reload after a merge. goto case runs
      // the target phase's code in the same call.
      switch (phase) {
        case 0:
          // Needed because goto case 0 arrives from phases 101, 301 and 202 with phase still set
          // to those values.
          phase = 0;
          inputResult_ = null;
          cmdRequest_ = null;
          cmdMageRequest_ = null;
          cmdDialogRequest_ = null;
          // After a merge animation, input is not accepted yet; the equip list is reloaded first
          // in phase 202, which calls back into phase 0 with isAnim now false.
          if (isAnim) {
            isAnim = false;
            // 装備情報取得
            equipData_ = new SimSeqHttpRequestGetEquipData();
            goto case 202;
          }
          isAnim = false;
          view_.MaterialGearIconSetup();
          // Callbacks are added once on each pass through phase 0, and every exit from input
          // (Done, phases 100, 200, 300) removes them, which keeps the handler counts balanced.
          addCallback_();
          SimUIManager.BeginAcceptButtonPress();
          // ボタン活性非活性のアップデート
          view_.equipStrengthButton.strStartButton.isEnable = strengthButtonUpdate();
          // 経験値バーUpdate
          ExpSetup();
          GoldSetup();
          view_.equipGearStrength.SetupStrength(LimitSetGearData(), ((originGearData_.level == SimGearLevelUtil.getLevelExp_(LimitSetGearData(), SimParamManager.strengthParameter.getExp)) ? false : true), ExceedLimitCount(), originGearData_.level);
          phase++;
          break;

        case 1:

          // 入力待ち
          if (cmdRequest_ == null && cmdDialogRequest_ == null && cmdMageRequest_ == null) {
            // inputResult_ may already be set by OnPressChangeOrigin or OnPressMaterialChange;
            // otherwise the UI manager's pending result is used, and a null result means keep
            // polling.
            if (inputResult_ == null) {
              // イベント結果を受け取る
              inputResult_ = SimUIManager.inputResult;
              if (inputResult_ == null) {
                break;
              }
            }
            // 部品選択りストの解除
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();
            Done(inputResult_);
          } else if (cmdDialogRequest_ != null) {
            goto case 300;
          } else if (cmdRequest_ != null) {
            goto case 100;
          } else if (cmdMageRequest_ != null) {
            // 強化合成中は通信のコム以外ボタンを押せない
            goto case 200;
          }
          break;

        case 100:
          // Set explicitly because this case is entered by goto from phases 1 and 301.
          phase = 100;
          // 部品選択りストの解除
          removeCallback_();
          SimUIManager.EndAcceptButtonPress();
          // Phase 101 reads the dialog result after this wait.
          WaitRequest(cmdRequest_);
          phase++;
          break;

        case 101:
          // Non-null only when the result object is a SimWindowInputResult; the int cast below
          // handles the dialog's numeric answer.
          inputResult_ = cmdRequest_.result as SimWindowInputResult;
          int currentSelectGear;
          currentSelectGear = (int)cmdRequest_.result;
          // Result 2 builds the merge request and goes straight to waiting for it; result 1
          // returns to phase 0 with the chosen materials kept.
          if (currentSelectGear == 2) {
            // mage通信の作成
            requestChangeEquip();
            goto case 200;
          } else if (currentSelectGear == 1) {
            goto case 0;
          }
          else if (inputResult_ != null) {
            Done(inputResult_);
            return;
          }
          break;

        case 300:
          // Set explicitly because this case is entered by goto from phase 1.
          phase = 300;
          // 部品選択りストの解除
          removeCallback_();
          SimUIManager.EndAcceptButtonPress();
          WaitRequest(cmdDialogRequest_);
          phase++;
          break;

        case 301:
          int dialogResult;
          dialogResult = (int)cmdDialogRequest_.result;
          // On Yes, input is re-enabled only for MageCheck's sake; MageCheck either opens another
          // confirmation (cmdRequest_) or builds the merge request, and phases 100 and 200 both
          // remove the callbacks again.
          if (dialogResult == SimDialogResult.Yes) {
            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            MageCheck();
            if (cmdRequest_ != null) {
              goto case 100;
            }
            goto case 200;
          }
          else {
            // No returns to phase 0; any other result leaves phase at 301, so this case is
            // evaluated again on the next poll.
            if (dialogResult == SimDialogResult.No) {
              goto case 0;
            }
          }
          break;

        case 200:
          // Set explicitly because this case is entered by goto from phases 1, 101 and 301.
          phase = 200;
          // 部品選択りストの解除
          removeCallback_();
          SimUIManager.EndAcceptButtonPress();
          WaitRequest(cmdMageRequest_);
          phase++;
          break;

        // 通信結果待ち
        case 201:
          // Non-null only if the response object is a SimWindowInputResult; the merge data is read
          // through the cast below.
          inputResult_ = cmdMageRequest_.result as SimWindowInputResult;
          var gearMerge = (SimJsonGearMerge)cmdMageRequest_.result;
          // 通信で強化が成功しているかチェック
          if (SimHttpUtil.GetResCode(cmdMageRequest_) == 0) {
            // 強化演出に飛ぶ
            inputResult_ = new SimWindowInputResult() {
              changeType = SimWindowChangeType.Next,
              nextWindow = new SimStrengthAnimWindow(gearMerge.gear, gearMerge.isGreate, !(gearMerge.gear.exceedLimit == SimParamManager.strengthParameter.strengthGear.exceedLimit)),
            };
            isAnim = true;
            powerUpGeaMerge_ = gearMerge;
            // orb情報分はここでDataArrayの値を変えずに、演出内でFalseになったときに値を変更してGearのDate更新を前の画面を表示してから行う
            SimParamManager.jsonHome.userParam.gold -= SimParamManager.strengthParameter.needGold;
            // 所持ゴールドアップデート
            SimUserParamUtil.ApplyToUI();
            GAUtil.LogEvent(GAUtil.EventType.GEAR_UPGRADE, string.Empty, string.Empty, gearMerge.gear.id);
          }
          // When the merge failed and the response is not a SimWindowInputResult, phase stays 201
          // and this case runs again on the next poll.
          if (inputResult_ != null) {
            Done(inputResult_);
            return;
          }
          break;

        // 装備一覧取得
        case 202:
          // Set explicitly because this case is entered by goto from phase 0.
          phase = 202;
          
          if (equipData_ != null) {
            // Polled: the request object is checked each call until it reports done.
            if (!equipData_.request.isDone) {
              break;
            }
            SimParamManager.jsonEquipDatas = equipData_.jsonResult;
            // The user's gear count is taken from the reloaded list, so merged-away materials are
            // no longer counted.
            SimParamManager.jsonHome.userParam.gear = SimParamManager.jsonEquipDatas.gear.Length;

            // Writes the merged gear into every deck slot that holds it and updates the player's
            // hunter when the current deck is affected.
            upDatePlayerHunter();
            equipData_ = null;
            
            if (!isBaseChange_) {
              // Change-equip request with an empty equip string for the current deck; its deck
              // data is stored in phase 203.
              changeEquip_ = new SimSeqHttpRequestChangeEquip();
              changeEquip_.equip = "";
              changeEquip_.deckNo = SimParamManager.jsonHome.userParam.deckNo;
              phase++;
              break;
            }
          } else {
            break;
          }
          
          // Resets to phase 0 and recurses so the setup runs in this same call; isAnim is already
          // false, so it does not loop back here.
          phase = 0;
          cmdInput();
          break;
        //変更通信
        case 203:
          // Polled like phase 202; the deck data from the response replaces the shared deck list
          // before returning to phase 0.
          if (changeEquip_ != null) {
            if (!changeEquip_.request.isDone) {
              break;
            }
            SimParamManager.jsonDeckDatas = changeEquip_.jsonResult.deckData;
            changeEquip_ = null;
          } else {
            break;
          }
          phase = 0;
          cmdInput();
          break;
      }
    }

    /// <summary>
    /// コールバック追加.
    /// </summary>
    private void addCallback_() {
      // Hooks the random, start, back and slot buttons; the removal in removeCallback_ mirrors
      // this list.
      view_.randomButton.onPressOn += OnPressRandom;
      // 強化開始ボタンへのコールバック追加
      view_.equipStrengthButton.strStartButton.onPressOn += OnPressStartStrength;
      // ギアの元に戻る
      view_.equipStrengthButton.strChangeButton.onPressOn += OnPressChangeOrigin;
      // 素材欄へのコールバック追加
      foreach (var curButton in view_.equipMaterialGear.materialGearButton) {
        curButton.onPressOn += OnPressMaterialChange;
      }
      // Material icons are hooked separately because OnPressRandom calls this again after
      // MaterialGearIconSetup rebuilds them.
      addCallbackMaterialIcon();
    }

    /// <summary>
    /// コールバック追加.
    /// </summary>
    private void addCallbackMaterialIcon() {
      foreach (var curButton in view_.goMaterialIcon) {
        if (curButton != null) {
          curButton.GetComponent<SimUIButton>().onPressOn += OnPressMaterialChange;
        }
      }
    }
    /// <summary>
    /// コールバック削除
    /// </summary>
    private void removeCallback_() {
      // Removing a handler that is not attached is a no-op for C# delegates, so this is harmless
      // on any path.
      view_.randomButton.onPressOn -= OnPressRandom;
      view_.equipStrengthButton.strStartButton.onPressOn -= OnPressStartStrength;
      view_.equipStrengthButton.strChangeButton.onPressOn -= OnPressChangeOrigin;
      // 素材欄へのコールバック削除
      foreach (var curButton in view_.equipMaterialGear.materialGearButton) {
        curButton.onPressOn -= OnPressMaterialChange;
      }
      foreach (var curButton in view_.goMaterialIcon) {
        if (curButton != null) {
          curButton.GetComponent<SimUIButton>().onPressOn -= OnPressMaterialChange;
        }
      }
    }

    // ランダム選択処理
    private void OnPressRandom(int buttonNo) {
      // Candidates come from the whole equip list, filtered by IsRandamMaterialSelect.
      randomMaterialGearList_.Clear();

      foreach (SimJsonGearData curGear in SimParamManager.jsonEquipDatas.gear) {
        if (IsRandamMaterialSelect(curGear)) {
          randomMaterialGearList_.Add(curGear);
        }
      }

      randomMaterialGear_ = new SimJsonGearData[MATERIAL_MAX];
      int addCount_ = 0;
      bool noSelectFlg_ = false;
      // Nine priority tiers (0 to 8, see IsMaterialGearListIn) fill the picks in order, up to ten.
      // For example, three tier-0 gears and eight tier-1 gears give the three tier-0 gears
      // followed by the first seven tier-1 gears.
      for (int i_ = 0; i_ < 9; i_++) {
        if (addCount_ >= MATERIAL_MAX) {
          break;
        }
        foreach (SimJsonGearData curGear in randomMaterialGearList_) {
          if (addCount_ >= MATERIAL_MAX) {
            break;
          }
          if (IsMaterialGearListIn(curGear, i_)) {
            randomMaterialGear_[addCount_] = curGear;
            addCount_++;
          }
        }
      }

      // Second pass: the picks are copied into the empty material slots in order, stopping when
      // the picks run out or the player's gold is below the current needGold.
      addCount_ = 0;
      for (int i = 0; i < SimParamManager.strengthParameter.materialGear.Length; i++) {
        if (SimParamManager.jsonHome.userParam.gold < SimParamManager.strengthParameter.needGold || randomMaterialGear_[addCount_] == null) {
          break;
        }
        if (SimParamManager.strengthParameter.materialGear[i] == null) {
          // Records that at least one slot was filled; if none was, the message dialog below is
          // shown instead of updating the start button.
          noSelectFlg_ = true;
          SimParamManager.strengthParameter.materialGear[i] = randomMaterialGear_[addCount_];
          addCount_++;
        }
      }
      // ビューアップデート
      view_.MaterialGearIconSetup();
      // Cost and exp must be recomputed before ExpSetup, GoldSetup and SetupStrength read them.
      ExpCaluculation();
      ExpSetup();
      GoldSetup();
      view_.equipGearStrength.SetupStrength(LimitSetGearData(), ((originGearData_.level == SimGearLevelUtil.getLevelExp_(LimitSetGearData(), SimParamManager.strengthParameter.getExp)) ? false : true), ExceedLimitCount(), originGearData_.level);
      addCallbackMaterialIcon();

      if (noSelectFlg_ == false) {
        // The dialog request is picked up by phase 1 and handled in phases 100/101.
        cmdRequest_ = SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("equip_random_none_text"), DRAROTEC.SysUIPanelId.Dialog).request;
      } else {
        // ボタン活性非活性のアップデート
        view_.equipStrengthButton.strStartButton.isEnable = strengthButtonUpdate();
      }
    }

    /// <summary>
    /// ランダム素材選択に乗るか
    /// </summary>
    /// <returns></returns>
    private bool IsRandamMaterialSelect(SimJsonGearData gearData) {
      // Returns false for any gear that must not be used as a random material; the remaining
      // checks run only after the selected-slot check.
      SimJsonGearBaseData curGearBase = SimBaseDataUtil.GetBaseData(gearData);
      // 選択済みであるかをチェック
      foreach (SimJsonGearData curGear in SimParamManager.strengthParameter.materialGear) {
        if (curGear == null) {
          break;
        }
        if (gearData.uniqueId == curGear.uniqueId) {
          return false;
        }
      }
      // IDで除外
      if (
          // 進化種専用素材
          curGearBase.id == 1110000000 ||
          curGearBase.id == 1130000000 ||
          curGearBase.id == 1140000000 ||
          // レアリティ2強化専用
          curGearBase.id == 1010000000 ||
          curGearBase.id == 1020000000 ||
          curGearBase.id == 1030000000) {
        return false;
      }
      // 自身のギアと重複しているギアを除外
      if (gearData.uniqueId == originGearData_.uniqueId) {
        return false;
      }
      // お気に入り除外
      if (gearData.favorite == true) {
        return false;
      }
      // 装備しているギア除外
      if (checkEquipHunter(gearData) != null) {
        return false;
      }
      // レアリティ2以外除外
      if (curGearBase.rarity > 2) {
        return false;
      }
      // 覚醒済みを除外
      if (gearData.awake == true) {
        return false;
      }
      // 守護守を除外
      if (curGearBase.purpose == 3) {
        return false;
      }
      // 古龍オオナズチを除外
      if (curGearBase.purpose == 4) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// 強化開始ボタンが押されたとき
    /// </summary>
    private void OnPressStartStrength(int buttonNo) {
      // 強化限界突破する瞬間選択してあるギアを確認
      if (IsMageLimit() == true) {
        // Asks first; a Yes in phase 301 continues to MageCheck.
        cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(DRAROTEC.SysTextData.GetText("equip_streng_text01"), DRAROTEC.SysUIPanelId.Dialog).request;
        return;
      }
      MageCheck();
    }

    /// <summary>
    /// 強化開始ボタン押下後メッセージ表示前チェック
    /// </summary>
    private void MageCheck() {
      // Materials with rarity 4 or higher get a warning, with the orb warning appended when any
      // material carries an orb. Orbs alone get their own warning, and with neither the merge
      // request is built at once.
      var mageCheckMessage = DRAROTEC.SysTextData.GetText("equip_mage_error_text01");
      if (IsMageSR() == true) {
        if (IsMageOrb() == true) {
          mageCheckMessage = mageCheckMessage + "\n\n" + DRAROTEC.SysTextData.GetText("equip_orb_error_text01");
        }
        cmdRequest_ = SimSeqMessageDialog.CreateYesNo(mageCheckMessage, DRAROTEC.SysUIPanelId.Dialog).request;
      } else if (IsMageOrb() == true) {
        cmdRequest_ = SimSeqMessageDialog.CreateYesNo(DRAROTEC.SysTextData.GetText("equip_orb_error_text02"), DRAROTEC.SysUIPanelId.Dialog).request;
      } else {
        // Sets cmdMageRequest_, which phase 1 picks up and sends to phase 200.
        requestChangeEquip();
      }
    }

    /// <summary>
    /// ギアの元に戻るボタン用コールバック
    /// </summary>
    private void OnPressChangeOrigin(int buttonNo) {
      // Read at phase 1 and passed to Done, returning to the previous window.
      inputResult_ = new SimWindowInputResult() {
        changeType = SimWindowChangeType.Back,
      };
    }

    /// <summary>
    /// 強化処理するギア選択ボタン用コールバック
    /// </summary>
    private void OnPressMaterialChange(int buttonNo) {
      // 部品に強化(部品絞り込み)
      inputResult_ = new SimWindowInputResult()
      {
        changeType = SimWindowChangeType.Next,
        nextWindow = new SimStrengthMaterialSelectWindow(0),
      };
    }

    /// <summary>
    /// 経験値バー設定
    /// </summary>
    private void ExpSetup() {
      // rankUpLine is the exp left until the threshold that getLimitLevelExp gives for the current
      // level. oneRank is the width between that threshold and the threshold of the level below
      // (level 0 at the lowest).
      int rankUpLine = SimGearLevelUtil.getLimitLevelExp(originGearData_.level, SimBaseDataUtil.GetBaseData(originGearData_).rarity) - originGearData_.exp;
      int beforExceedLimitCount = originGearData_.level - 1;
      if (beforExceedLimitCount < 0) {
        beforExceedLimitCount = 0;
      }
      // Worked example: thresholds 300 for the current level and 200 for the one below, exp 250,
      // getExp 80. The gauge is 50/100 = 0.5, the next bar is (50+80)/100 = 1.3 clamped to 1, the
      // label shows "+80" and the remaining exp is 50.
      float oneRank = SimGearLevelUtil.getLimitLevelExp(originGearData_.level, SimBaseDataUtil.GetBaseData(originGearData_).rarity) - SimGearLevelUtil.getLimitLevelExp(beforExceedLimitCount, SimBaseDataUtil.GetBaseData(originGearData_).rarity);
      float nowOneRank = originGearData_.exp - SimGearLevelUtil.getLimitLevelExp(beforExceedLimitCount, SimBaseDataUtil.GetBaseData(originGearData_).rarity);

      //経験値ゲージ
      view_.equipGearExpGauge.expSlider.value = nowOneRank / oneRank;

      //取得経験値
      float expGrupNextBar = (nowOneRank + SimParamManager.strengthParameter.getExp) / oneRank;
      // With no exp to gain, the preview bar is emptied instead of repeating the current fill.
      if (SimParamManager.strengthParameter.getExp <= 0) {
        expGrupNextBar = 0.0f;
      }
      if (expGrupNextBar > 1) {
        expGrupNextBar = 1;
      }
      view_.equipGearExpGauge.expNextLevelSlider.value = expGrupNextBar;
      view_.equipGearExpGauge.getExpLabel.text = "+" + SimParamManager.strengthParameter.getExp;

      // 次のレベルまでの経験値
      view_.equipGearExpGauge.nextLevelExpLabel.text = rankUpLine.ToString();
      // 限界突破ギリギリに限界突破をしようと素材を選択中
      if (StrengthLimitCheck() == false) {
        view_.equipGearExpGauge.nextLevelExpLabel.text = "-";
      }
    }

    /// <summary>
    /// お金の設定
    /// </summary>
    private void GoldSetup() {
      view_.equipMaterialGear.needGoldLabel.text = SimParamManager.strengthParameter.needGold.ToString();
    }

    /// <summary>
    /// 強化リクエスト作成
    /// </summary>
    private void requestChangeEquip() {
      // Cleared first so that an early return leaves no stale request object.
      meargeRequest_ = null;
      string materialGear = string.Empty;
      // A first slot with uniqueId 0 means no real material, so no request is built.
      if (SimParamManager.strengthParameter.materialGear[0].uniqueId == 0) {
        return;
      }
      meargeRequest_ = new SimSeqHttpRequestGearMerge();
      foreach (SimJsonGearData curData in SimParamManager.strengthParameter.materialGear) {
        if (curData == null) {
          break;
        }
        // Builds a comma-separated id list with a trailing comma; ids 11 and 12 give "11,12,".
        materialGear = materialGear + curData.uniqueId.ToString() + ",";
      }
      if (meargeRequest_ != null) {
        meargeRequest_.target = SimParamManager.strengthParameter.strengthGear.uniqueId;
        meargeRequest_.sacrifice = materialGear;
        // Setting this makes phase 1 jump to phase 200 on the next poll.
        cmdMageRequest_ = meargeRequest_.request;
      }
    }

    /// <summary>
    /// 装備強化の結果でギアのDataの値を更新
    /// </summary>
    /// <param name="jsonMerge"></param>
    private void GearUpdate(SimJsonGearMerge jsonMerge) {
      // Clears all material slots and cost values, then makes the merged gear the new base, so
      // later calculations start from its new level, exp and exceedLimit.
      SimParamManager.strengthParameter = new SimStrengthParameter()
      {
        materialGear = new SimJsonGearData[MATERIAL_MAX],
        strengthGear = new SimJsonGearData(),
      };
      originGearData_ = jsonMerge.gear;
      SimParamManager.strengthParameter.strengthGear = originGearData_;
      view_.equipGearStrength.Setup(originGearData_);
    }

    /// <summary>
    /// 限界突破の最大値を今のギアに素材が足された時のギアの値設定
    /// </summary>
    /// <returns>限界突破した値</returns>
    private int ExceedLimitCount() {
      // Counts materials with the same gear id, or with the same monster and type, and adds them
      // to the current exceedLimit. Example: exceedLimit 1, max 3 and three matching materials
      // give 2, then 3, then 4, which is clamped to 3.
      SimJsonGearData strengthGear = SimParamManager.strengthParameter.strengthGear;
      SimJsonGearBaseData strCountGear = SimBaseDataUtil.GetBaseData(strengthGear);
      if (strengthGear == null) {
        return 0;
      }
      int exceedLimitCount = strengthGear.exceedLimit;
      foreach (SimJsonGearData data in SimParamManager.strengthParameter.materialGear) {
        if (data == null) {
          break;
        }
        if ((strengthGear.id == data.id && strengthGear.id != 0)
          || (strCountGear.monsterId == SimBaseDataUtil.GetBaseData(data).monsterId && strCountGear.type == SimBaseDataUtil.GetBaseData(data).type && strengthGear.id != 0)) {
          ++exceedLimitCount;
          if (exceedLimitCount > SimBaseDataUtil.GetBaseData(strengthGear).exceedLimitMax) {
            exceedLimitCount = SimBaseDataUtil.GetBaseData(strengthGear).exceedLimitMax;
            break;
          }
        }
      }
      return exceedLimitCount;
    }

    /// <summary>
    /// 素材SRチェック
    /// </summary>
    /// <returns></returns>
    private bool IsMageSR() {
      // True as soon as any chosen material has rarity 4 or higher.
      foreach (SimJsonGearData material in SimParamManager.strengthParameter.materialGear) {
        if (material == null) {
          break;
        }
        if (SimBaseDataUtil.GetBaseData(material).rarity >= 4) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// 素材オーブチェック
    /// </summary>
    /// <returns></returns>
    private bool IsMageOrb() {
      foreach (SimJsonGearData material in SimParamManager.strengthParameter.materialGear) {
        if (material == null) {
          break;
        }
        // True when any material holds an orb with a non-zero uniqueId; null orb entries are
        // skipped.
        foreach (SimJsonOrbData orb in material.orb) {
          if (orb == null) {
            continue;
          }
          if (orb.uniqueId != 0) {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// 限界突破チェック
    /// </summary>
    /// <returns></returns>
    private bool IsMageLimit() {
      // Unlike ExceedLimitCount this does not clamp. Example: exceedLimit 2, max 3 and two
      // matching materials give 4 > 3, so the start button first shows the yes/no warning.
      SimJsonGearData strengthGear = SimParamManager.strengthParameter.strengthGear;
      // 限界突破カウント
      int exceedLimitCount = 0;
      foreach (SimJsonGearData material in SimParamManager.strengthParameter.materialGear) {
        if (material == null) {
          break;
        }
        if (SimBaseDataUtil.GetBaseData(material).id == strengthGear.id
          || (SimBaseDataUtil.GetBaseData(strengthGear).monsterId == SimBaseDataUtil.GetBaseData(material).monsterId && SimBaseDataUtil.GetBaseData(strengthGear).type == SimBaseDataUtil.GetBaseData(material).type && strengthGear.id != 0)) {
          ++exceedLimitCount;
        }
      }
      if (strengthGear.exceedLimit + exceedLimitCount > SimBaseDataUtil.GetBaseData(strengthGear).exceedLimitMax) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 素材選択で必要金額と獲得経験値を計算して追加する
    /// </summary>
    private void ExpCaluculation() {
      // Gold per material is (target level + material level) * 100; a level 5 target with
      // materials of levels 1 and 3 costs (6+8)*100 = 1400.
      int addGold_ = 0;
      int addExp_ = 0;
      foreach (SimJsonGearData data in SimParamManager.strengthParameter.materialGear) {
        if (data == null) {
          break;
        }
        SimJsonGearBaseData dataBase = SimBaseDataUtil.GetBaseData(data);
        addGold_ = addGold_ + ((SimParamManager.strengthParameter.strengthGear.level + data.level) * 100);
        addExp_ = addExp_ + GetGearExp(dataBase, data.level);
      }
      // Both totals are stored in the shared parameter and read by ExpSetup, GoldSetup,
      // strengthButtonUpdate and GetLimitLevel.
      SimParamManager.strengthParameter.needGold = addGold_;
      SimParamManager.strengthParameter.getExp = addExp_;
    }

    /// <summary>
    /// 素材追加時の1つのギアから得られる経験値を返す
    /// </summary>
    /// <returns></returns>
    private int GetGearExp(SimJsonGearBaseData baseData, int level) {
      // Bonus rates add up when the material shares the target's monster and/or type. Example:
      // base exp 100 with bonuses 0.5 and 0.25 gives 100 + (int)(100 * 0.75) = 175.
      float exp = 0;
      if (baseData.monsterId == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).monsterId) {
        exp = exp + SimParamManager.jsonGameBaseData.levelBaseData.gearSameMonsterBonus;
      }
      if (baseData.type == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type) {
        exp = exp + SimParamManager.jsonGameBaseData.levelBaseData.gearSamePartsBonus;
      }
      return SimGearLevelUtil.getGearExp(baseData, level) + (int)(SimGearLevelUtil.getGearExp(baseData, level) * exp);
    }

    /// <summary>
    /// ギアを装備している狩人を返す
    /// </summary>
    /// <param name="gearData">ギアデータ</param>
    private SimJsonHunterData checkEquipHunter(SimJsonGearData gearData) {
      // Returns the first hunter, in any deck, whose weapon, helmet, armor or gauntlet has this
      // uniqueId; null means the gear is not equipped.
      foreach (SimJsonDeckData jsonDeckData in SimParamManager.jsonDeckDatas) {
        foreach (SimJsonHunterData hunterData in jsonDeckData.hunterData) {
          if (hunterData.weapon.uniqueId == gearData.uniqueId) {
            return hunterData;
          }
          if (hunterData.helmet.uniqueId == gearData.uniqueId) {
            return hunterData;
          }
          if (hunterData.armor.uniqueId == gearData.uniqueId) {
            return hunterData;
          }
          if (hunterData.gauntlet.uniqueId == gearData.uniqueId) {
            return hunterData;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// 選択したギアがランダム候補にいたかどうか
    /// </summary>
    /// <param name="gearData">ギアデータ</param>
    private SimJsonGearData checkSelectGear(SimJsonGearData gearData) {
      // Searches the current random picks up to the first empty entry.
      foreach (SimJsonGearData curData in randomMaterialGear_) {
        if (curData == null) {
          break;
        }
        if (curData.uniqueId == gearData.uniqueId) {
          return curData;
        }
      }
      return null;
    }

    /// <summary>
    /// ギアが指定段階のランダム候補に該当するか
    /// </summary>
    /// <param name="gearData">ギアデータ</param>
    /// <param name="phase">段階</param>
    private bool IsMaterialGearListIn(SimJsonGearData gearData, int phase) {
      // Tiers used by the random picker: 0 purpose 2 rarity 2, 1 purpose 2 rarity 1, 3 same
      // familia rarity 2, 4 rarity 2 with a matching type, 5 any rarity 2, 6 same familia rarity
      // 1, 7 rarity 1 with a matching type, 8 any rarity 1.
      SimJsonGearBaseData gearBase = SimBaseDataUtil.GetBaseData(gearData);
      if (checkSelectGear(gearData) != null) { return false; }
      if (phase == 0 && gearBase.purpose == 2 && gearBase.rarity == 2) {
        return true;
      }
      if (phase == 1 && gearBase.purpose == 2 && gearBase.rarity == 1) {
        return true;
      }
      if (phase == 2 && gearBase.purpose == 2 && gearBase.rarity == 1) {
      }
      if (phase == 3 && gearBase.familia == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).familia && gearBase.rarity == 2) {
        return true;
      }
      if (phase == 4 && gearBase.rarity == 2) {
        if (gearBase.type == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type) {
          return true;
        } else {
          // Outside an exact type match, a gear whose type is above GEAR_TYPE_W_ALL and at least
          // the target's type is also accepted.
          if (gearBase.type > GameDef.GEAR_TYPE_W_ALL && gearBase.type >= SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type) {
            return true;
          }
        }
      }
      if (phase == 5 && gearBase.rarity == 2) {
        return true;
      }
      if (phase == 6 && gearBase.familia == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).familia && gearBase.rarity == 1) {
        return true;
      }
      if (phase == 7 && gearBase.rarity == 1) {
	      if (gearBase.type == SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type ) {
          return true;
        } else {
          if (gearBase.type > GameDef.GEAR_TYPE_W_ALL && gearBase.type >= SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear).type) {
            return true;
          }
        }
      }
      if (phase == 8 && gearBase.rarity == 1) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// ギアの装備狩人を更新する
    /// </summary>
    private int[] upDateEquipHunter(SimJsonGearData gearData) {
      // Each entry is the 1-based deck number (i + 1) when that deck held the gear, else 0; a gear
      // equipped only in deck 2 of three gives {0, 2, 0}.
      int[] upDeckNo = new int[SimParamManager.jsonDeckDatas.Length];

      for (int i = 0; i < SimParamManager.jsonDeckDatas.Length; i++) {
        for (int f = 0; f < SimParamManager.jsonDeckDatas[i].hunterData.Length; f++) {
          if (SimParamManager.jsonDeckDatas[i].hunterData[f].weapon.uniqueId == gearData.uniqueId) {
            // The slot object is replaced with the merged gear, so the deck data shows the new
            // stats without another request.
            SimParamManager.jsonDeckDatas[i].hunterData[f].weapon = gearData;
            upDeckNo[i] = i + 1;
          }
          else if (SimParamManager.jsonDeckDatas[i].hunterData[f].helmet.uniqueId == gearData.uniqueId) {
            SimParamManager.jsonDeckDatas[i].hunterData[f].helmet = gearData;
            upDeckNo[i] = i + 1;
          }
          else if (SimParamManager.jsonDeckDatas[i].hunterData[f].armor.uniqueId == gearData.uniqueId) {
            SimParamManager.jsonDeckDatas[i].hunterData[f].armor = gearData;
            upDeckNo[i] = i + 1;
          }
          else if (SimParamManager.jsonDeckDatas[i].hunterData[f].gauntlet.uniqueId == gearData.uniqueId) {
            SimParamManager.jsonDeckDatas[i].hunterData[f].gauntlet = gearData;
            upDeckNo[i] = i + 1;
          }
        }
      }
      return upDeckNo;
    }

    /// <summary>
    /// プレイヤーの現在の装備がアップデートされているかチェック
    /// </summary>
    private void upDatePlayerHunter() {
      // deckNo is 1-based, hence the index nowDeckNo - 1 below.
      int nowDeckNo = SimParamManager.jsonHome.userParam.deckNo;
      int[] upDeckNo = upDateEquipHunter(originGearData_);

      for (int i = 0; i < SimParamManager.jsonDeckDatas.Length; i++) {
        // Matches only when the current deck was one of the updated decks; the player's hunter is
        // then refreshed from that deck's first hunter.
        if (nowDeckNo == upDeckNo[i]) {
          SimParamManager.jsonPlayerData.hunter = SimParamManager.jsonDeckDatas[nowDeckNo - 1].hunterData[0];
          break;
        }
      }
    }

    /// <summary>
    /// ランダムボタンの活性チェック.
    /// </summary>
    private bool randomButtonUpdate() {
      // Runs the same selection as OnPressRandom without touching the material slots, and returns
      // true when at least one pick would fill an empty slot. It does overwrite the random
      // candidate list and picks.
      randomMaterialGearList_.Clear();

      foreach (SimJsonGearData curGear in SimParamManager.jsonEquipDatas.gear) {
        if (IsRandamMaterialSelect(curGear)) {
          randomMaterialGearList_.Add(curGear);
        }
      }

      randomMaterialGear_ = new SimJsonGearData[MATERIAL_MAX];
      int addCount_ = 0;
      for (int i_ = 0; i_ < 9; i_++) {
        if (addCount_ >= MATERIAL_MAX) {
          break;
        }
        foreach (SimJsonGearData curGear in randomMaterialGearList_) {
          if (addCount_ >= MATERIAL_MAX) {
            break;
          }
          if (IsMaterialGearListIn(curGear, i_)) {
            randomMaterialGear_[addCount_] = curGear;
            addCount_++;
          }
        }
      }

      addCount_ = 0;
      for (int i = 0; i < SimParamManager.strengthParameter.materialGear.Length; i++) {
        if (SimParamManager.jsonHome.userParam.gold < SimParamManager.strengthParameter.needGold || randomMaterialGear_[addCount_] == null) {
          break;
        }
        if (SimParamManager.strengthParameter.materialGear[i] == null) {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// 強化開始ボタンの活性チェック.
    /// </summary>
    private bool strengthButtonUpdate() {
      // 1つも選択していないときは非活性
      if (SimParamManager.strengthParameter.materialGear[0] == null) {
        return false;
      }
      // 必要金額が足りていないとき
      if (SimParamManager.jsonHome.userParam.gold < SimParamManager.strengthParameter.needGold) {
        return false;
      }
      // 限界突破ギリギリに限界突破をしようと素材を選択中
      if (StrengthLimitCheck() == false) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// 残り強化ポイントで限界突破をしようとしたときのチェック
    /// </summary>
    /// <returns></returns>
    private bool StrengthLimitCheck() {
      SimJsonGearData gearData = SimParamManager.strengthParameter.strengthGear;
      SimJsonGearBaseData gearBase = SimBaseDataUtil.GetBaseData(SimParamManager.strengthParameter.strengthGear);

      //限界突破解放レベルチェック
      if (SimGearLevelUtil.getLimitLevelMax(gearBase, gearData.exceedLimit) > gearData.level) {
        return true;
      }
      // （装備に限界突破の限界素材数が設定されていたら）素材に限界突破ギアを選択した場合のみ限界突破ボタンを有効にする
      if (SimParamManager.strengthParameter.strengthGear.exceedLimit >= gearBase.exceedLimitMax) {
        return false;
      }
      // At the cap, a merge is allowed only when at least one material matches by id or by monster
      // and type, since only such a material breaks the limit.
      foreach (SimJsonGearData data in SimParamManager.strengthParameter.materialGear) {
        if (data == null) {
          break;
        }
        if (SimParamManager.strengthParameter.strengthGear.id == data.id) {
          return true;
        }
        if ((gearData.id == data.id && gearData.id != 0)
          || (gearBase.monsterId == SimBaseDataUtil.GetBaseData(data).monsterId && gearBase.type == SimBaseDataUtil.GetBaseData(data).type && gearData.id != 0)) {
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// LimitをギアにセットしたDataの作成
    /// </summary>
    /// <returns> = 限界突破をギアにセットしたギアDataの返し値</returns>
    private SimJsonGearData LimitSetGearData() {
      // The display gear is rebuilt at the projected level, with orbs copied from the original and
      // the original exceedLimit kept.
      SimJsonGearData limitSetGearData = SimGearLevelUtil.CreateGearData(originGearData_.id, GetLimitLevel());
      limitSetGearData = SimGearLevelUtil.OrbPlusGear(limitSetGearData, originGearData_);
      limitSetGearData.exceedLimit = originGearData_.exceedLimit;
      return limitSetGearData;
    }
    /// <summary>
    /// 現在の素材選択中のギアより上がるレベルの数を返す（レベルマックス超えていないか）
    /// </summary>
    /// <returns></returns>
    private int GetLimitLevel() {
      // Starts from a copy of the original gear's level and exp so that the original stays
      // unchanged.
      SimJsonGearData gearData = SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level);
      gearData.exp = originGearData_.exp;
      int exceedLimitCount = 0;
      foreach (SimJsonGearData data in SimParamManager.strengthParameter.materialGear) {
        if (data == null) {
          break;
        }
        if (originGearData_.id == data.id
          || (SimBaseDataUtil.GetBaseData(gearData).monsterId == SimBaseDataUtil.GetBaseData(data).monsterId && SimBaseDataUtil.GetBaseData(gearData).type == SimBaseDataUtil.GetBaseData(data).type && gearData.id != 0)) {
          ++exceedLimitCount;
        }
      }
      // The projected exceedLimit is the current value plus the matching materials, clamped to the
      // gear's maximum.
      int exceedLimitMax = originGearData_.exceedLimit + exceedLimitCount;
      if (exceedLimitMax >= SimBaseDataUtil.GetBaseData(originGearData_).exceedLimitMax) {
        exceedLimitMax = SimBaseDataUtil.GetBaseData(originGearData_).exceedLimitMax;
      }
      gearData.exceedLimit = exceedLimitMax;
      // The level reached with getExp is capped at the level limit for the projected exceedLimit;
      // for example, a cap of 40 with an exp-based level of 45 returns 40.
      int limitLevel = SimGearLevelUtil.getLevelExp_(gearData, SimParamManager.strengthParameter.getExp);
      if (SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(originGearData_), exceedLimitMax) > limitLevel) {
        return limitLevel;
      } else {
        return SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(originGearData_), exceedLimitMax);
      }
    }
  }
}
