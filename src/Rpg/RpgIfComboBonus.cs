/*
 * Displays a combo bonus value stored in tenths as a decimal label and exposes the panel's
 * animation and root visibility.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	using Rpg.Battle.Data;

	public class RpgIfComboBonus : MonoBehaviour
	{
		[SerializeField]
		private GameObject _goRoot;
		[SerializeField]
		private UILabel _dispComboBonus;
		[SerializeField]
		private Animation _anime;
		public Animation anime { get { return this._anime; } }

		public int bonus
		{
			set
			{
				// For example 15 gives 1 and 5 and shows "1.5", while 20 has no fraction and shows
				// "2".
				int intval = value / 10;
				int decimalval = value - (intval * 10);

				this._dispComboBonus.text = decimalval > 0
				? string.Format("{0}.{1}", intval, decimalval)
				: intval.ToString();
			}
		}

		public bool visible
		{
			set { this._goRoot.SetActive(value); }
		}
	}
}
