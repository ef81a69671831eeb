/*
 * SimDialogButtonInfo describes one dialog button: its text, color and whether it is disabled. Its
 * static presets build fresh instances with localized text, red for negative choices and green
 * otherwise. SimUIDialogButton applies such a description to a button prefab instance in Setup. It
 * writes the text to every label, derives the sprite name from the color and sets the enabled
 * state.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimDialogButtonInfo
	{
		// ボタン文字
		public string text;

		// 色
		public SimDialogButtonColor color = SimDialogButtonColor.Green;

		// 無効にするか？
		public bool isDisable = false;
		
		/// <summary>
		/// Each get builds a new instance and looks up the text again, so a caller can change the
		/// returned object without affecting other dialogs.
		/// </summary>
		public static SimDialogButtonInfo Yes
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_yes"), color = SimDialogButtonColor.Green };}
		}

		public static SimDialogButtonInfo No
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_no"), color = SimDialogButtonColor.Red };}
		}

		public static SimDialogButtonInfo NoEnable
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_no"), color = SimDialogButtonColor.Red, isDisable = true };}
		}

		public static SimDialogButtonInfo Confirm
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_confirm"), color = SimDialogButtonColor.Green };}
		}
		
		public static SimDialogButtonInfo Close
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_close"), color = SimDialogButtonColor.Green };}
		}

		public static SimDialogButtonInfo Cancel
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_cancel"), color = SimDialogButtonColor.Red };}
		}

		public static SimDialogButtonInfo Skip
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_skip"), color = SimDialogButtonColor.Red };}
		}

		public static SimDialogButtonInfo Start
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_start"), color = SimDialogButtonColor.Green };}
		}

		public static SimDialogButtonInfo Done
		{
			get {return new SimDialogButtonInfo() { text = SysTextData.GetText("common_done"), color = SimDialogButtonColor.Green };}
		}
	}

	public class SimUIDialogButton : MonoBehaviour 
	{
		public string text 
		{ 
			set 
			{ 
				// The same text goes to every label in _labels.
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

		public SimDialogButtonColor color
		{
			get {return color_;}
			set {
				// The sprite name comes from the lower-case color name; for example, Green gives
				// "btn_common_green_01".
				_sprite.spriteName = "btn_common_" + value.ToString().ToLower() + "_01";
			}
		}

		public void Setup(SimDialogButtonInfo info)
		{
			this.text = info.text;
			color = info.color;
			// isDisable is inverted, so the default false leaves the button enabled.
			button.isEnable = !info.isDisable;
		}

		SimDialogButtonColor color_;
		
		[SerializeField] private SimUIButton _button;
		
		[SerializeField] private UILabel[] _labels;
		
		[SerializeField] private UISprite _sprite;
	}
}
