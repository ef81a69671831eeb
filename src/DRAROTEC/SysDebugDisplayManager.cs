/*
 * Singleton behaviour that keeps an ordered list of titled GUI callbacks and draws them in OnGUI
 * as a row of title buttons followed by the selected callback. Each entry gets an id from a
 * counter that starts at 1, so 0 never names a display. Selection is kept as an index into infos_,
 * and the static wrappers return -1, 0 or false when no instance exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAROTEC
{
  public class SysDebugDisplayManager : SysSingletonBase< SysDebugDisplayManager >
  {
    [SerializeField]
    GUIStyle _backGround = null;

    int currentIdx_ = 0;
    int genId_;

    class SysDebugDisplayInfo
    {
      public string title;
      public Action onGui;
      public int displayId;
    }

    List<SysDebugDisplayInfo> infos_ = new List<SysDebugDisplayInfo>();
    int addDebugDisplay_(string title, Action onGui)
    {
      int displayId = ++genId_;
      infos_.Add(new SysDebugDisplayInfo() { title = title, onGui = onGui, displayId = displayId});
      return displayId;
    }

    void remobeDebugDisplay_(int displayId)
    {
      int idx = infos_.FindIndex( info => info.displayId == displayId);
      if(idx < 0)
        return;

      // Removing an entry at or before the selection shifts the index down. For [a,b,c] with c
      // selected (index 2), removing b gives index 1, still c; removing c itself also gives 1,
      // which selects b. Removing index 0 while it is selected keeps 0 and so selects the next
      // entry.
      if(idx <= currentIdx_)
        currentIdx_ = Math.Max(0, currentIdx_ - 1);
      
      infos_.RemoveAt(idx);
    }

    #region static
    public static int AddDebugDisplay(string title, Action onGui)
    {
      return instance != null? instance.addDebugDisplay_(title, onGui) : -1;
    }
    
    public static void RemobeDebugDisplay(int displayId)
    {
      if(instance != null)
        instance.remobeDebugDisplay_(displayId);
    }
    #endregion

    public static bool show {
      get { return instance != null? instance.enabled : false; }
      set { if(instance != null) instance.enabled = value; }
    }

    public static int currentId {
      get { return instance != null ? instance.currentId_ : 0; }
      set { if(instance != null) instance.currentId_ = value; }
    }

    int currentId_ {
      get {
        // With no entries the index is out of range and 0 is returned.
        if(currentIdx_ >= infos_.Count)
          return 0;
        return infos_[currentIdx_].displayId;
      }
      set {
        // An unknown id leaves the selection unchanged.
        int idx = infos_.FindIndex(info => info.displayId == value);
        if(idx >= 0)
          currentIdx_ = idx;
      }
    }
    
    // The background, a button per display's title that selects it, and the selected display.
    void OnGUI()
    {
      GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), _backGround);
      GUILayout.BeginHorizontal();
      for(int i = 0; i < infos_.Count; ++i)
      {
        // Button height is 8% of the screen height, for example 86.4 pixels on a 1080-pixel
        // screen.
        if(GUILayout.Button(infos_[i].title, GUILayout.Height(itemHeight)))
          currentIdx_ = i;
      }
      GUILayout.EndHorizontal();
      // Guards against an empty list.
      if(currentIdx_ < infos_.Count)
        infos_[currentIdx_].onGui();
      GUILayout.EndArea();
    }

    public static float itemHeight {
      get { return Screen.height * 0.08f; }
    }
  }
}
