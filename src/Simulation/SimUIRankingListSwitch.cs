/*
 * Exposes a serialized button and label to other code; its Setup method does nothing.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingListSwitch : MonoBehaviour
	{
		[SerializeField] private SimUIButton _button;
		[SerializeField] private UILabel _label;

		public SimUIButton button { get { return _button; } }
		public UILabel label { get { return _label; } }

		public void Setup()
		{
		}
	}
}
