/*
 * Exposes the medal exchange tab buttons set in the inspector, in their serialized order.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIMedalExchangeTab : MonoBehaviour
	{
		[SerializeField]
		private SimUIButton[] _buttons;

		public SimUIButton[] buttons
		{
			get
			{
				return _buttons;
			}
		}
	}
}
