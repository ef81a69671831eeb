/*
 * Describes and applies dialog buttons the same way as SimUIDialogButton, with an extra
 * isDisableCollider flag. Setup passes that flag to the button separately from isEnable.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimFacebookDialogButtonInfo
	{
		// ボタン文字
		public string text;

		// 色
		public SimFacebookDialogButtonColor color = SimFacebookDialogButtonColor.Green;

		// 無効にするか？ボタンのスプライトが変わる
		public bool isDisable = false;

		// 無効にするか？ボタンのスプライトは変わらない
		public bool isDisableCollider = false;
	}

	public class SimUIFacebookDialogButton : MonoBehaviour 
	{
		public string text 
		{ 
			set 
			{ 
				foreach (var label in _labels)
				{
					label.text = value;
				}
			} 
		}

		public SimUIButton button
		{
			get { return _button; }
		}

		public SimFacebookDialogButtonColor color
		{
			get {return color_;}
			set {
				// The sprite name comes from the lower-case color name; for example, Green gives
				// "btn_common_green_01".
				_sprite.spriteName = "btn_common_" + value.ToString().ToLower() + "_01";
			}
		}

		public void Setup(SimFacebookDialogButtonInfo info)
		{
			this.text = info.text;
			color = info.color;
			button.isEnable = !info.isDisable;
			// Both flags are written on every Setup, so setting up the button again with new info
			// overwrites both.
			button.disableCollider = info.isDisableCollider;
		}

		SimFacebookDialogButtonColor color_;
		
		[SerializeField] private SimUIButton _button;
		
		[SerializeField] private UILabel[] _labels;
		
		[SerializeField] private UISprite _sprite;
	}
}
