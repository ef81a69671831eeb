/*
 * Drives the title screen. It prepares asset bundles and runs a version check, then picks one of
 * two paths. The normal path shows the title top screen and loads the SimRoot scene marked as
 * coming from the title. When an SNS handler was flagged, the multi-play path logs in directly,
 * refreshes base data and loads SimRoot with the login result, marked as SNS multi. Any failure or
 * unfinished tutorial on that path drops back to the normal path.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqTitleRoot : SysSequenceBase {

  SimJsonLogin jsonLogin_;
  public SimSeqTitleRoot() : base() {
    // Sets a global button flag for the whole run, not just for this sequence.
    SimUIButton.IgnorePressIfNoEvent = true;
  }
  protected override void OnDestroy() {
    base.OnDestroy();
  }

  protected override void cmdEntry() {
    switch (phase) {
    case 0:
      WaitSequence(new SimSeqInitAssetBundle());
      ++phase;
      break;
    case 1:
      WaitSequence(new SimSeqUpdateVersionCheck());
      ++phase;
      break;
    case 2:
      //アプリが閉じられた時にハンドラーに何か入っていれば復帰時に遷移。
      if(SimSNSHandler.isHandled){
        // The flag is cleared before use, so the multi-play path runs only once per handled event.
        SimSNSHandler.isHandled = false;
        goto case 200;  //マルチログイン
      }else{
        goto case 100;  //通常ログイン
      }
    //--------------------------------通常ゲーム
    case 100:
      phase = 100; // 以下で phase=0 から始まる処理を行っているので 100 番台で誤魔化す
      ++phase;
      break;
    case 101:
      WaitSequence(new SimSeqTitleTop());
      ++phase;
      break;
    case 102:
      SimParamManager.callOtherScene.callFrom = SimCallFrom.Title;
      Application.LoadLevel("SimRoot");
      Done(null);
      break;
    //--------------------------------マルチ用プレイバック
    case 200:
      phase = 200; // 以下で phase=0 から始まる処理を行っているので 200 番台で誤魔化す
      //チュートリアルのスキップが出来たかどうか
      if(SysStringExtension.IsNullOrEmpty(SysAccount.accountId)){
        WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("common_caution"), SysTextData.GetText("url_multi_tutorial_not_cleared"), SysUIPanelId.Dialog));
        phase = 100;  //アカウントIDが作りかけでゲーム状態が不明であれば通常ログインを行う
      }else{
        WaitSequence(new SimSeqHttpRequestLogin(){ 
          account = SysAccount.accountId, 
          uuid =SysAccount.uuid,
          platform = SimSeqUpdateVersionCheck.GetPlatform(), 
          device = SystemInfo.deviceModel,
          check_code = SimParamManager.jsonVersionCheck.checkCode,
          lang = SysLanguageUtil.GetLanguageToGameDef()
        });
        ++phase;
      }
      break;
    case 201:
      // A failed request skips straight to the normal path without showing a dialog.
      if(SimHttpUtil.IsFail(lastRequest)){
        goto case 100;  //通信に失敗したので通常ログイン状態
      }
      jsonLogin_ = (SimJsonLogin)lastRequest.result;

      // urlから来たキャッシュ用バージョン情報を上書き
      if (!jsonLogin_.assetVersion.IsNullOrEmpty() && jsonLogin_.assetVersion != "0") {
        SysBuildSetting.assetVersion = jsonLogin_.assetVersion;
      }
      
      //チュートリアルが0以外であれば、ゲームの状態が整合性がとれていないため通常ログイン。
      if(jsonLogin_.nextTutorialId != 0){
        WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("common_caution"), SysTextData.GetText("url_multi_tutorial_not_cleared"), SysUIPanelId.Dialog));
        phase = 100;
      }else{
        WaitSequence(new SimSeqUpdateGameBaseData());
        ++phase;
      }
      break;
    case 202:
      // Stores the login response for the next scene, which is loaded in place of the title top
      // screen.
      SimParamManager.jsonLoginData = jsonLogin_;
      SimParamManager.callOtherScene.callFrom = SimCallFrom.SNSMulti;
      Application.LoadLevel("SimRoot");
      Done(null);
      break;
    }
  }
}

} // namespace Simulation
