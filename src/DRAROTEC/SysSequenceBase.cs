/*
 * A command executer whose constructor starts cmdEntry through Command and keeps the returned
 * request. Once that request reports done, ExecuteCommand destroys the sequence, and isDestroy_
 * ensures Destroy runs once. Subclasses override cmdEntry; the base version finishes at once with
 * Done.
 */
using UnityEngine;

namespace DRAROTEC
{
  //! シーケンス
  public class SysSequenceBase : SysCommandExecuter
  {
    // command
    SysCommandRequest entryRequest_;

    bool isDestroy_ = false;

    /// constuctor.
    public SysSequenceBase(params object[] args)
    {
      entryRequest_ = Command(cmdEntry, args);
    }
    
    /// sequence request : done == sequence done.
    public SysCommandRequest request {
      get {return entryRequest_;}
    }

    public override void ExecuteCommand()
    {
      base.ExecuteCommand();
      if(entryRequest_.isDone && isDestroy_ == false) {
        Destroy();
        isDestroy_ = true;
      }
    }

    /// コマンド: 入場
    protected virtual void cmdEntry()
    {
      Done();
    }
  }
} // namespace DRAROTEC
