/*
 * Holds the state of one command run by a SysCommandExecuter: its action and arguments, a phase
 * counter that callers read and write, a result, done, error and halt flags, and a list of child
 * commands it waits on. After Done the command counts as finished only once every child has
 * finished or lost its target, while ErrorExit finishes it at once. Reading isWaiting also prunes
 * finished children from the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DRAROTEC
{
  //! 実行済みコマンド情報
  public class SysCommandInfo
  {
    /// <summary>
    /// Filled on the first read of className and commandName, so each type or method name is looked
    /// up once.
    /// </summary>
    string className_;
    string commandName_;
    System.Action action_;
    List<SysCommandInfo> waitingCommands_ = new List<SysCommandInfo>();
    object[] args_;
    int phase_;
    SysCommandExecuter target_;
    object result_;
    bool isDone_;
    bool isError_;
    bool isHaltRequest_;
    SysCommandRequest lastRequest_;
    bool isParallel_;

    /// constructor
    public SysCommandInfo(SysCommandExecuter target,
			  System.Action action, object[] args,
			  bool isParallel = false)
    {
      target_ = target;
      action_ = action;
      args_ = args;
      phase_ = 0;
      isParallel_ = isParallel;
    }

    /// クラス名
    public string className {
      get {
	if( className_ == null )
	  className_ = target_.GetType().Name;
	return className_;
      }
    }

    /// コマンド名
    public string commandName {
      get {
	if( commandName_ == null )
	  commandName_ = action_.Method.Name;
	return commandName_;
      }
    }

    /// 実行中コマンド
    public System.Action action {
      get {return action_;}
    }

    /// 完了判定
    public bool isDone {
      get {
	// && binds tighter than ||, so an error ends the command regardless of children; otherwise
	// Done must have been called and no child may remain. For example, Done with one running child
	// gives false until that child finishes.
	return isDone_ && !isWaiting || isError_;
      }
    }

    /// エラーが発生したかどうか
    public bool isError {
      get {
	return isError_;
      }
    }

    /// at the end of command execution, the result will be set.
    public object result {
      get {return result_;}
    }

    /// 子コマンドによる待ち状態
    public bool isWaiting {
      get {
        //待ち中の子コマンドを消去する
        waitingCommands_.RemoveAll(info => {
            // A child counts as finished when its own isDone is true, so nested waits resolve
            // recursively, or when its executer reports isDestroyed.
            return info.isDone || info.target_.isDestroyed;
          });

        //残りが判定
        return waitingCommands_.Count > 0;
      }
    }

    /// 引数情報
    public object[] args {get{return args_;}}

    /// フェーズ
    public int phase {
      get {return phase_;}
      set {phase_ = value;}
    }

    public List<SysCommandInfo> waitingCommands {
      get {return waitingCommands_;}
    }

    public bool isHaltRequest {
      get { return isHaltRequest_; }
    }

    public SysCommandRequest lastRequest {
      get {return lastRequest_;}
    }

    public bool isParallel {
      get { return isParallel_; }
    }

    /// 子コマンドを登録
    public void AddWaitingCommand(SysCommandInfo info)
    {
      waitingCommands_.Add(info);
    }

    public void SetLastRequest(SysCommandRequest request)
    {
      lastRequest_ = request;
    }

    public SysCommandExecuter target {
      get { return target_; }
    }

    /// 終了宣言
    public void Done(object result = null)
    {
      // Setting the flag does not by itself end the command while children are still pending.
      result_ = result;
      isDone_ = true; //終了宣言
    }

    public void ErrorExit(object result = null)
    {
      result_ = result;
      isError_ = true;
    }

    //! この SysCommandInfo が実行するコマンドを一度だけ実行するするコマンド
    public void TryExecuteOnce()
    {
      target_.TryExecuteOnce(this);
    }

    public void HaltRequest()
    {
      isHaltRequest_ = true;
    }
  } // class SysCommandInfo
}
