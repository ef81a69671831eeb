/*
 * Panel of labels and buttons for a strengthening material screen, filled from
 * SimParamManager.strengthParameter. Setup writes the needed gold and gained exp and sets all four
 * level labels to 0. SetupColor switches each highlighted label between its TweenColor animation
 * and a fixed colour.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIEquipStrengthMaterial : MonoBehaviour
	{
		//required gold
		[SerializeField] UILabel _needGoldLabel;
		public UILabel needGoldLabel
		{
			get{ return _needGoldLabel; } 
			set{ _needGoldLabel = value; }
		}

		//acquired exp
		[SerializeField] UILabel _gainedExpLabel;
		public UILabel gainedExpLabel
		{
			get{ return _gainedExpLabel; } 
			set{ _gainedExpLabel = value; }
		}

		//BeforeLevel
		[SerializeField] UILabel _beforeLevel;
		public UILabel beforeLevel
		{
			get{ return _beforeLevel; } 
			set{ _beforeLevel = value; }
		}

		//AfterLevel
		[SerializeField] UILabel _afterLevel;
		public UILabel afterLevel
		{
			get{ return _afterLevel; } 
			set{ _afterLevel = value; }
		}

		// BeforeMaxLevel
		[SerializeField] UILabel _beforeMaxLevel;
		public UILabel beforeMaxLevel
		{
			get{ return _beforeMaxLevel; } 
			set{ _beforeMaxLevel = value; }
		}

		//AfterMaxLevel
		[SerializeField] UILabel _afterMaxLevel;
		public UILabel afterMaxLevel
		{
			get{ return _afterMaxLevel; } 
			set{ _afterMaxLevel = value; }
		}

		//OK button
		[SerializeField] SimUIButton _okButton;
		public SimUIButton OkButton
		{
			get{ return _okButton; } 
			set{ _okButton = value; }
		}

		//Reset button
		[SerializeField] SimUIButton _resetButton;
		public SimUIButton ResetButton
		{
			get{ return _resetButton; } 
			set{ _resetButton = value; }
		}

		/// <summary>
		/// The four level labels are written as 0 here, independent of strengthParameter.
		/// </summary>
		public void Setup()
		{
			_needGoldLabel.text = SimParamManager.strengthParameter.needGold.ToString();
			_gainedExpLabel.text = SimParamManager.strengthParameter.getExp.ToString();
			_beforeLevel.text = 0.ToString();
			_afterLevel.text = 0.ToString();
			_beforeMaxLevel.text = 0.ToString();
			_afterMaxLevel.text = 0.ToString();
		}

		public void SetupColor(bool isLevelUp, bool isLimit)
		{
			// The exp label animates only when some exp is gained; otherwise the tween is disabled
			// and the colour reset to white so the label does not keep a mid-tween colour.
			if (SimParamManager.strengthParameter.getExp > 0)
			{
				_gainedExpLabel.GetComponent<TweenColor>().enabled = true;
			}
			else 
			{
				_gainedExpLabel.GetComponent<TweenColor>().enabled = false;
				_gainedExpLabel.color = Color.white;
			}
			
			if (isLevelUp)
			{
				_afterLevel.GetComponent<TweenColor>().enabled = true;
			}
			else 
			{
				_afterLevel.GetComponent<TweenColor>().enabled = false;
				_afterLevel.color = Color.white;
			}

			if (isLimit)
			{
				_afterMaxLevel.GetComponent<TweenColor>().enabled = true;
			}
			else 
			{
				_afterMaxLevel.GetComponent<TweenColor>().enabled = false;
				// The resting colour for the max-level label is yellow (255, 254, 0) rather than
				// white.
				_afterMaxLevel.color = new Color32( 255, 254, 0, 255 );
			}
		}
	}
}
