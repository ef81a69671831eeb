/*
 * Shows a medal count: setting num writes its decimal text to the single label.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIMedalNum : MonoBehaviour
	{
		[SerializeField]
		private UILabel _labelNum;

		public int num
		{
			set
			{
				_labelNum.text = value.ToString();
			}
		}
	}
}
