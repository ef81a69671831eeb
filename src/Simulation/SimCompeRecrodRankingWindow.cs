/*
 * Fetches either the total or the daily competition ranking over HTTP, hands the result to a
 * SimCompeRecrodRankingView, and lets the player switch between its friend and all-player tabs.
 * The constructor flag picks the branch: OnInitialize sets the matching title and request, and
 * cmdCreate waits on that request (phases 10–11 for total, 20–21 for daily) before handing off to
 * the view's cmdCreate, then finishes at phase 100. cmdInput hooks OnPressTab onto every tab
 * button while button presses are accepted, and unhooks it before finishing with the UI manager's
 * input result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimCompeRecrodRankingWindow : SimWindowBase
  {
    private SimCompeRecrodRankingView view_;
    private SimWindowInputResult inputResult_;
    private SysCommandRequest cmdRequest_;

    private SimSeqHttpRequestCompeTotalRankList totalRankRequest_;
    private SimJsonCompeTotalRankList compeTotalRankList_;

    private SimSeqHttpRequestCompeDailyRankList dailyRankRequest_;
    private SimJsonCompeDailyRankList compeDailyRankList_;
    /// <summary>
    /// Fixed at construction; selects the title, the request and the list handed to the view.
    /// </summary>
    private bool isDaily_;

    public SimCompeRecrodRankingWindow(bool isDaily = false)
    {
      this.isDaily_ = isDaily;
    }

    public override SimViewBase OnInitialize()
    {
      if(isDaily_)
      {
        menuTitle = SysTextData.GetText("compe_daily_rank");
        // Created only when absent, so a repeated OnInitialize keeps the request already in
        // progress.
        if (dailyRankRequest_ == null)
        {
          dailyRankRequest_ = new SimSeqHttpRequestCompeDailyRankList();
        }
      }
      else
      {
        menuTitle = SysTextData.GetText("compe_total_rank");
        if (totalRankRequest_ == null)
        {
          totalRankRequest_ = new SimSeqHttpRequestCompeTotalRankList();
        }
      }
      view_ = new SimCompeRecrodRankingView();
      return view_;
    }

    public override void cmdCreate()
    {
      switch (phase)
      {
          // Request
        case 0:
          // Phase 0 only routes to the branch: 20 for daily, 10 for total.
          if(isDaily_)
          {
            phase = 20;
          }
          else
          {
            phase = 10;
          }
          break;
        case 10:
          if (totalRankRequest_ != null)
          {
            // Stays in phase 10 until the request completes; each call checks again.
            if (!totalRankRequest_.request.isDone)
            {
              break;
            }
            // Only a zero resCode stores the result; otherwise compeTotalRankList_ stays as it was
            // and that value is handed to the view.
            if (totalRankRequest_.resCode == 0)
            {
              compeTotalRankList_ = totalRankRequest_.jsonResult;
            }
            totalRankRequest_ = null;
          }
          else
          {
            break;
          }
          ++phase;
          break;
        case 11:
          if (view != null)
          {
            // One list is passed and the other set to null, which decides the view's fill phase;
            // the window then drops its own reference.
            view_.compeTotalRankList = compeTotalRankList_;
            view_.compeDailyRankList = null;
            compeTotalRankList_ = null;
            // Hands off to the view's cmdCreate through WaitCommand; phase then moves to 100,
            // which finishes.
            WaitCommand(view, view.cmdCreate);
          }
          phase = 100;
          break;
        case 20:
          if (dailyRankRequest_ != null)
          {
            if (!dailyRankRequest_.request.isDone)
            {
              break;
            }
            if (dailyRankRequest_.resCode == 0)
            {
              compeDailyRankList_ = dailyRankRequest_.jsonResult;
            }
            dailyRankRequest_ = null;
          }
          else
          {
            break;
          }
          ++phase;
          break;
        case 21:
          if (view != null)
          {
            view_.compeTotalRankList = null;
            // Mirror of phase 11 for the daily branch: the total list is cleared so the view fills
            // from the daily list.
            view_.compeDailyRankList = compeDailyRankList_;
            compeDailyRankList_ = null;
            WaitCommand(view, view.cmdCreate);
          }
          phase = 100;
          break;
        case 100:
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
          // The base cmdShow does the normal showing; the following call, in phase 1, finishes.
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
          // Tab callbacks are hooked before button presses are accepted, and both are undone
          // together on every exit path below.
          SimUIManager.BeginAcceptButtonPress();
          ++phase;
          break;

          // 콜백대기
        case 1:
          // With no pending command request, SimUIManager.inputResult is polled each call; a
          // non-null result unhooks the tabs, stops accepting presses and ends input with that
          // result.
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
          // Input ends only if the awaited request produced a SimWindowInputResult; otherwise
          // phase stays at 101.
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

    /// <summary>
    /// Tab 0 shows friends and tab 1 all players: the chosen view is activated and scrolled back,
    /// the other hidden, then the tab bar marks the pressed tab. Any other number only updates the
    /// tab bar.
    /// </summary>
    private void OnPressTab(int buttonNo)
    {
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
