/*
 * Loads a single prefab asynchronously and, once it is ready, places the item-get window at the
 * centre of the Dialog panel. cmdShow and cmdHide play the window's common_window_01 animation
 * forward or in reverse, but only for argument 6 and 7 respectively. Both poll until the animation
 * stops before calling Done, and any other argument goes to the base command. release_ runs from
 * both cmdRelease and OnDestroy and does nothing once the window is gone.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimItemGetDialogView : SimPanelView
  {
    private string[] ResourceNames = new string []
    {
          "Assets/Sim Assets/Interfaces/Prefabs/Equip/Delivery/SimItemGetWindow.prefab",
    };					
    private enum ResourceType
    {
      ItemGetWindow,		
      /// <summary>
      /// Keep Num last: its value sizes requests_ and must equal the number of paths.
      /// </summary>
      Num				    
   }
    public SimItemGetDialogView()
    {
    }

    private DRAROTEC.SysResourceRequest[] requests_;
    private SimUIItemGetWindow itemGetWindow_;
    public SimUIItemGetWindow itemGetWindow { get { return itemGetWindow_; } }
    /// <summary>
    /// Phase 1 returns early until the request reports done, then instantiates the window and
    /// finishes.
    /// </summary>
    public override void cmdCreate()
    {
      
      switch (phase)
      {
        case 0:
          requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];  
          for (int i = 0; i < (int)ResourceType.Num; i++)
          {
            requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);    
          }
          ++phase;
          break;

        case 1:
          for (int i = 0; i < (int)ResourceType.Num; i++)
          {
            if (requests_[i].isDone == false)
            {
              return;
            }
          }
          
          itemGetWindow_ = DRAROTEC.SysUIPanelManager.Instantiate2d(DRAROTEC.SysUIPanelId.Dialog,                                  
                                                         DRAROTEC.SysUIAnchorType.Center,                
                                                          requests_[(int)ResourceType.ItemGetWindow].prefab).GetComponent<SimUIItemGetWindow>();
          Done();															 
          break;
      }
    }

    public override void cmdShow()                                         
    {
      switch (phase)
      {
        case 0:
          if ((int)args[0] != 6)   										
          {
            SelfCommand(base.cmdShow, args);             
            Done();
            return;
          }
          // The panel is shown and the window activated before the open animation starts.
          ShowPanel();
          itemGetWindow_.gameObject.SetActive(true);
          itemGetWindow_.anime.PlayForward("common_window_01");				
          ++phase;
          break;
        case 1:
          // Breaks on each call while the animation runs, so Done waits until it has finished.
          if(itemGetWindow_.anime.IsAnimating("common_window_01") == true)
          {
            {
              break;
            }
          }
          Done();
          break;
      }
    }
    
    public override void cmdHide()
    {
      switch (phase)
      {
        case 0:
          if ((int)args[0] != 7)  
          {
            SelfCommand(base.cmdHide, args);          
            Done();
            return;
          }
          // Closing reuses the opening animation, played in reverse.
          itemGetWindow_.anime.PlayReverse("common_window_01");			
          ++phase;
          break;
        case 1:
          if(itemGetWindow_.anime.IsAnimating("common_window_01") == true)
          {
            {
              break;
            }
          }
          Done();
          break;
      }
    }
    public override void cmdRelease()
    {
      release_();
      Done();
    }

    protected override void OnDestroy()
    {
      release_();
      base.OnDestroy();
    }

    /// <summary>
    /// Lets the window release its data before its GameObject is destroyed, then nulls the field so
    /// a second call does nothing.
    /// </summary>
    protected void release_()
    {
      if(itemGetWindow_ != null)												
      {
        itemGetWindow_.releaseData_();											
        GameObject.Destroy(itemGetWindow_.gameObject);					
        itemGetWindow_ = null;
      }
    }
  }
}
