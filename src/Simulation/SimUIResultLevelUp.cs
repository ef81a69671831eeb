/*
 * Gives callers the level-up animation and sets the level-up texts. SetLevelup passes the previous
 * and new levels, e.g. 4 and 5, as the two arguments of the battle_result_level_up text, while
 * levelUpDetail replaces the detail label's text.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIResultLevelUp : MonoBehaviour
	{
		[SerializeField]
		private Animation				_animationLevelUp;
		[SerializeField]
		private UILabel					_labelLevelUpDetail;
		[SerializeField]
		private UILabel					_labelLevelUp;

		public Animation animationLevelUp {
			get { return _animationLevelUp; }
		}
		public string levelUpDetail {
			set { _labelLevelUpDetail.text = value; }
		}
		
		// レベルUPラベル
		public void SetLevelup( int prev, int next ) {
			_labelLevelUp.text = SysTextData.GetText( "battle_result_level_up", new String [] { prev.ToString(), next.ToString() } );
		}
		
		void Start () {
		
		}
	}
}
