/*
 * Fills the rule panel from rule data: the title and rule text, one reward row per reward entry,
 * and point labels for defeat rank and finishing order. Point labels are cleared first, then each
 * non-zero point is written at its own index, so a zero leaves its slot blank. The rule window
 * uses okButton to close.
 */
using System.Collections.Generic;		// List<>. ※Systemではないので注意.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/**
	 * @brief	競争クエスト表示クラス.
	 */
	public class SimUICompeQuestRule : MonoBehaviour
	{
		[SerializeField]	private	UILabel					_titleLabel;						///< ルールタイトル.
		[SerializeField]	private	UILabel					_ruleLabel;							///< ルール説明用.
		[SerializeField]	private	SimUIButton				_okButton;							///< OKボタン.
		[SerializeField]	private	SimUICompeRuleReward	[]_ruleReward;						///< 獲得報酬.
		[SerializeField]	private	UILabel					[]_rankPoint;						///< 討伐ポイント用.
		[SerializeField]	private	UILabel					[]_rankingPoint;					///< 順位ポイント用.

		/* getter/setter ----------------------------------------------------- */
		public	UILabel			titleLabel	{ get { return _titleLabel;			} set { _titleLabel = value;	} }
		public	UILabel			ruleLabel	{ get { return _ruleLabel;			} set { _ruleLabel = value;		} }
		public	SimUIButton		okButton	{ get { return _okButton;			} set { _okButton = value;		} }

		public void Setup( SimJsonCompeRuleData ruleData )
		{
			_titleLabel.text = ruleData.title;
			_ruleLabel.text  = ruleData.rule;
			int cursol = 0;
			foreach( var rewardData in ruleData.reward )
			{
				// Stops at the first empty reward slot; more rewards than slots would index past
				// the array.
				if( _ruleReward[cursol] == null )
				{
					break;
				}
				_ruleReward[cursol].Setup( rewardData );
				cursol++;
			}

			for( int i = 0; i < _rankPoint.Length; ++i )
			{
				// Blanks every label first, so slots with no data or with a zero point show
				// nothing.
				_rankPoint[i].text = string.Empty;
			}

			for ( int i = 0; i < _rankingPoint.Length; ++i )
			{
				_rankingPoint[i].text = string.Empty;
			}

			int count = 0;
			foreach( var point in ruleData.rankPoint )
			{
				// A zero still advances count, which keeps points aligned with their labels:
				// rankPoint {100, 0, 50} fills slots 0 and 2 and leaves slot 1 blank.
				if( point == 0 )
				{
					count++;
					continue;
				}

				// The compe_point text is formatted with the point value.
				_rankPoint[count].text = SysTextData.GetText( "compe_point", point.ToString());
				count++;
			}

			// Order points use the same indexing and zero rule on the ranking labels.
			count = 0;
			foreach( var point in ruleData.orderPoint )
			{
				if( point == 0 )
				{
					count++;
					continue;
				}

				_rankingPoint[count].text = SysTextData.GetText( "compe_point", point.ToString());
				count++;
			}
		}
	}
}
