/*
 * Singleton with a static onGUI event that starts with an empty handler.
 */
using UnityEngine;
using System;

namespace DRAROTEC
{
  public class SysDebugGUI : SysSingletonBase< SysDebugGUI >
  {
    /// GUI描画用イベント
    /// サインアップ解除は各自責任をもって管理してください
    public static event Action onGUI = () => {};
  }
}
