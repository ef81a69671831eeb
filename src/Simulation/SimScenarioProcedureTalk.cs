/*
 * Runs the talk-scenario commands. Each scenario line arrives as a string array, and its command
 * column picks a handler from a name-to-method table. Procedure wraps that handler, with the line
 * as its single argument, in a command request. Most handlers are step machines switched on phase
 * that advance across calls until Done(null) ends them, while the simple ones finish on their
 * first call. They act on the shared talk controls through executer.talk (background, balloon,
 * puppet and picture dialog), on audio, and on executer flags such as skipEnable, pressSkip,
 * endScenario and skipFunc.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimScenarioProcedureTalk : SimScenarioProcedure {

  private bool pressBG_;
  private bool pressSkip_;
  private float counter_;
  private SysSequenceBase sequenceBase_;
  /// <summary>
  /// Maps command names to handlers, and the empty name means plain dialogue. Dictionary.Add throws
  /// on a repeated key, so each name can be registered only once.
  /// </summary>
  private Dictionary<string, Action> funcs_ = new Dictionary<string, Action>() {};

  public SimScenarioProcedureTalk(SimScenarioExecuter executer) : base(executer) {
    funcs_.Add(""                , cmdNormalTalk);
    funcs_.Add("End"             , cmdEnd);
    funcs_.Add("Goto"            , cmdGoto);
    funcs_.Add("PlayBGM"         , cmdPlayBGM);
    funcs_.Add("StopBGM"         , cmdStopBGM);
    funcs_.Add("PlaySE"          , cmdPlaySE);
    funcs_.Add("StopSE"          , cmdStopSE);
    funcs_.Add("Shake"           , cmdShake);
    funcs_.Add("Wait"            , cmdWait);
    funcs_.Add("SkipEnable"      , cmdSkipEnable);
    funcs_.Add("SkipDisable"     , cmdSkipDisable);
    funcs_.Add("InvisibleBG"     , cmdInvisibleBG);
    funcs_.Add("BalloonPos"      , cmdBalloonPos);
    funcs_.Add("PictureShow"     , cmdPictureShow);
    funcs_.Add("PictureHide"     , cmdPictureHide);
    funcs_.Add("TouchWait"       , cmdTouchWait);
    funcs_.Add("AreaCreate"      , cmdAreaCreate);
    funcs_.Add("AreaShow"        , cmdAreaShow);
    funcs_.Add("AreaAdd"         , cmdAreaAdd);
    funcs_.Add("AreaDisplay"     , cmdAreaDisplay);
    funcs_.Add("AreaDestroy"     , cmdAreaDestroy);
    funcs_.Add("DialogCreate"    , cmdDialogCreate);
    funcs_.Add("SkipFunc"        , cmdSkipFunc);
  }

  public override SysCommandRequest Procedure(string[] line) {
    Action action;
    // Uses the command column as the lookup key. Names that are not in the table give null instead
    // of a request.
    if (funcs_.TryGetValue(line[(int)CommandParam.Command], out action)) {
      return Command(action, new object[] { line });
    }
    return null;
  }

  public void cmdNormalTalk() {
    var line      = (string[])args[0];
    var message   = line[(int)CommandParam.Message];
    var speaker   = line[(int)CommandParam.Speaker];
    // Japanese, French and Spanish read their own columns, and every other language falls back to
    // the English columns. Placing the default label before the French case does not change which
    // case matches.
    switch (SysLanguageSetting.language) {
    case SysLanguage.Japanese:
      message  = line[(int)CommandParam.MessageJP];
      speaker  = line[(int)CommandParam.SpeakerJP];
      break;
    default:
      message  = line[(int)CommandParam.MessageEN];
      speaker  = line[(int)CommandParam.SpeakerEN];
      break;
    case SysLanguage.French:
      message  = line[(int)CommandParam.MessageFR];
      speaker  = line[(int)CommandParam.SpeakerFR];
      break;
    case SysLanguage.Spanish:
      message  = line[(int)CommandParam.MessageES];
      speaker  = line[(int)CommandParam.SpeakerES];
      break;
    }
    var display   = line[(int)CommandParam.State];
    var motion    = line[(int)CommandParam.Motion];
    var btype     = line[(int)CommandParam.BalloonType];
    switch (phase) {
    case 0:
      phase = 0;  // プロシージャ初回以外は 0 から始まる処理が有効になってしまう
      SysDebug.Log("[TALK] mes:{0}, spk:{1}, mdl:{2}, mot:{3}, bln:{4}", line[(int)CommandParam.Message], line[(int)CommandParam.Speaker], line[(int)CommandParam.Model], line[(int)CommandParam.Motion], line[(int)CommandParam.BalloonType]);
      // An empty State column leaves puppet visibility as it is, "0" hides the puppet, and any
      // other value shows it.
      if (!string.IsNullOrEmpty(display)) {
        switch (display) {
        case "0":
          executer.talk.puppet.isDisplay = false;
          break;
        default:
          executer.talk.puppet.isDisplay = true;
          break;
        }
      }
      if (!string.IsNullOrEmpty(motion)) {
        executer.talk.puppet.ChangeMotion(motion);
      }
      // A balloon type that cannot be parsed is logged and treated as None. That also turns the
      // background off, because bg.isEnable follows whether a balloon is shown.
      if (!string.IsNullOrEmpty(btype)) {
        var balloonType = SimTalkBalloonType.None;
        try {
          balloonType = (SimTalkBalloonType)Enum.Parse(typeof(SimTalkBalloonType), btype);
        } catch (Exception) {
          SysDebug.LogError("Unknown Balloon Type {0}", btype);
          balloonType = SimTalkBalloonType.None;
        }
        executer.talk.balloon.ChangeBalloon(balloonType);
        executer.talk.bg.isEnable = balloonType != SimTalkBalloonType.None;
      }
      ++phase;
      break;
    case 1:
      // Waits for the balloon frame animation started in phase 0 to finish before writing any
      // text.
      if (executer.talk.balloon.isAnimating) {
        break;
      }
      // A line with no text in the current language finishes here without waiting for a tap, so
      // lines that only change state or motion pass straight through.
      if (string.IsNullOrEmpty(message)) {
        Done(null);
        break;
      }
      message = SysTextData.Process(message);
      executer.talk.balloon.message = message;
      executer.talk.balloon.speaker = speaker;
      // The next-page cursor is hidden on the scenario's last message.
      executer.talk.balloon.isCursorDisplay = !executer.isLastMessage();
      executer.talk.balloon.buttonSkip.isDisplay = executer.skipEnable;
      goto case 100;
    // This step is reached by fall-through from phase 1 and by goto from 102, so phase is forced
    // to 100 first. The ++ below then lands on 101 either way, for example 1 → 100 → 101 or 102 →
    // 100 → 101.
    case 100:
      phase = 100;
      // The flags are cleared before the handlers are attached, so a press from an earlier line
      // cannot carry over.
      pressBG_ = false;
      pressSkip_ = false;
      // Handlers are attached here and detached in 101 as soon as either button fires, so a return
      // through 102 attaches them again exactly once.
      executer.talk.bg.buttonBG.onClick += onPressBG_;
      executer.talk.balloon.buttonSkip.onClick += onPressSkip_;
      WaitSequence(new SimSeqWaitForSeconds(0.15f));
      ++phase;
      break;
    case 101:
      if (!pressBG_ && !pressSkip_) {
        break;
      }
      executer.talk.bg.buttonBG.onClick -= onPressBG_;
      executer.talk.balloon.buttonSkip.onClick -= onPressSkip_;
      // A background tap simply ends the line. A skip press asks for confirmation through a Yes/No
      // dialog whose answer is read in phase 102.
      if (pressBG_) {
        goto case 200;
      }
      WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("scenario_dialog_skip"), SysUIPanelId.Dialog));
      ++phase;
      break;
    // Clears the text, cursor and skip button before finishing, so the next line starts from an
    // empty balloon.
    case 200:
      executer.talk.balloon.isCursorDisplay = false;
      executer.talk.balloon.buttonSkip.isDisplay = false;
      executer.talk.balloon.message = string.Empty;
      executer.talk.balloon.speaker = string.Empty;
      Done(null);
      break;
    case 102:
      // Yes sets the executer's skip request and ends the line. Any other answer goes back to 100
      // to wait for input again on the same message.
      if ((int)lastRequest.result == SimDialogResult.Yes) {
        executer.pressSkip = true;
      }
      else goto case 100;
      goto case 200;
    }
  }

  /// <summary>
  /// The button callbacks only set flags, which phase 101 polls. The button id is ignored.
  /// </summary>
  private void onPressBG_(int buttonId) { pressBG_ = true; }
  private void onPressSkip_(int buttonId) { pressSkip_ = true; }

  public void cmdEnd() {
    executer.endScenario = true;
    Done(null);
  }

  public void cmdGoto() {
    //  Goto AAA
    var line = (string[])args[0];
    var tag = line[(int)CommandParam.Goto];
    executer.Goto(tag);
    Done(null);
  }

  public void cmdPlayBGM() {
    //  PlayBGM Storyxx
    var line = (string[])args[0];
    var bgm = line[(int)CommandParam.PlayBGM];
    SysAudioPlayer.PlayBGM(bgm);
    Done(null);
  }

  public void cmdStopBGM() {
    //  StopBGM
    SysAudioPlayer.StopBGM();
    Done(null);
  }

  public void cmdPlaySE() {
    //  PlaySE AAA
    var line = (string[])args[0];
    var se = line[(int)CommandParam.PlaySE];
    SysAudioPlayer.PlaySE(se);
    Done(null);
  }

  public void cmdStopSE() {
    //  StopSE AAA
    var line = (string[])args[0];
    var se = line[(int)CommandParam.StopSE];
    SysAudioPlayer.StopSE(se);
    Done(null);
  }

  public void cmdShake() {
    //  0.5, 20.0
    var line = (string[])args[0];
    // ShakeTotal is the duration in seconds and ShakePower the largest offset. For 0.5, 20.0, each
    // call moves the talk layer to a random x and y in -20..20 for half a second. float.Parse
    // throws on text that is not a number.
    var key = float.Parse(line[(int)CommandParam.ShakeTotal]);
    var dist = float.Parse(line[(int)CommandParam.ShakePower]);
    switch (phase) {
    case 0:
      counter_ = 0.0f;
      ++phase;
      break;
    case 1:
      executer.talk.transform.SetLocalPosition(
        dist * (-1.0f + UnityEngine.Random.value * 2.0f),
        dist * (-1.0f + UnityEngine.Random.value * 2.0f),
        0.0f
      );
      // Unscaled time keeps the shake length independent of Time.timeScale.
      counter_ += Time.unscaledDeltaTime;
      if (counter_ >= key) ++phase;
      break;
    case 2:
      // Puts the talk layer back at its origin once the duration is reached.
      executer.talk.transform.SetLocalPosition(0.0f, 0.0f, 0.0f);
      Done(null);
      break;
    }
  }

  public void cmdWait() {
    var line = (string[])args[0];
    var sec = float.Parse(line[(int)CommandParam.WaitSeconds]);
    WaitSequence(new SimSeqWaitForSeconds(sec));
    Done(null);
  }

  public void cmdSkipEnable() {
    executer.skipEnable = true;
    Done(null);
  }

  public void cmdSkipDisable() {
    executer.skipEnable = false;
    Done(null);
  }

  public void cmdInvisibleBG() {
    var line = (string[])args[0];
    // Only the exact text "true" turns invisibility on. Any other value, including "True", turns
    // it off.
    var invisible = line[(int)CommandParam.InvisibleBG] == "true";
    executer.talk.bg.isInvisible = invisible;
    Done(null);
  }

  public void cmdBalloonPos() {
    var line = (string[])args[0];
    var pos = line[(int)CommandParam.BalloonPosition];
    // Values other than these four leave the balloon where it is and still finish the command.
    // "top" keeps the bottom anchor raised by 120, while "toptop" and "above" anchor to the top
    // and push down by 550 and 480.
    if (pos == "bottom") {
      executer.talk.SetBalloonPosition(SysUIAnchorType.Bottom, Vector3.zero);
    }
    if (pos == "top") {
      executer.talk.SetBalloonPosition(SysUIAnchorType.Bottom, new Vector3(0, 120, 0));
    }
    if (pos == "toptop") {
      executer.talk.SetBalloonPosition(SysUIAnchorType.Top, new Vector3(0, -550, 0));
    }
    if (pos == "above") {
      executer.talk.SetBalloonPosition(SysUIAnchorType.Top, new Vector3(0, -480, 0));
    }
    Done(null);
  }

  public void cmdPictureShow() {
    //  PictureShow id
    var line = (string[])args[0];
    var id = int.Parse(line[(int)CommandParam.PictureId]);
    switch (phase) {
    case 0:
      // Setup runs once. Jumping into case 1 sets phase to 1, so later calls only poll isBusy and
      // show the picture once it is free.
      executer.talk.dialog.Setup(id);
      goto case 1;
    case 1:
      phase = 1;
      if (executer.talk.dialog.isBusy) break;
      executer.talk.dialog.gameObject.SetActive(true);
      Done(null);
      break;
    }
  }

  public void cmdPictureHide() {
    executer.talk.dialog.gameObject.SetActive(false);
    Done(null);
  }

  public void cmdTouchWait() {
    switch (phase) {
    case 0:
      // A touch still held from the previous line is ignored. The step first waits for every touch
      // to lift, then waits for a new touch.
      if (SimTouch.touchCount > 0) break;
      goto case 1;
    case 1:
      phase = 1;  // phaseを0にしないように無理やり
      if (SimTouch.touchCount == 0) break;
      Done(null);
      break;
    }
  }

  public void cmdAreaCreate() {
    // AreaCreate true                      // エリア生成
    var line = (string[])args[0];
    // Overlap is on only for the exact text "true", and the area is created center-anchored.
    var is_overlap = line[(int)CommandParam.TutorialAreaOverlap] == "true";
    WaitCommand(SimUIManager.tutorialArea, SimUIManager.tutorialArea.cmdCreate, SysUIAnchorType.Center, is_overlap);
    Done(null);
  }

  public void cmdAreaShow() {
    // AreaShow 2                           // エリアを表示する 0=丸, 1=丸点線, 2=四角
    var line = (string[])args[0];
    // With no tutorial area, these commands do nothing and still complete. int.Parse and
    // bool.Parse throw on malformed columns.
    if (SimUIManager.tutorialArea != null) {
      SimUIManager.tutorialArea.SetupArea(int.Parse(line[(int)CommandParam.TutorialAreaNum]));
    }
    Done(null);
  }

  public void cmdAreaAdd() {
    // AreaAdd 2                            // 累積エリアを追加 0=丸, 1=四角(予定), 2=四角
    var line = (string[])args[0];
    if (SimUIManager.tutorialArea != null) {
      SimUIManager.tutorialArea.AddArea(int.Parse(line[(int)CommandParam.TutorialAreaNum]));
    }
    Done(null);
  }

  public void cmdAreaDisplay() {
    // AreaDisplay 0 false                  // 0の番号のエリアの表示フラグをfalseにする
    var line = (string[])args[0];
    if (SimUIManager.tutorialArea != null) {
      SimUIManager.tutorialArea.AeraDisplay(int.Parse(line[(int)CommandParam.TutorialAreaIndex]), bool.Parse(line[(int)CommandParam.TutorialFlag]));
    }
    Done(null);
  }

  public void cmdAreaDestroy() {
    // AreaDestroy                          // エリア削除
    if (SimUIManager.tutorialArea != null) {
      WaitCommand(SimUIManager.tutorialArea, SimUIManager.tutorialArea.cmdDestroy);
    }
    Done(null);
  }

  public void cmdDialogCreate() {
    // DialogCreate TextId                    // 遷移完結吹き出し生成
    var line = (string[])args[0];
    var message = line[(int)CommandParam.Message];
    switch (SysLanguageSetting.language) {
    case SysLanguage.Japanese:
      message = line[(int)CommandParam.MessageJP];
      break;
    default:
      message = line[(int)CommandParam.MessageEN];
      break;
    case SysLanguage.French:
      message = line[(int)CommandParam.MessageFR];
      break;
    case SysLanguage.Spanish:
      message = line[(int)CommandParam.MessageES];
      break;
    }
    switch (phase) {
    case 0:
      // Hides the talk balloon first, because the localized message is shown in the Yes/No dialog
      // instead of the balloon.
      executer.talk.balloon.ChangeBalloon(SimTalkBalloonType.None); 
      WaitSequence(SimSeqMessageDialog.CreateYesNo(message, SysUIPanelId.Dialog));
      ++phase;
      break;
    case 1:
      // On Yes, the DestId column becomes the talk control's eventTransition. SimSeqScenario
      // returns that value when the scenario ends, and ToInputResult turns it into a window
      // change. Any other answer leaves it unchanged.
      if ((int)lastRequest.result == SimDialogResult.Yes) {
        executer.talk.eventTransition = int.Parse(line[(int)CommandParam.DestId]);
      }
      Done(null);
      break;
    }
  }

  public void cmdSkipFunc() {
    // Skip true                            // true: スキップ処理規定値 false: (おまけ)禁止（使わない方がいいです。）
    var line = (string[])args[0];
    // Only the exact text "true" sets the flag, and anything else clears it.
    var flag = line[(int)CommandParam.SkipFlag] == "true";
    executer.skipFunc = flag;
    Done(null);
  }
}

} // namespace Simulation
