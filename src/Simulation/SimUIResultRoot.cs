/*
 * Collects the result screen's sub-panels, labels and bonus objects from the Inspector, exposes
 * them, and formats clear and best times. clearTime and bestTime take milliseconds and split them
 * into a large minutes-seconds label and a small hundredths label. The L and S setters fill one
 * label each, taking seconds and hundredths respectively. Negative input shows dashes instead of
 * digits.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIResultRoot : MonoBehaviour
	{
		[SerializeField]
		private SimUIResultTitle		_title;
		[SerializeField]
		private SimUIResultTop			_top;
		[SerializeField]
		private SimUIResultLevelUp		_levelup;
		[SerializeField]
		private SimUIResultBossClear	_bossClear;
		[SerializeField]
		private SimUIResultReward		_reward;
		[SerializeField]
		private SimUIResultReward		_bonus1;
		[SerializeField]
		private SimUIResultReward		_bonus2;
		[SerializeField]
		private UISprite				_frame;
		[SerializeField]
		private UILabel[]				_labelNoBonus = new UILabel[2];
		[SerializeField]
		private UILabel					_labelNoGear;
		[SerializeField]
		private UILabel					_labelNoSoul;
		
		// クリアタイム
		[SerializeField]
		private UILabel					_labelClearTimeL;		// クリアタイム大
		[SerializeField]
		private UILabel					_labelClearTimeS;		// クリアタイム小
		[SerializeField]
		private UILabel					_labelBestTimeL;		// ベストタイム大
		[SerializeField]
		private UILabel					_labelBestTimeS;		// ベストタイム小
		[SerializeField]
		private UISprite				_newRecord;				// 新記録！！

		[SerializeField]	private	Animation					_animNum;
		
		[SerializeField]	private	GameObject					_mulchBonusGold;		//マルチボーナスGOLD
		[SerializeField]	private	GameObject					_mulchBonusGear;		//マルチボーナスギア
		[SerializeField]	private	GameObject					_mulchBonusSoul;		//マルチボーナスソウル

		public SimUIResultTitle title {
			get { return _title; }
		}
		public SimUIResultTop top {
			get { return _top; }
		}
		public SimUIResultLevelUp levelUp {
			get { return _levelup; }
		}
		public SimUIResultBossClear bossClear {
			get { return _bossClear; }
		}
		public SimUIResultReward reward {
			get { return _reward; }
		}
		public SimUIResultReward bonus1 {
			get { return _bonus1; }
		}
		public SimUIResultReward bonus2 {
			get { return _bonus2; }
		}
		public UISprite frame {
			get { return _frame; }
		}
		public UILabel[] labelNoBonus {
			get { return _labelNoBonus; }
		}
		public UILabel labelNoGear {
			get { return _labelNoGear; }
		}
		public UILabel labelNoSoul {
			get { return _labelNoSoul; }
		}
		
		public int clearTime {
			set {
				// Index 0 of the split goes to the large label and index 1 to the small one;
				// bestTime does the same for the best-time labels.
				string[] strs = timeString( value );
				_labelClearTimeL.text = strs[0];
				_labelClearTimeS.text = strs[1];
			}
		}
		public UILabel labelClearTimeL {
			get { return _labelClearTimeL; }
		}
		public int clearTimeL {
			set { _labelClearTimeL.text = timeStringL( value ); }
		}
		public UILabel labelClearTimeS {
			get { return _labelClearTimeS; }
		}
		public int clearTimeS {
			set { _labelClearTimeS.text = timeStringS( value ); }
		}
		
		public int bestTime {
			set {
				string[] strs = timeString( value );
				_labelBestTimeL.text = strs[0];
				_labelBestTimeS.text = strs[1];
			}
		}
		public UILabel labelBestTimeL {
			get { return _labelBestTimeL; }
		}
		public int bestTimeL {
			set { _labelBestTimeL.text = timeStringL( value ); }
		}
		public UILabel labelBestTimeS {
			get { return _labelBestTimeS; }
		}
		public int bestTimeS {
			set { _labelBestTimeS.text = timeStringS( value ); }
		}
		public UISprite newRecord {
			get { return _newRecord; }
		}

		public Animation animNum {
			get { return _animNum; }
		}

		public GameObject mulchBonusGold {
			get { return _mulchBonusGold; }
		}

		public GameObject mulchBonusGear {
			get { return _mulchBonusGear; }
		}

		public GameObject mulchBonusSoul {
			get { return _mulchBonusSoul; }
		}

		/// <summary>
		/// Example: 61234 gives msec 23, sec 61, then min 1 and sec 1, so the strings are the
		/// quest_detail_score text for 01 and 01, and ".23". Minutes above 99 print more than two
		/// digits.
		/// </summary>
		private string[] timeString( int time )
		{
			string[] strs = new string[2];
			if( time < 0 ) {
				strs[0] = SysTextData.GetText("quest_detail_score", new String [] { "--", "--" } );
				strs[1] = ".--";
			} else {
				int msec = time % 1000 / 10;
				int sec = time / 1000;
				int min = sec / 60;
				sec = sec % 60;
				strs[0] = SysTextData.GetText("quest_detail_score", new String [] { min.ToString("00"), sec.ToString("00") } );
				strs[1] = "." + msec.ToString("00");
			}
			return strs;
		}

		/// <summary>
		/// Takes whole seconds, e.g. 125 gives 02 and 05 for quest_detail_score; a negative value
		/// gives dashes in both fields.
		/// </summary>
		private	string	timeStringL( int sec )
		{
			if( sec < 0 ) {
				return SysTextData.GetText("quest_detail_score", new String [] { "--", "--" } );
			} else {
				int	min = sec / 60;
				sec = sec % 60;
				return SysTextData.GetText("quest_detail_score", new String [] { min.ToString("00"), sec.ToString("00") } );
			}
		}
		
		/// <summary>
		/// Takes hundredths, not milliseconds: 5 shows ".05", while 123 shows ".123", because "00"
		/// sets only a minimum width.
		/// </summary>
		private	string	timeStringS( int msec )
		{
			if( msec < 0 ) {
				return ".--";
			} else {
				return "." + msec.ToString("00");
			}
		}
	}
}
