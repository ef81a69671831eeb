/*
 * Holds serialized references to the strengthening start and change buttons and exposes them
 * through read-write properties, with no behaviour of its own.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIEquipStrengthBtn : MonoBehaviour
	{	
		[SerializeField] SimUIButton _strStartButton;
		public SimUIButton strStartButton
		{
			get {
				return _strStartButton;
			}
			set {
				_strStartButton = value;
			}
		}

		[SerializeField] SimUIButton _strChangeButton;
		public SimUIButton strChangeButton
		{
			get {
				return _strChangeButton;
			}
			set {
				_strChangeButton = value;
			}
		}
				
	}
}
