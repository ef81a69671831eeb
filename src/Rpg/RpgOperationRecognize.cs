/*
 * Turns gesture events and battle UI button callbacks into flags, and each Update reduces them to
 * one RpgOperationInfo. The order of checks is attack, release, guard, auto, dodge, gear burst,
 * and the first match wins. Setup subscribes to the handlers and reads RpgUIManager.ctrlButton, so
 * that must already exist. Release, or destroying the singleton, unsubscribes from the same lists.
 * Guard is held state, kept until a release event. The other flags last one frame and are cleared
 * at the end of each Update.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
  public class RpgOperationRecognize : SysSingletonBase<RpgOperationRecognize>
  {
    /// <summary>
    /// Holds the result of this component's latest Update. Code that reads it earlier in the same
    /// frame sees the previous frame's value.
    /// </summary>
    public static RpgOperationInfo operation
    {
      get { return instance.operation_; }
    }
    
    public static bool isDisableInput
    {
      get { return instance.isDisableInput_; }
      set { instance.isDisableInput_ = value; }
    }
    
    public static void Setup()
    {
      instance.setup_();
    }
    
    public static void Release()
    {
      instance.release_();
    }
    
    //------------------------------------------------------------------
    
    protected override void OnSingletonAwake()
    {
      operation_ = RpgOperationInfo.None;
    }
    
    protected override void OnSingletonDestroy()
    {
      release_();
    }
    
    /// <summary>
    /// The isSetupCallback_ flag makes repeat calls harmless, so handlers are never added twice.
    /// </summary>
    private void setup_()
    {
      if (isSetupCallback_)
      {
        return;
      }
      isSetupCallback_ = true;
      
      Gesture.onSwipeE        += onSwipe;
      
      Gesture.onLongTapE      += onLongTap;
      Gesture.onTouchUpE      += onPressUp;
      Gesture.onMouse1UpE     += onPressUp;
      Gesture.onMouse2UpE     += onPressUp;
      Gesture.onTouchDownE    += onPressDown;
      Gesture.onMouse1DownE   += onPressDown;
      Gesture.onMouse2DownE   += onPressDown;
      
      // GearBurst buttons also get the click and long-tap-force handlers. Every other button type
      // gets only onPress.
      foreach (RpgIfButton button in RpgUIManager.ctrlButton.buttons)
      {
        if (button.buttonType == RpgIfButtonType.GearBurst)
        {
          button.onPress += onPressButton;
          button.onClick += onClickButton;
          button.onLongTapForce += onLongTapForceButton;
        }
        else
        {
          button.onPress += onPressButton;
        }
      }
    }
    
    /// <summary>
    /// Must walk the same button list as setup_ so that every handler added there is removed.
    /// </summary>
    private void release_()
    {
      if (!isSetupCallback_)
      {
        return;
      }
      isSetupCallback_ = false;
      
      Gesture.onSwipeE        -= onSwipe;
      
      Gesture.onLongTapE      -= onLongTap;
      Gesture.onTouchUpE      -= onPressUp;
      Gesture.onMouse1UpE     -= onPressUp;
      Gesture.onMouse2UpE     -= onPressUp;
      Gesture.onTouchDownE    -= onPressDown;
      Gesture.onMouse1DownE   -= onPressDown;
      Gesture.onMouse2DownE   -= onPressDown;
      
      foreach (RpgIfButton button in RpgUIManager.ctrlButton.buttons)
      {
        if (button.buttonType == RpgIfButtonType.GearBurst)
        {
          button.onPress -= onPressButton;
          button.onClick -= onClickButton;
          button.onLongTapForce -= onLongTapForceButton;
        }
        else
        {
          button.onPress -= onPressButton;
        }
      }
    }
    
    private void onSwipe(SwipeInfo sw)
    {
    }
    
    private void onLongTap(Tap tap)
    {
    }
    
    /// <summary>
    /// Any touch or mouse release clears the long-tapped gear burst number and ends guard. This
    /// includes guard that was started by onGearBurstInfo.
    /// </summary>
    private void onPressUp(Vector2 pos)
    {
      longTapGearBurstButton_ = 0;
      
      if ((isGuard_))
      {
        isGuard_ = false;
      }
    }
    
    private void onPressDown(Vector2 pos)
    {
    }
    
    private void onPressButton(bool isPress, RpgIfButtonType buttonType, int buttonNo)
    {
      switch (buttonType)
      {
      case RpgIfButtonType.Guard:
        onGuard(isPress);
        break;
      case RpgIfButtonType.Attack:
        onAttack(isPress, buttonNo);
        break;
      case RpgIfButtonType.Auto:
        onAuto(isPress, buttonNo);
        break;
      }
    }
    
    private void onClickButton(RpgIfButtonType buttonType, int buttonNo)
    {
      switch (buttonType)
      {
      case RpgIfButtonType.GearBurst:
        onGearBurst(true, buttonNo);
        break;
      }
    }
    
    private void onLongTapForceButton(RpgIfButtonType buttonType, int buttonNo)
    {
      switch (buttonType)
      {
      case RpgIfButtonType.GearBurst:
        onGearBurstInfo(buttonNo);
        break;
      }
    }
    
    private void onGuard(bool isPress)
    {
      if (isPress)
      {
        isGuard_ = true;
      }
      else
      {
        isGuard_ = false;
      }
    }
    
    /// <summary>
    /// A press sets an attack flag and a release sets a release flag. Button numbers other than 1
    /// and 2 are ignored. Pressing button 2 also fires the tutorial trigger for a special attack.
    /// </summary>
    private void onAttack(bool isPress, int buttonNo)
    {
      if (isPress)
      {
        if (buttonNo == 1)
        {
          isAttack1_ = isPress;
        }
        
        if (buttonNo == 2)
        {
          isAttack2_ = isPress;
          Battle.TutorialEventHandler.Trigger(Battle.TutorialEventTrigger.PressSpAttack);
        }
      }
      else
      {
        if (buttonNo == 1)
        {
          isRelease1_ = !isPress;
        }
        
        if (buttonNo == 2)
        {
          isRelease2_ = !isPress;
        }
      }
    }
    
    private void onAuto(bool isPress, int buttonNo)
    {
      if (isPress)
      {
        isAuto_ = true;
      }
      else
      {
        isAuto_ = false;
      }
    }
    
    /// <summary>
    /// Recorded for every frame until onPressUp zeroes it, because Update copies it into each
    /// result.
    /// </summary>
    private void onGearBurstInfo(int buttonNo)
    {
      isGuard_ = true;
      longTapGearBurstButton_ = buttonNo;
    }
    
    private void onGearBurst(bool isPress, int buttonNo)
    {
      if (isPress)
      {
        skillNo_ = buttonNo;
      }
    }
    
    /// <summary>
    /// For example, if attack button 1 is pressed while guard is held, this frame yields Attack
    /// with buttonNo 1. isGuard_ is still true, so the next frame yields Guard again.
    /// </summary>
    private void Update()
    {
      operation_ = RpgOperationInfo.None;
      
      if(updateAttack_())
      {
      }
      else if (updateRelease_())
      {
      }
      else if(updateGuard_())
      {
      }
      else if(updateAuto_())
      {
      }
      else if (updateDodge_())
      {
      }
      else if (updateGearBurst_())
      {
      } 
      
      // Copied after the chain, so it travels with whatever operation was chosen, including None.
      operation_.longTapGearBurstButton = longTapGearBurstButton_;
      
      // isGuard_ is left alone because it is held state; the flags below last only one frame.
      isDodge_ = false;
      isAttack1_ = false;
      isAttack2_ = false;
      isRelease1_ = false;
      isRelease2_ = false;
      isTouchUnit_ = false;
      skillNo_ = 0;
      isAuto_ = false;
    }
    
    private bool updateAttack_()
    {
      if (isAttack1_ && !isDodge_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Attack,
          buttonNo = 1,
        };
        return true;
      }
      
      if (isAttack2_ && !isDodge_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Attack,
          buttonNo = 2,
        };
        return true;
      }
      return false;
    }
    
    private bool updateRelease_()
    {
      if (isRelease1_ && !isDodge_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Release,
          buttonNo = 1,
        };
        return true;
      }
      
      if (isRelease2_ && !isDodge_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Release,
          buttonNo = 2,
        };
        return true;
      }
      return false;
    }
    
    private bool updateGuard_()
    {
      if (isGuard_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Guard,
          buttonNo = skillNo_,
        };
        return true;
      }
      return false;
    }
    
    private bool updateAuto_()
    {
      if (isAuto_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Auto,
          buttonNo = 1,
        };
        return true;
      }
      return false;
    }
    
    private bool updateDodge_()
    {
      if (isDodge_ && !isGuard_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.Dodge,
        };
        return true;
      }
      return false;
    }
    
    private bool updateGearBurst_()
    {
      // Zero means no click this frame; otherwise it is the button number from onClickButton.
      if (skillNo_ != 0 && !isDodge_)
      {
        operation_ = new RpgOperationInfo()
        {
          type = RpgOperationType.GearBurst,
          buttonNo = skillNo_,
        };
        return true;
      }
      return false;
    }

    //------------------------------------------------------------------

    private RpgOperationInfo operation_;

    private bool isGuard_;
    private bool isAttack1_;
    private bool isAttack2_;
    private bool isAuto_;
    private bool isRelease1_;
    private bool isRelease2_;
    private int skillNo_;
    private bool isDodge_;
    private bool isTouchUnit_;
    
    private bool isDisableInput_;
    private bool isSetupCallback_;
    
    private int longTapGearBurstButton_;
  }
}
