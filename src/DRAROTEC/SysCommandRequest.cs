/*
 * Wraps an optional SysCommandInfo so a caller can poll a command; with no info it reports done,
 * no error, and a null result and target, and HaltRequest does nothing.
 */
using UnityEngine;

namespace DRAROTEC
{
  //! SysCommandInfo へのやんわりとした参照
  public class SysCommandRequest
  {
    public SysCommandRequest(SysCommandInfo info = null)
    {
      info_ = info;
    }
    
    /// 完了判定
    public bool isDone {
      get { return (info_ != null)? info_.isDone : true; }
    }

    /// エラーが発生したかどうか
    public bool isError {
      get { return (info_ != null)? info_.isError : false; }
    }

    public object result {
      get { return (info_ != null)? info_.result : null; }
    }

    public void HaltRequest()
    {
      if(info_ != null)
        info_.HaltRequest();
    }

    public object target {
      get { return (info_ != null)? info_.target : null; }
    }
    
    SysCommandInfo info_;
    /// <summary>
    /// Internal access to the wrapped command for code in this assembly.
    /// </summary>
    internal SysCommandInfo info {
      get { return info_; }
    }
  }
}
