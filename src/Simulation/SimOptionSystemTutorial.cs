/*
 * Exposes a serialized transform that marks where a talk balloon is placed.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionSystemTutorial : MonoBehaviour
	{
		[SerializeField]
		private Transform _transTalk;

		public Transform transTalk
		{
			get
			{
				return this._transTalk;
			}
		}
	}
}
