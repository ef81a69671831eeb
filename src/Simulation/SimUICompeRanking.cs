/*
 * Fills a standings panel from one SimJsonCompeEventInfo. Setup writes the daily half first and
 * then the total half, each with its remaining time, rank or non-entry text, and points. The
 * button properties let callers reach the panel's serialized buttons and replace them.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// Summary panel for the daily and total standings, showing remaining time, rank and points.
  /// </summary>
  public class SimUICompeRanking : MonoBehaviour
  {
    [SerializeField] private UILabel _dailyTimeLabel;
    [SerializeField] private UILabel _dailyRankingLabel;
    [SerializeField] private UILabel _dailyOrderLabel;
    [SerializeField] private UILabel _dailyPointLabel;
    [SerializeField] private SimUIButton _dailyRewardButton;
    [SerializeField] private SimUIButton _dailyRankingButton;

    [SerializeField] private UILabel _totalTimeLabel;
    [SerializeField] private UILabel _totalRankingLabel;
    [SerializeField] private UILabel _totalOrderLabel;
    [SerializeField] private UILabel _totalPointLabel;
    [SerializeField] private SimUIButton _totalRewardButton;
    [SerializeField] private SimUIButton _totalRankingButton;

    [SerializeField] private UILabel _totalLabel;
    [SerializeField] private SimUIButton _rewardButton;

    [SerializeField] private UITexture _bannerTex;

    /// <summary>
    /// Each setter replaces the serialized button reference, so later gets return the new button.
    /// </summary>
    public SimUIButton dailyRewardButton
    {
      get { return _dailyRewardButton; }
      set { _dailyRewardButton = value; }
    }

    public SimUIButton dailyRankingButton
    {
      get { return _dailyRankingButton; }
      set { _dailyRankingButton = value; }
    }

    public SimUIButton totalRewardButton
    {
      get { return _totalRewardButton; }
      set { _totalRewardButton = value; }
    }

    public SimUIButton totalRankingButton
    {
      get { return _totalRankingButton; }
      set { _totalRankingButton = value; }
    }

    public SimUIButton rewardButton
    {
      get { return _rewardButton; }
      set { _rewardButton = value; }
    }

    public void Setup(SimJsonCompeEventInfo eventInfo)
    {
      // The remaining time is shown exactly as the string in the event info, with no formatting
      // here.
      _dailyTimeLabel.text = eventInfo.dailyRemainingTime;

      // A rank of 0 means no entry: the rank label is hidden and the participation text, with the
      // points, goes in the order label.
      if(eventInfo.dailyRank != 0)
      {
        // With a nonzero rank, _dailyOrderLabel is not written, so it keeps whatever text the
        // prefab holds.
        _dailyRankingLabel.text = SysTextData.GetText("compe_rank", eventInfo.dailyRank.ToString());
      }
      else
      {
        _dailyOrderLabel.text = SysTextData.GetText("compe_none_participation", eventInfo.dailyPoint.ToString());
        _dailyRankingLabel.gameObject.SetActive(false);
      }

      // Points are shown whether or not there is a rank. For example, dailyRank 0 with dailyPoint
      // 120 puts 120 into both the participation text and this label.
      _dailyPointLabel.text = SysTextData.GetText("compe_point", eventInfo.dailyPoint.ToString());

      _totalTimeLabel.text = eventInfo.totalRemainingTime;
      _totalPointLabel.text = SysTextData.GetText("compe_point", eventInfo.totalPoint.ToString());

      // The total half follows the same rule as the daily half, using totalRank and totalPoint,
      // and hides _totalRankingLabel on 0.
      if(eventInfo.totalRank != 0)
      {
        _totalRankingLabel.text = SysTextData.GetText("compe_rank", eventInfo.totalRank.ToString());
      }
      else
      {
        _totalOrderLabel.text = SysTextData.GetText("compe_none_participation", eventInfo.totalPoint.ToString());
        _totalRankingLabel.gameObject.SetActive(false);
      }

      // This label shows the total points again, matching _totalPointLabel.
      _totalLabel.text = SysTextData.GetText("compe_point", eventInfo.totalPoint.ToString());
    }
  }
}
