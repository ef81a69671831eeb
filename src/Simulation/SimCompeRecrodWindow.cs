/*
 * Shows the competition record screen: it creates a SimCompeRecrodView, runs that view's
 * cmdCreate, and during input switches the view's tabs through OnPressTab until the UI manager
 * reports a result. The window has no data request of its own; the view reads its data from
 * SimParamManager.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimCompeRecrodWindow : SimWindowBase
  {
    private SimCompeRecrodView view_;
    private SimWindowInputResult inputResult_;
    private SysCommandRequest cmdRequest_;

    public override SimViewBase OnInitialize()
    {
      menuTitle = SysTextData.GetText("compe_title_ko_s");
      view_ = new SimCompeRecrodView();
      return view_;
    }

    public override void cmdCreate()
    {
      switch (phase)
      {
        case 0:
          // 서브 화면 만들기를 지정한다 
          if (view != null)
          {
            // WaitCommand hands off to the view's cmdCreate; phase 1 then finishes.
            WaitCommand(view, view.cmdCreate);
          }
          ++phase;
          break;

        case 1:
          Done(null);
          break;
      }
    }

    public override void cmdShow()
    {
      switch (phase)
      {
          // 통상의 처리를 행한다
        case 0:
          phase = 0;
          SelfCommand(base.cmdShow, args);
          phase++;
          break;
          // 끝
        case 1:
          Done(null);
          break;
      }
    }

    public override void cmdInput()
    {
      switch (phase)
      {
          // 초기화
        case 0:
          phase = 0;
          inputResult_ = null;
          cmdRequest_ = null;
          addCallback_();  // CALLBACK
          // Tab callbacks are hooked before presses are accepted; every exit below undoes both.
          SimUIManager.BeginAcceptButtonPress();
          ++phase;
          break;

          // 콜백대기
        case 1:
          // With no pending command request, SimUIManager.inputResult is polled each call until it
          // is non-null, then input ends with it.
          if (cmdRequest_ == null)
          {
            if (inputResult_ == null)
            {
              inputResult_ = SimUIManager.inputResult;
              if (inputResult_ == null)
              {
                break;
              }
            }

            removeCallback_();
            SimUIManager.EndAcceptButtonPress();

            Done(inputResult_);
            break;
          }
          // A pending command request falls through to phase 100 to wait on it.
          goto case 100;

          // OK가 눌린
        case 100:
          phase = 100;
          removeCallback_();  // CALLBACK
          SimUIManager.EndAcceptButtonPress();
          WaitRequest(cmdRequest_);
          ++phase;
          break;

          // 다음창에서 입력이 있었을
        case 101:
          // Ends only when the awaited request yields a SimWindowInputResult; otherwise stays in
          // phase 101.
          inputResult_ = cmdRequest_.result as SimWindowInputResult;
          if (inputResult_ != null)
          {
            Done(inputResult_);
            return;
          }
          break;
      }
    }

    private void addCallback_()
    {
      foreach (var tab in view_.compeTab.tabButton)
      {
        tab.button.onPressOn += OnPressTab;
      }
    }

    private void removeCallback_()
    {
      foreach (var tab in view_.compeTab.tabButton)
      {
        tab.button.onPressOn -= OnPressTab;
      }
    }

    private void OnPressTab(int buttonNo)
    {
      // Tab 0 shows battle history and tab 1 tournament history; the other view is hidden, and any
      // other number only updates the tab bar.
      if (buttonNo == 0)
      {
        view_.rScrollView.gameObject.SetActive(true);
        view_.rScrollView.ResetPosition();
        view_.tScrollView.gameObject.SetActive(false);
      }
      else if (buttonNo == 1)
      {
        view_.tScrollView.gameObject.SetActive(true);
        view_.tScrollView.ResetPosition();
        view_.rScrollView.gameObject.SetActive(false);
      }
      view_.compeTab.Setup(buttonNo, true);
    }

    private void OnPressOk(int buttonNo)
    {
      inputResult_ = new SimWindowInputResult();
      inputResult_.changeType = SimWindowChangeType.Next;
      inputResult_.nextWindow = new SimCompeResultWindow();
    }
  }
}
