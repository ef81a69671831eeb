/*
 * Exposes a serialized transform used to position a talk balloon.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionWeaponTutorial : MonoBehaviour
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
