/*
 * Exposes the hunter profile panel's zoom, noneAll and recommend buttons, its sub-menu switch,
 * leader ability line, head ability and complete bonus views to other code, and switches the panel
 * between its two zoom states. AbilityAnimation plays the detail panel in or out by clip name.
 * Setup sets the zoom button's number, which zoom sprite is shown and whether the recommend button
 * appears.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// ハンター詳細ページ/ハンター情報
	/// </summary>
	public class SimUIDetailHunterProfile : MonoBehaviour
	{
		[SerializeField]
		private Animation _zoomAnimation;
		[SerializeField]
		private SimUIButton _zoomButton;
		[SerializeField]
		private UISprite _zoomIn;
		[SerializeField]
		private UISprite _zoomOut;

		[SerializeField]
		private SimUIButton _noneAllButton;

		[SerializeField]
		private SimUIButton _recommendButton;

		[SerializeField]
		private SimUIMenuSubSwitch _menuSubSwitch;

		[SerializeField]
		private SimUILeaderAbilityLine _abilityLine;

		[SerializeField]
		private Animation _abilityAnimation;

		[SerializeField]
		private SimUIHeadAbility _headAbility;

		[SerializeField]
		private SimUIEquipCompleteBonus _complete_bonus;

		// Get
		public Animation zoomAnimation
		{
			get
			{
				return _zoomAnimation;
			}
		}

		public Animation animationAbility
		{
			get
			{
				return _abilityAnimation;
			}
		}

		public UISprite zoomIn
		{
			get
			{
				return _zoomIn;
			}
		}

		public UISprite zoomOut
		{
			get
			{
				return _zoomOut;
			}
		}

		public SimUIButton zoomButton
		{
			get
			{
				return _zoomButton;
			}
		}

		public SimUIButton noneAllButton
		{
			get
			{
				return _noneAllButton;
			}
		}

		public SimUIMenuSubSwitch menuSubSwitch
		{
			get
			{
				return _menuSubSwitch;
			}
		}

		public SimUIButton recommendButton
		{
			get
			{
				return _recommendButton;
			}
		}

		public SimUILeaderAbilityLine abilityLine
		{
			get
			{
				return _abilityLine;
			}
		}

		public SimUIHeadAbility headAbility
		{
			get
			{
				return _headAbility;
			}
		}

		public SimUIEquipCompleteBonus completeBonus
		{
			get
			{
				return _complete_bonus;
			}
		}

		public void AbilityAnimation(bool isIn)
		{
			// Both directions play a clip forward; the in and out motions are separate clips,
			// chosen by name.
			if (isIn)
			{
				_abilityAnimation.PlayForward("profile_detail_in");
			}
			else
			{
				_abilityAnimation.PlayForward("profile_detail_out");
			}
		}

		/// <summary>
		/// Setup.
		/// </summary>
		/// <param name="isZoom">默認在zoom up的状态.</param>
		public void Setup(bool isZoom = true)
		{
			// buttonNo is 0 in the zoom state and 1 otherwise. Exactly one of the zoomIn and
			// zoomOut sprites is active, and the recommend button is shown only in the zoom state,
			// which is also what a call with no argument applies.
			if (isZoom)
			{
				_zoomButton.buttonNo = 0;
				_zoomIn.gameObject.SetActive(true);
				_zoomOut.gameObject.SetActive(false);
				_recommendButton.gameObject.SetActive(true);
			}
			else
			{
				_zoomButton.buttonNo = 1;
				_zoomIn.gameObject.SetActive(false);
				_zoomOut.gameObject.SetActive(true);
				_recommendButton.gameObject.SetActive(false);
			}
		}
	}
}
