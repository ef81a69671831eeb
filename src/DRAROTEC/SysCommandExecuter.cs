/*
 * Runs a queue of command actions for one object, driven by SysCommandManager, which each instance
 * joins on construction. Command appends a sequential command and CommandParallel a parallel one.
 * Each ExecuteCommand pass runs the head of the queue and every parallel command, and drops those
 * that finish. While an action runs, currentCommandInfo_ points at it, so the protected args,
 * phase, Done and related members, as well as the Wait and SelfCommand methods, work only from
 * inside an action. Destroy ends all queued commands and children, and the next ExecuteCommand
 * unregisters the executer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DRAROTEC {
//--------------------------------------------------------------
/// <summary>
/// コマンドを実行するクラス
/// </summary>
//--------------------------------------------------------------
public class SysCommandExecuter {
	/// <summary>
	/// Set while ExecuteCommandInfo runs an action, and cleared when a finished command is removed.
	/// </summary>
	private SysCommandInfo currentCommandInfo_ = null;
	private SysCommandRequest destroyRequest_ = null;
	private bool isDestroyed_ = false;

	private List<SysCommandInfo> commandInfos_ = new List<SysCommandInfo>();
	/// <summary>
	/// Commands created during the current action that get one immediate try after it returns,
	/// instead of waiting for the next pass.
	/// </summary>
	private List<SysCommandInfo> sendingCommands_ = new List<SysCommandInfo>();
	/// <summary>
	/// Children destroyed along with this executer; OnUpdate drops those already destroyed.
	/// </summary>
	private List<SysCommandExecuter> childCommands_ = new List<SysCommandExecuter>();


	public SysCommandExecuter()
	{
		SysCommandManager.instance.Add(this);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// コマンド発行
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest Command(Action action, params object[] args)
	{
		return commandCore_(action, args, false);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// コマンド発行(通常のコマンドと同時に実行する)
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest CommandParallel(Action action, params object[] args)
	{
		return commandCore_(action, args, true);
	}

	/// <summary>
	/// 次回以降のリクエストの完了を待つ
	/// </summary>
	/// <param name="request">リクエスト</param>
	/// <returns>送り</returns>
	public SysCommandRequest WaitRequest(SysCommandRequest request)
	{
		// A request without info is returned untouched, and nothing waits on it.
		if (request.info == null)
		{
			return request;
		}
		// Marks the current command as waiting on the target and queues the target for an
		// immediate try once the action returns. This needs currentCommandInfo_, so it works only
		// inside an action.
		sendingCommands_.Add(request.info);
		currentCommandInfo_.AddWaitingCommand(request.info);
		currentCommandInfo_.SetLastRequest(request);
		return request;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 親へコマンド発行
	/// (commandsの先頭要素として追加する)
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest SelfCommand(Action action, params object[] args)
	{
		return selfCommandCore_(action, args);
	}
		

	//--------------------------------------------------------------
	/// <summary>
	/// 親へコマンド発行(通常のコマンドと同時に実行する)
	/// (commandsの先頭要素として追加する)
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest SelfCommandParallel(Action action, params object[] args)
	{
		// Appends a parallel command to the end of this queue and records it as lastRequest, but
		// the current command does not wait on it.
		var request = commandCore_(action, args, true);
		currentCommandInfo_.SetLastRequest(request);
		return request;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 他のオブジェクトのコマンド実行が完了するのを待つ
	/// </summary>
	/// <param name="target">対象</param>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest WaitCommand(SysCommandExecuter target, Action action, params object[] args)
	{
		// The command is queued on target, not here, and this executer's current command waits on
		// it.
		return WaitRequest(target.commandCore_(action, args, false));
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 他のオブジェクトのコマンド実行が完了するのを待つ(通常のコマンドと同時に実行する)
	/// </summary>
	/// <param name="target">対象</param>
	/// <param name="action">コマンド</param>
	/// <param name="args">引数</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest WaitCommandParallel(SysCommandExecuter target, Action action, params object[] args)
	{
		return WaitRequest(target.commandCore_(action, args, true));
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 他のシーケンスの実行が完了するのを待つ
	/// </summary>
	/// <param name="sequence">シーケンス</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest WaitSequence(SysSequenceBase sequence)
	{
		// The sequence is also taken as a child, so destroying this executer destroys it too.
		childCommands_.Add(sequence);
		return WaitRequest(sequence.request);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 子要素追加
	/// </summary>
	/// <param name="child">追加するCommand</param>
	//--------------------------------------------------------------
	public void AddChild(SysCommandExecuter child)
	{
		childCommands_.Add(child);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// コマンド発行の内部処理
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	private SysCommandRequest commandCore_(Action action, object[] args, bool isPararrel)
	{
		var command = new SysCommandInfo(this, action, args, isPararrel);
		commandInfos_.Add(command);
		return new SysCommandRequest(command);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 親へコマンド発行の内部処理
	/// (commandsの先頭要素として追加する)
	/// </summary>
	/// <param name="action">コマンド</param>
	/// <returns>送り</returns>
	//--------------------------------------------------------------
	public SysCommandRequest selfCommandCore_(Action action, object[] args)
	{
		// The new command inherits the current command's parallel flag.
		var command = new SysCommandInfo(this, action, args, currentCommandInfo_.isParallel);
		var request = new SysCommandRequest(command);

		// Inserted just before the running command. When that command is the head, the new one
		// becomes head and runs before the current command resumes. The current command waits on
		// it, and it gets a first try as soon as the action returns.
		commandInfos_.Insert(commandInfos_.IndexOf(currentCommandInfo_), command);
		sendingCommands_.Add(request.info);
		currentCommandInfo_.AddWaitingCommand(request.info);
		currentCommandInfo_.SetLastRequest(request);
		return request;
	}
		
	
	public void Destroy()
	{
		// Runs only once. Children go first, then every queued command is marked done so anything
		// waiting on them can continue, then the OnDestroy hook runs. Leaving SysCommandManager
		// waits for the next ExecuteCommand.
		if (!isDestroyed_)
		{
			foreach (var childCommand in childCommands_)
			{
				childCommand.Destroy();
			}
			childCommands_.Clear();

			foreach (var command in commandInfos_)
			{
				command.Done();
			}
			commandInfos_.Clear();

			OnDestroy();
			isDestroyed_ = true;
		}
	}
	virtual protected void OnDestroy()
	{
	}

	// エディタのOnGUIは継承先でも生成されるので回避のため
	virtual public void OnGUI()
	{
	
	}

	public bool isDestroying { get { return isDestroyed_; } }

	//--------------------------------------------------------------
	public bool isDestroyed { get { return isDestroyed_; } }

	/// <summary>
	/// These checks are compiled out unless DRAROTEC_DEBUG is defined, so release builds skip them
	/// entirely.
	/// </summary>
	[System.Diagnostics.Conditional("DRAROTEC_DEBUG")]
	protected void AssertArgLength(int num)
	{
		if (args.Length != num)
		{
			throw new SysCommandException(string.Format("Arg length {0}, need {1}", args.Length, num), null);
		}
	}

	[System.Diagnostics.Conditional("DRAROTEC_DEBUG")]
	protected void AssertArgLengthRange(int min, int max)
	{
		var length = args.Length;
		if ((length < min) || (length > max))
		{
			throw new SysCommandException(string.Format("Arg length {0}, need {1}-{2}", args.Length, min, max), null);
		}
	}

	[System.Diagnostics.Conditional("DRAROTEC_DEBUG")]
	protected void AssertArgType(int num, Type type)
	{
		if (args.Length <= num)
		{
			throw new SysCommandException(string.Format("Arg length {0}, can't access {1}", args.Length, num), null);
		}
		// The type check is exact, so a derived type fails. A null argument throws
		// NullReferenceException from GetType rather than SysCommandException.
		if (args[num].GetType() != type)
		{
			throw new SysCommandException(string.Format("Arg {0} Type {1} need {2}", num, args[num].GetType().ToString(), type.ToString()), null);
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// コマンド実行
	/// </summary>
	//--------------------------------------------------------------
	public virtual void ExecuteCommand()
	{
		var i = 0;
		// For example, with the queue [A, B parallel, C], a pass runs A and B but skips C; C runs
		// only once it becomes the head.
		while (i < commandInfos_.Count)
		{
			// このObjectがdestroyされている場合は以後の実行を行わない
			if (isDestroyed)
			{
				break;
			}

			var info = commandInfos_[i];

			// 先頭でなくパラレルでもない場合は今回の実行対象から外す
			if ((i > 0) && (!info.isParallel))
			{
				i ++;
				continue;
			}

			var isRemove = ExecuteCommandInfo(info);
			// The index is found again because the action may have inserted self commands before
			// info, shifting its position.
			i = commandInfos_.IndexOf(info);
			// After removal, i already points at the next command, so it is not advanced.
			if (isRemove)
			{
				commandInfos_.Remove(info);
				currentCommandInfo_ = null;
			}
			else
			{
				i ++;
			}
		}

		// A destroyed executer leaves the manager at the end of its next pass.
		if (isDestroyed)
		{
			SysCommandManager.instance.Remove(this);
		}
	}


	//--------------------------------------------------------------
	/// <summary>
	/// コマンド実行一回分
	/// </summary>
	/// <param name="info"></param>
	/// <returns></returns>
	//--------------------------------------------------------------
	public bool ExecuteCommandInfo(SysCommandInfo info)
	{
		// A waiting command is kept without running. A command already done is reported for
		// removal without running.
		if (info.isWaiting){return false;}
		if (info.isDone){return true;}

		while (true)
		{
			if (isDestroyed){return true;}

			currentCommandInfo_ = info;
			sendingCommands_.Clear();
			try
			{
				if (info != null)
				{
					// Exceptions are logged and swallowed, so a failing command stays queued and
					// runs again on later passes until it finishes.
					info.action();
				}
				else
				{
					SysDebug.Log("SysCommandInfo is NULL!!!");
				}
			}
			catch (Exception e)
			{
				if (info != null)
				{
					SysDebug.LogError("ClassName : " + info.className + " : CommandName : " + info.commandName);
				}
				SysDebug.LogError(e.ToString());
			}


			//Waitしていたらそこで今回の処理は終了する
			var isWaituingBefore = info.isWaiting;


			// SelfCommandでパラメータ内で生成されたコマンドがあれば実行する
			if (sendingCommands_.Count > 0)
			{
				// The list is swapped for a new one before the tries, because running those
				// commands can start actions that clear and refill sendingCommands_.
				var commands = sendingCommands_;
				sendingCommands_ = new List<SysCommandInfo>();
				for (int j = 0; j < commands.Count; j++)
				{
					commands[j].TryExecuteOnce();
				}
			}

			// SelfCommandを実行した際にwaitがかかる場合がある
			var isWaiting = info.isWaiting;


			// If the action began waiting and the immediate tries already finished what it waited
			// on, the action runs again in this pass instead of waiting a frame.
			if (isWaituingBefore && !isWaiting && !info.isDone)
			{
				continue;
			}

			break;
		}
		// True only when the command finished and is not waiting.
		return !info.isWaiting && info.isDone;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// コマンドの実行を試みる。実行できなかったら無視。
	/// </summary>
	/// <param name="info"></param>
	/// <returns></returns>
	public void TryExecuteOnce(SysCommandInfo info)
	{
		// Only the head or a parallel command may run now; any other waits for ExecuteCommand to
		// reach it.
		if ((commandInfos_.Count > 0 && commandInfos_[0] == info) || info.isParallel)
		{
			ExecuteCommandInfo(info);
			if (info.isDone)
			{
				commandInfos_.Remove(info);
			}
		}
	}

	public SysCommandInfo currentCommandInfo
	{
		get {return currentCommandInfo_;}
	}

	/// <summary>
	/// This and the members below go through currentCommandInfo_, so they throw
	/// NullReferenceException outside a running action.
	/// </summary>
	protected object[] args
	{
		get {return currentCommandInfo_.args;}
	}

	protected int phase
	{
		get {return currentCommandInfo_.phase;}
		set {currentCommandInfo_.phase = value;}
	}

	protected void Done(object result = null)
	{
		currentCommandInfo_.Done(result);
	}

	protected void ErrorExit(object result = null)
	{
		currentCommandInfo_.ErrorExit(result);
	}

	protected bool isHaltRequest
	{
		get {return currentCommandInfo_.isHaltRequest;}
	}

	protected SysCommandRequest lastRequest
	{
		get {return currentCommandInfo_.lastRequest;}
	}

	virtual public void Update() {}

	public void OnUpdate()
	{
		Update();
		// The subclass Update runs first, then children already destroyed are dropped.
		childCommands_.RemoveAll((p)=>p.isDestroyed);
	}
}
}
