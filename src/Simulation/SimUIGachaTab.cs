/*
 * Exposes the gacha tab icons assigned in the inspector, in their serialized order.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGachaTab : MonoBehaviour
	{
		[SerializeField]
		private SimUIGachaTabIcon[] _icons;

		public SimUIGachaTabIcon[] icons
		{
			get
			{
				return _icons;
			}
		}
	}
}
