/*
 * Draws a degree's name label, title sprite and plate sprite from its data, or hides all three.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIHunterDegree : MonoBehaviour
	{
		[SerializeField]
		private UISprite		_spriteTitle;
		[SerializeField]
		private UISprite		_spritePlate;
		[SerializeField]
		private UILabel			_labelName;

		public void Setup(SimJsonDegreeData jsonData)
		{
			// Re-enabled first because Hide turns these same three components off.
			_labelName.enabled   = true;
			_spriteTitle.enabled = true;
			_spritePlate.enabled = true;

			_labelName.text       = jsonData.name;
			_spriteTitle.spriteName = SimDegreeUtil.GetSpriteTitle(jsonData);
			_spritePlate.spriteName = SimDegreeUtil.GetSpritePlate(jsonData);
		}

		public void Hide()
		{
			_labelName.enabled   = false;
			_spriteTitle.enabled = false;
			_spritePlate.enabled = false;
		}
	}
}
