/*
 * Exposes the menu title prefab's serialized label, back button and animation to SimCtrlMenuTitle.
 * Text passes straight through to the label.
 */
using UnityEngine;


using DRAROTEC;


namespace Simulation
{
	public class SimUIMenuTitle : MonoBehaviour
	{


		//! **PRIVATE**
		[SerializeField] private	UILabel		_labelTitle;
		/// <summary>
		/// Assigned in the prefab. The getters below return these references as they are.
		/// </summary>
		[SerializeField] private	SimUIButton	_buttonBack;
		[SerializeField] private	Animation	_animation;

		
		//! テキスト
		public string		text
		{
			get	{ return _labelTitle.text; }
			set 	{ _labelTitle.text = value; }
		}
		//! ボタン
		public SimUIButton	buttonBack
		{
			get	{ return _buttonBack; }
		}
		//! アニメーション
		public Animation	animation
		{
			get	{ return _animation; }
		}


	}
}
