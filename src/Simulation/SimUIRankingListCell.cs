/*
 * Shows one ranking row in one of two forms. A player entry shows rank, level, name, points and a
 * marker for the current user. A cell built without ranking data shows an end button, which can be
 * dimmed while waiting. Assigning Data redraws the cell at once, and SetButtonID gives both
 * buttons the same number.
 */
using DRAROTEC;
using System;
using UnityEngine;

namespace Simulation
{
	public class SimUIRankingListCell : SimUICell
	{
		public class CellData
		{
			/// <summary>
			/// A null rData leaves the player fields at their defaults and marks the cell as the
			/// end cell; _isMe and _isWait start false and change only through the public field and
			/// SetWaitState.
			/// </summary>
			public CellData( int rank = -1, SimJsonRankingData rData = null )
			{
				_rank = rank;
				if( rData != null )
				{
					_user_id = rData.userId;
					_lv = rData.level;
					_name = rData.name;
					_point = rData.eventPoint;
				}

				_isMe = false;
				_isLast = ( rData == null );
				_isWait = false;
			}

			public void SetWaitState( bool bWait )
			{
				_isWait = bWait;
			}

			public int _rank;
			public int _point;
			public int _user_id;

			public int _lv;
			public string _name;
			public bool _isMe;
			public bool _isLast;
			public bool _isWait;
		}

		private CellData _CellData;

		string _format_rank;
		string _format_lv;
		Action<int> _onLastCell;

		[SerializeField] private SimUIButton _defaultUI;
		[SerializeField] private UISprite[] _sprRank;
		[SerializeField] private UILabel _labelRank;
		[SerializeField] private UILabel _labelLv;
		[SerializeField] private UILabel _labelName;
		[SerializeField] private UILabel _labelPoint;
		[SerializeField] private UISprite _sprYou;

		[SerializeField] private SimUIButton _endUI;
		[SerializeField] private UILabel _labelEnd;
		[SerializeField] private UILabel _labelWait;

		public CellData Data
		{
			get { return _CellData; }
			set
			{
				_CellData = value;
				UpdateDisp();
			}
		}

		public SimUIButton defaultUI { get { return _defaultUI; } }
		public SimUIButton endUI { get { return _endUI; } }

		public void UpdateDisp()
		{
			// Label texts are read as format templates only once, before the first write replaces
			// them.
			if ( _format_rank.IsNullOrEmpty() )
			{
				_format_rank = _labelRank.text;
			}

			if ( _format_lv.IsNullOrEmpty() )
			{
				_format_lv = _labelLv.text;
			}

			if ( !_CellData._isLast )
			{
				_defaultUI.gameObject.SetActive( true );
				_endUI.gameObject.SetActive( false );
				// Ranks up to 3 pick the sprite with that index, and higher ranks pick index 0.
				// For example, rank 2 shows _sprRank[2] and rank 15 shows _sprRank[0], while rank
				// -1 matches no index, so every rank sprite stays hidden.
				int val = ( _CellData._rank <= 3 ) ? _CellData._rank : 0;
				for( int i = 0; i < _sprRank.Length; i++ ) _sprRank[ i ].gameObject.SetActive( ( val == i ) );
				_labelRank.text = string.Format( _format_rank, _CellData._rank.ToString() );
				_labelLv.text = string.Format( _format_lv, _CellData._lv.ToString() );
				_labelName.text = _CellData._name;
				_labelPoint.text = _CellData._point.ToString();
				_sprYou.gameObject.SetActive( _CellData._isMe );
			}
			else
			{
				_defaultUI.gameObject.SetActive( false );
				_endUI.gameObject.SetActive( true );
				// While waiting, the end button is disabled and dimmed, and the wait label
				// replaces the end label.
				_endUI.isEnable = !_CellData._isWait;
				_endUI.isDim = _CellData._isWait;
				_labelEnd.gameObject.SetActive( !_CellData._isWait );
				_labelWait.gameObject.SetActive( _CellData._isWait );
			}
		}

		public void SetButtonID( int no )
		{
			_defaultUI.buttonNo = no;
			_endUI.buttonNo = no;
		}
	}
}
