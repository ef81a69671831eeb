/*
 * Singleton that drives the registered SysCommandExecuter objects once per Update: each runs
 * ExecuteCommand, then OnUpdate. Add and Remove only queue executers; queued additions are merged
 * in the same Update after the first ExecuteCommand pass, and removals are applied at the end, so
 * executers_ is never changed while a foreach is walking it. While the SysCommandStatus debug flag
 * is on, a debug display lists the executers grouped as active, waiting or idle, and debugInfo
 * builds the same grouping as text. SysCommandException carries a message and an optional result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DRAROTEC
{
  /// <summary>
  /// The one-argument constructor leaves result null.
  /// </summary>
  internal class SysCommandException : System.ApplicationException
  {
    object result_;
    public SysCommandException(string message) :
    base(message)
    {

    }

    public SysCommandException(string message, object result) :
    base(message)
    {
      result_ = result;
    }

    public object result {
      get { return result_; }
    }
  }

  public class SysCommandManager : SysSingletonBase< SysCommandManager >
  {
    /// <summary>
    /// executers_ is the live list walked by Update; changes reach it only through addLists_ and
    /// removeLists_.
    /// </summary>
    List< SysCommandExecuter > executers_ = new List< SysCommandExecuter >();
    List< SysCommandExecuter > addLists_ = new List< SysCommandExecuter >();
    List< SysCommandExecuter > removeLists_ = new List< SysCommandExecuter >();
    
    public void Add(SysCommandExecuter executer)
    {
      // The executer is not run until the next Update, where it gets its first ExecuteCommand
      // during the merge step.
      addLists_.Add(executer);
    }

    public void Remove(SysCommandExecuter executer)
    {
      // A removed executer still gets ExecuteCommand and OnUpdate in the Update that applies the
      // removal, since the list is filtered only at the end.
      removeLists_.Add(executer);
    }
    /// <summary>
    /// Pairs an executer with its current command for the two debug listings; info is null for an
    /// executer with no current command.
    /// </summary>
    private class SysCommandHandlerInfo
    {
      public SysCommandExecuter executer;
      public SysCommandInfo info;
      public SysCommandHandlerInfo(SysCommandExecuter h, SysCommandInfo i)
      {
	executer = h;
	info = i;
      }
    }

    private bool isDebugDisplay_;
    private int displayId_;
    public void StopCommandExecution(bool isStop)
    {
      // While isStop_ is true, Update returns at once, so queued additions and removals stay
      // pending until it is cleared.
      isStop_ = isStop;
    }
    public bool isStop_;
    
    protected override void OnSingletonAwake()
    {
      SysDebugFlag.AddEventOnSwitchFlag(onDebugFlagChange_);
    }

    protected override void OnSingletonDestroy()
    {
      foreach (var h in executers_) {
        h.Destroy();
      }
      executers_.Clear();
      removeLists_.Clear();
      
      // Calling the handler with false removes the debug display if it is shown, before the
      // subscription is dropped.
      onDebugFlagChange_(SysDebugFlagType.SysCommandStatus, false);
      SysDebugFlag.RemoveEventOnSwitchFlag(onDebugFlagChange_);
    }

    public void Update()
    {
      if( isStop_)
        return;
      
      foreach( SysCommandExecuter ex in executers_){
        ex.ExecuteCommand();		//アップデート前にコマンドを一回実行する
      }
      
      //現在動いているリストを保存
      if (addLists_.Count > 0) {
        // An executer's first ExecuteCommand may call Add again, which appends to addLists_.
        // Swapping gives the loop a fresh list to collect those while it walks joiningLists, and
        // the while repeats until nothing new arrives. Example: A is queued and its first run adds
        // B; pass one runs and merges A, pass two runs and merges B.
        List<SysCommandExecuter> joiningLists = new List<SysCommandExecuter>();
        while (addLists_.Count>0)
          {
            List<SysCommandExecuter> swap = joiningLists;
            joiningLists = addLists_;
            addLists_ = swap;

            foreach( var ex in joiningLists ) {
              ex.ExecuteCommand();
            }

            executers_.AddRange(joiningLists);
            // Cleared because this list becomes addLists_ on the next swap.
            joiningLists.Clear();
          }
        joiningLists = null;
      }
      

      // Executers merged above in this Update are included here.
      foreach( SysCommandExecuter ex in executers_){
        ex.OnUpdate();			//各コマンドエグゼキューターからのアップデートを呼び出す
      }

      // 消去すべきものを消去する
      if (removeLists_.Count > 0)
        {
          // RemoveAll drops every occurrence of each queued executer, including duplicates.
          executers_.RemoveAll((a) => { return removeLists_.Contains(a); });
          removeLists_.Clear();
        }
    }

    void onDebugFlagChange_(SysDebugFlagType flag, bool isOn)
    {
      if(flag != SysDebugFlagType.SysCommandStatus)
        return;

      // Repeated notifications with the same state are ignored, so only one display is added.
      if(isDebugDisplay_ == isOn)
        return;

      isDebugDisplay_ = isOn;
      if(isDebugDisplay_)
        {
          // The id is kept for removal; AddDebugDisplay returns -1 when no display manager
          // instance exists.
          displayId_ = SysDebugDisplayManager.AddDebugDisplay("コマンド実行状態",debugInspectorGUI);
        }
      else
        {
          SysDebugDisplayManager.RemobeDebugDisplay(displayId_);
        }
    }

    public void debugInspectorGUI()
    {
      // isWaiting is tested first, and it also prunes finished children, so a command with pending
      // children is listed as waiting even after Done or ErrorExit. A command that is not done is
      // active, and a done command or a null current command is idle.
      List<SysCommandHandlerInfo> activeInfoList = new List<SysCommandHandlerInfo>();
      List<SysCommandHandlerInfo> waitingInfoList = new List<SysCommandHandlerInfo>();
      List<SysCommandHandlerInfo> donedInfoList = new List<SysCommandHandlerInfo>();
      int totalNum = 0;
      foreach( SysCommandExecuter ex in executers_){
        SysCommandInfo lastInfo = ex.currentCommandInfo;
        if(lastInfo != null) {
          if(lastInfo.isWaiting)
            waitingInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
          else if(!lastInfo.isDone)
            activeInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
          else
            donedInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
        }
        else {
          donedInfoList.Add(new SysCommandHandlerInfo(ex, null));
        }
        ++totalNum;
      }
      int n = 0;
      int m = 0;
      // scrollPosition is a field so the scroll offset survives from one GUI frame to the next.
      scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label ("Total CommandExecuter : " + totalNum.ToString());

        GUILayout.Space (10.0f);
        GUILayout.Label ("Active CommandExecuter : " + activeInfoList.Count.ToString());
        GUILayout.BeginHorizontal();
          GUILayout.Space (20.0f);
          GUILayout.BeginVertical();
            n = 0;
            foreach( var info in activeInfoList) {
              GUILayout.Label ("["+n.ToString()+"]");
              ++n;
              GUILayout.Label (" ClassName : '" + info.info.className + "'");
              GUILayout.Label (" CommandName : '" + info.info.commandName + "'");
              GUILayout.Label (" Phase : '"+ info.info.phase.ToString() + "'");
              // Assumes args is non-null and that each element is non-null, since Length and
              // ToString are called on them.
              for(int i = 0; i < info.info.args.Length; ++i) {
                GUILayout.Label (" Args["+i.ToString()+"] : " + info.info.args[i].ToString());
              }
            }
          GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        

        GUILayout.Space (10.0f);
        GUILayout.Label ("Waiting CommandExecuter : " + waitingInfoList.Count.ToString());
        GUILayout.BeginHorizontal();
          GUILayout.Space (20.0f);
          GUILayout.BeginVertical();
            n = 0;
            foreach( var info in waitingInfoList ) {
              GUILayout.Label ("["+n.ToString()+"]");
              ++n;
              GUILayout.Label (" ClassName : '" + info.info.className + "'");
              GUILayout.Label (" CommandName : '" + info.info.commandName + "'");
              GUILayout.Label (" Phase : '"+ info.info.phase.ToString() + "'");
              for(int i = 0; i < info.info.args.Length; ++i) {
                GUILayout.Label (" Args["+i.ToString()+"] : " + info.info.args[i].ToString());
              }
              // The count already reflects the pruning done when isWaiting was read during
              // grouping.
              GUILayout.Label (" Waiting " + info.info.waitingCommands.Count.ToString() + " Classes");
              GUILayout.BeginHorizontal();
                GUILayout.Space (20.0f);
                GUILayout.BeginVertical();
                  m = 0;
                  foreach( var cinfo in info.info.waitingCommands ) {
                    GUILayout.Label ("["+m.ToString()+"]");
                    ++m;
                    GUILayout.Label (" ClassName : '" + cinfo.className + "'");
                    GUILayout.Label (" CommandName : '" + cinfo.commandName + "'");
                    GUILayout.Label (" Phase : '"+ cinfo.phase.ToString() + "'");
                  }
                GUILayout.EndVertical();
              GUILayout.EndHorizontal();
            }
          GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        

        GUILayout.Space (10.0f);
        GUILayout.Label ("Idling CommandExecuter : " + donedInfoList.Count.ToString());
        GUILayout.BeginHorizontal();
          GUILayout.Space (20.0f);
          GUILayout.BeginVertical();
            n = 0;
            foreach( var info in donedInfoList) {
              GUILayout.Label ("["+n.ToString()+"]");
              ++n;
              // Idle entries may have null info, so the executer's own type name is shown.
              GUILayout.Label (" ClassName : '" + info.executer.GetType().Name + "'");
            }
          GUILayout.EndVertical();
        GUILayout.EndHorizontal();
      GUILayout.EndScrollView();
    }

    public string debugInfo()
    {
      // Builds the same three groups as debugInspectorGUI and returns them as newline-separated
      // text instead of drawing them.
      string s = "";
      List<SysCommandHandlerInfo> activeInfoList = new List<SysCommandHandlerInfo>();
      List<SysCommandHandlerInfo> waitingInfoList = new List<SysCommandHandlerInfo>();
      List<SysCommandHandlerInfo> donedInfoList = new List<SysCommandHandlerInfo>();
      int totalNum = 0;
      foreach( SysCommandExecuter ex in executers_){
        SysCommandInfo lastInfo = ex.currentCommandInfo;
        if(lastInfo != null) {
          if(lastInfo.isWaiting)
            waitingInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
          else if(!lastInfo.isDone)
            activeInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
          else
            donedInfoList.Add(new SysCommandHandlerInfo(ex, lastInfo));
        }
        else {
          donedInfoList.Add(new SysCommandHandlerInfo(ex, null));
        }
        ++totalNum;
      }
      int n = 0;
      int m = 0;

      s = "Total CommandExecuter : " + totalNum.ToString() + "\n";
      s += "Active CommandExecuter : " + activeInfoList.Count.ToString() + "\n\n";
      n = 0;
      foreach( var info in activeInfoList) {
        s += "[" + n.ToString() + "]" + "\n";
        ++n;
        s += " ClassName : '" + info.info.className + "\n";
        s += " CommandName : '" + info.info.commandName + "\n";
        s += " Phase : '"+ info.info.phase.ToString() + "\n";
        for(int i = 0; i < info.info.args.Length; ++i) {
          s += " Args["+i.ToString()+"] : " + info.info.args[i].ToString() + "\n";
        }
      }
      s += "\n";

      s += "Waiting CommandExecuter : " + waitingInfoList.Count.ToString() + "\n";
      n = 0;
      foreach( var info in waitingInfoList ) {
        s += "["+n.ToString()+"]" + "\n";
        ++n;
        s += " ClassName : '" + info.info.className + "'\n";
        s += " CommandName : '" + info.info.commandName + "'\n";
        s += " Phase : '"+ info.info.phase.ToString() + "'\n";
        for(int i = 0; i < info.info.args.Length; ++i) {
          s += " Args["+i.ToString()+"] : " + info.info.args[i].ToString() + "\n";
        }
        s += " Waiting " + info.info.waitingCommands.Count.ToString() + " Classes\n";
        m = 0;
        foreach( var cinfo in info.info.waitingCommands ) {
          s += "["+m.ToString()+"]" + "\n";
          ++m;
          s += " ClassName : '" + cinfo.className + "'\n";
          s += " CommandName : '" + cinfo.commandName + "'\n";
          s += " Phase : '"+ cinfo.phase.ToString() + "'\n";
        }
        s += "\n";
      }

      s += "Idling CommandExecuter : " + donedInfoList.Count.ToString();
      n = 0;
      foreach( var info in donedInfoList) {
        s += "["+n.ToString()+"]" + "\n";
        ++n;
        s += " ClassName : '" + info.executer.GetType().Name + "'\n";
      }
      return s;
    }

    private Vector2 scrollPosition = new Vector2(0, 0);

    public SysCommandManager() : base() {}
  } // class SysCommandManager
}
