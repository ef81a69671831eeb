/*
 * Singleton that stores debug flags as toggles in the debug menu. Initialize builds a window of
 * grouped toggles and attaches it under the root window as "System", and each toggle's
 * SysDebugMenuInfo is stored in flagInfos_ keyed by its flag, so its boolValue is the flag's
 * state. Changes made through SetFlag and through the menu toggle both raise the static
 * cbOnSwitchFlag_ event that SysCommandManager listens to. GetFlag returns false when there is no
 * instance, or for a flag that has no toggle, which includes every flag before Initialize.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace DRAROTEC
{
  public class SysDebugFlag : SysSingletonBase<SysDebugFlag>
  {
    // 各フラグのフラグ名
    static readonly string[] flagNames_ = new string[] {
      "-----------------", //SysNop 
      "パフォーマンス表示", //SysPerformanceMeter
      "コマンド実行状態",	//SysCommandStatus
      "リソース表示", //SysDebugResource
      "エラー時のログ強制表示を無効化", //SysDebugLogDisableAutoDisp
      "ログのファイル保存を無効化", //SysDebugLogDisableLogFile
      "ラベルチェック", //SysLabelCheck
      "ダウンロード無限リトライ", //SysDownloadTest
      "省メモリテスト", //SysPoorMemory
    };
    
    public delegate void DelegateOnSwitchFlag(SysDebugFlagType flag, bool isOn);

    /// <summary>
    /// The empty starting handler means the event is never null, even after every subscriber is
    /// removed. Because it is static, subscribing works before an instance exists.
    /// </summary>
    static event Action<SysDebugFlagType, bool> cbOnSwitchFlag_ = (flag, isOn) => {};

    //フラグ取得
    public static bool GetFlag(SysDebugFlagType flag)
    {
      return instance == null? false : instance.getFlag_(flag);
    }

    //フラグを立てる (デフォルト)
    public static void SetFlag(SysDebugFlagType flag)
    {
      SetFlag(flag, true);
    }

    //フラグをおろす
    public static void ResetFlag(SysDebugFlagType flag)
    {
      SetFlag( flag, false );
    }

    //フラグに指定して
    public static void SetFlag( SysDebugFlagType flag, bool bit )
    {
      if( instance == null )
        return;

      instance.setFlag_(flag, bit);
    }

    //フラグが変更された時に呼び出されるイベントを登録します
    public static void AddEventOnSwitchFlag(Action<SysDebugFlagType, bool> func)
    {
      cbOnSwitchFlag_ += func;
    }

    public static void RemoveEventOnSwitchFlag(Action<SysDebugFlagType, bool> func)
    {
      cbOnSwitchFlag_ -= func;
    }

    Dictionary<SysDebugFlagType, SysDebugMenuInfo> flagInfos_ = new Dictionary<SysDebugFlagType, SysDebugMenuInfo>();
    SysDebugMenuWindow debugFlagWindow_;

    public static void Initialize()
    {
      // Requires an existing instance. Calling it again builds new toggles, and their entries
      // replace the old ones in flagInfos_.
      instance.initialize_();
    }

    void initialize_()
    {
      debugFlagWindow_ = createDebugFlagWindow_();
      SysDebugMenu.rootWindow.AddChildWindow("System", debugFlagWindow_);
    }

    SysDebugMenuWindow createDebugFlagWindow_()
    {
      SysDebugMenuWindow flagWindow = new SysDebugMenuWindow();
      SysDebugMenuWindow debugFlagWindow = new SysDebugMenuWindow();

      AddToggle(debugFlagWindow, SysDebugFlagType.SysPerformanceMeter);
      flagWindow.AddChildWindow("パフォーマンス", debugFlagWindow);

      debugFlagWindow = new SysDebugMenuWindow();
      AddToggle(debugFlagWindow, SysDebugFlagType.SysCommandStatus);
      AddToggle(debugFlagWindow, SysDebugFlagType.SysDebugResource);
      flagWindow.AddChildWindow("デバッグ表示", debugFlagWindow);

      debugFlagWindow = new SysDebugMenuWindow();
      AddToggle(debugFlagWindow, SysDebugFlagType.SysDebugLogDisableAutoDisp);
      AddToggle(debugFlagWindow, SysDebugFlagType.SysDebugLogDisableLogFile);
      flagWindow.AddChildWindow("デバッグログ", debugFlagWindow);

      debugFlagWindow = new SysDebugMenuWindow();
      AddToggle(debugFlagWindow, SysDebugFlagType.SysLabelCheck);
      AddToggle(debugFlagWindow, SysDebugFlagType.SysDownloadTest);
      AddToggle(debugFlagWindow, SysDebugFlagType.SysPoorMemory);
      flagWindow.AddChildWindow("テスト", debugFlagWindow);

      return flagWindow;
    }

    //! 内部実装
    bool getFlag_(SysDebugFlagType flag)
    {
      SysDebugMenuInfo info;
      if(!flagInfos_.TryGetValue(flag, out info))
        return false;
      return info.boolValue;
    }
    
    void setFlag_(SysDebugFlagType flag, bool bit)
    {
      SysDebugMenuInfo info;
      if(!flagInfos_.TryGetValue(flag, out info))
        return;
      // Setting a flag to the value it already has raises no event.
      if(info.boolValue == bit)
        return;
      
      info.boolValue = bit;

      cbOnSwitchFlag_(flag, bit);
    }
    
    void cbChange_(SysDebugMenuInfo info)
    {
      // Relies on the flag passed as the last argument of window.AddToggle coming back as
      // userParam.
      SysDebugFlagType flag = (SysDebugFlagType)info.userParam;
      // The menu path raises the event on every toggle change without comparing against the
      // previous value.
      cbOnSwitchFlag_(flag, info.boolValue);
    }
    
    string getTitle_(SysDebugFlagType flag)
    {
      // flagNames_ is indexed by the flag's integer value, so its entries must stay in the enum's
      // order; a value past its end throws IndexOutOfRangeException.
      return flagNames_[(int)flag];
    }

    void AddToggle(SysDebugMenuWindow window, SysDebugFlagType flag)
    {
      // Each toggle starts off.
      SysDebugMenuInfo info = window.AddToggle(getTitle_(flag), p => cbChange_(p), false, flag);
      flagInfos_[flag] = info;
    }
  }
}
