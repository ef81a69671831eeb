/*
 * Fills one quest row of a ranking difficulty list from quest data and its base data: class level,
 * stamina, event text and time limit, clear markers, and a row of difficulty sprites.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIRankingDifficultyItem : SimUICell
	{
		string _format_lv;
		int _lv;
		int _difficulties;

		[SerializeField] private SimUIButton _button;
		[SerializeField] private UILabel _labelClass;
		[SerializeField] private UILabel _labelStamina;
		[SerializeField] private UILabel _labelEvent;
		[SerializeField] private UILabel _labelEventTime;
		[SerializeField] private GameObject _goClearBase;
		[SerializeField] private GameObject _goClearCheck;
		[SerializeField] private UISprite[] _sprDifficulties;

		public SimUIButton button { get { return _button; } }

		public void UpdateDisp( SimJsonQuestData questData, bool hasCompReward )
		{
			SimJsonQuestBaseData baseData = SimBaseDataUtil.GetBaseData( questData );

			// When no base data is found, nothing is updated, including the button's display flag.
			if ( baseData != null )
			{
				SetClassLv( baseData.questClass );
				_labelEvent.text = questData.eventMessage;
				_labelEventTime.text = questData.eventLimit;
				_labelStamina.text = questData.stamina.ToString();
				_goClearBase.SetActive( hasCompReward );
				// The check appears only on top of the clear base, and only after at least one
				// clear.
				_goClearCheck.SetActive( ( hasCompReward && questData.numClear > 0 ) );
				_button.isDisplay = true;
				SetDifficulties( baseData.difficulty ) ;
			}
		}

		private void SetClassLv( int lv )
		{
			_lv = lv;

			// The label's first text is kept as the format template, because later calls overwrite
			// the label.
			if ( _format_lv.IsNullOrEmpty() )
			{
				_format_lv = _labelClass.text;
			}

			_labelClass.text = string.Format( _format_lv, _lv.ToString() );
		}

		private void SetDifficulties( int dif )
		{
			_difficulties = dif;

			for( int i = 0; i < _sprDifficulties.Length; i++ )
			{
				// Example: with five sprites and dif 3, indices 0 to 2 get the _02 sprite and
				// indices 3 and 4 get _01.
				_sprDifficulties[ i ].spriteName = ( i < _difficulties ) ? "spr_icon_difficulty_02" : "spr_icon_difficulty_01";
			}
		}
	}
}
