/*
 * Displays one rank bracket's rewards: the rank range, plus a name line and an amount line for
 * every reward in the bracket. Assigning Data redraws the cell.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingRewardListCell_Rank : SimUIRankingRewardListCell
	{
		public class CellData
		{
			public CellData( SimJsonRankingRankRewardData rData )
			{
				_rank_begin = rData.rankUpper;
				_rank_end = rData.rankLower;
				// Each reward record becomes a RewardItem, which looks up its name and unit from
				// the item ID.
				_items = rData.rankReward.Select( n => new RewardItem( n ) ).ToArray();
			}

			public int _rank_begin;
			public int _rank_end;
			public RewardItem[] _items;
		}

		private CellData _CellData;

		[SerializeField] private UILabel _labelRank;
		[SerializeField] private UILabel _labelName;
		[SerializeField] private UILabel _labelNum;

		string _format_rank;
		string _format_name;
		string _format_num;

		public CellData Data
		{
			get { return _CellData; }
			set
			{
				_CellData = value;
				UpdateDisp();
			}
		}

		public override void UpdateDisp()
		{
			if ( _format_rank.IsNullOrEmpty() )
			{
				_format_rank = _labelRank.text;
			}

			if ( _format_name.IsNullOrEmpty() )
			{
				_format_name = _labelName.text;
			}

			if ( _format_num.IsNullOrEmpty() )
			{
				_format_num = _labelNum.text;
			}

			// The rank template gets the upper rank as argument 0 and the lower rank as argument
			// 1.
			_labelRank.text = string.Format( _format_rank, _CellData._rank_begin.ToString(), _CellData._rank_end.ToString() );

			List< string > nameList = new List< string >();
			for( int i = 0; i < _CellData._items.Length; i++ )
			{
				nameList.Add( string.Format( _format_name, _CellData._items[ i ]._name ) );
			}
			// Names are joined with newlines, one line per reward, so two rewards give two lines.
			// The amount label is built the same way, which keeps the lines aligned, and a bracket
			// without rewards leaves both labels empty.
			_labelName.text = string.Join( "\n", nameList.ToArray() );

			nameList.Clear();
			for( int i = 0; i < _CellData._items.Length; i++ )
			{
				nameList.Add( string.Format( _format_num, _CellData._items[ i ]._num.ToString() ) );
			}
			_labelNum.text = string.Join( "\n", nameList.ToArray() );
		}
	}
}
