/*
 * Fills the competition hunter-rank panel from competition data and exposes its buttons and ruler
 * panel to the competition top window. Setup activates one of two layout roots, fills the event
 * ranking and point labels only in the event layout, then fills the rank name, short name, point
 * labels and rank icon from the game base rank table. The window attaches press handlers to the
 * exposed buttons and raises or lowers the ruler panel depth around dialogs.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUICompeHunterRank : MonoBehaviour
	{
		/// <summary>
		/// Layout root for normal competitions; Setup makes exactly one of this and _goEvent
		/// active.
		/// </summary>
		[SerializeField]
		private GameObject _goNormal;
		
		[SerializeField]
		private GameObject _goEvent;
		
		[SerializeField]
		private SimUIButton _challengeButton;
		
		[SerializeField]
		private UILabel _eventDateLabel;
		
		[SerializeField]
		private UILabel _dailyRankingLabel;
		
		[SerializeField]
		private UILabel _totalRankingLabel;
		
		[SerializeField]
		private UILabel _totalPointLabel;
		
		[SerializeField]
		private SimUIButton _tournamentButton;
		
		[SerializeField]
		private SimUIButton _pointButton;
		
		[SerializeField]
		private UILabel _nextRankExpLabel;
		
		[SerializeField]
		private UILabel _hunterRankLabel;

		[SerializeField]
		private UILabel _totalRankExpLabel;

		[SerializeField]
		private UILabel _hunterRankShortLabel;

		[SerializeField]
		private UISprite _rankSprite;

		[SerializeField]
		private Transform _rulerRoot;
		
		/// <summary>
		/// Exposed without a setter; the owning window changes only its depth so it can draw above
		/// or below its own panel.
		/// </summary>
		[SerializeField]
		private UIPanel _rulerPanel;

		[SerializeField]
		private SimUIMainBanner _mainBanner;

		public SimUIButton tournamentButton
		{
			get
			{
				return _tournamentButton;
			}
			set
			{
				_tournamentButton = value;
			}
		}

		public SimUIButton pointButton
		{
			get
			{
				return _pointButton;
			}
			set
			{
				_pointButton = value;
			}
		}
		
		public SimUIButton challengeButton{
			get {return _challengeButton;}
			set {_challengeButton = value;}
		}

		public Transform rulerRoot{
			get {return _rulerRoot;}
			set	{_rulerRoot = value;}
		}

		public UIPanel rulerPanel
		{
			get{ return _rulerPanel;}
		}

		/// <summary>
		/// A non-empty eventInfo.limit switches to the event layout; the hunter-rank labels below
		/// are filled in both layouts.
		/// </summary>
		public void Setup(SimJsonCompeTop compeData)
		{
			// Scratch string reused for each number formatted into a localized label.
			string ret = string.Empty;
			if(compeData.eventInfo.limit != string.Empty)
			{
				_goEvent.SetActive(true);
				_goNormal.SetActive(false);

				_eventDateLabel.text =  "2000/01/01～2100/01/01";
				// A rank of 0 means no participation and shows that text instead of a number.
				if(compeData.eventInfo.dailyRank != 0)
				{
					ret = compeData.eventInfo.dailyRank.ToString();
					_dailyRankingLabel.text = SysTextData.GetText("compe_rank",ret);
				}
				else
				{
					_dailyRankingLabel.text = SysTextData.GetText("compe_none_participation");
				}

				if(compeData.eventInfo.totalRank != 0)
				{
					ret = compeData.eventInfo.totalRank.ToString();
					_totalRankingLabel.text = SysTextData.GetText("compe_rank",ret);
				}
				else
				{
					_totalRankingLabel.text = SysTextData.GetText("compe_none_participation");
				}
				ret = compeData.eventInfo.totalPoint.ToString();
				_totalPointLabel.text = SysTextData.GetText("compe_point",ret);

			}
			else
			{
				_goNormal.SetActive(true);
				_goEvent.SetActive(false);
			}
			
			// The next-rank label shows rankUpPoint from the competition data, not from the base
			// rank table.
			ret = compeData.hunterRankInfo.rankUpPoint.ToString();
			_nextRankExpLabel.text = SysTextData.GetText("compe_exp",ret);

			// hunterRankId is 1-based, so id 1 reads hunterRank[0]; an id of 0 or above Length
			// throws.
			_hunterRankLabel.text = SimParamManager.jsonGameBaseData.hunterRank[compeData.hunterRankInfo.hunterRankId - 1].name;

			ret = compeData.hunterRankInfo.hunterPoint.ToString();
			_totalRankExpLabel.text = SysTextData.GetText("compe_exp",ret);

			// Same rank-table entry as the full name, so the same 1-based index rule applies.
			_hunterRankShortLabel.text =  SimParamManager.jsonGameBaseData.hunterRank[compeData.hunterRankInfo.hunterRankId - 1].shortName;

			// The zero is part of the fixed prefix, so layer 3 gives "spr_icon_hr_03" while layer
			// 12 would give "spr_icon_hr_012".
			_rankSprite.spriteName = "spr_icon_hr_0" + SimParamManager.jsonGameBaseData.hunterRank[compeData.hunterRankInfo.hunterRankId - 1].layer.ToString(); 
		}
	}
}
