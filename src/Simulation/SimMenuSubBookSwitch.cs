/*
 * Keeps the monster, gear and evolve switch objects apart and reports each one's active state
 * through the bool properties. Awake starts with gear on and monster off, and each ChangeShowInfo
 * call flips between monster and gear while hiding evolve.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimMenuSubBookSwitch : MonoBehaviour
	{
		[SerializeField]
		private GameObject switchMonster_;

		[SerializeField]
		private GameObject switchGear_;

		[SerializeField]
		private GameObject switchEvolve_;

		[SerializeField]
		private GameObject buttonBG_;
		

		public bool SwitchMonster { get { return switchMonster_.activeSelf; } }
		public bool SwitchGear { get { return switchGear_.activeSelf; } }
		public bool SwitchEvolve { get { return switchEvolve_.activeSelf; } }
		public GameObject buttonBG{ get { return buttonBG_; } }

		void Awake()
		{
			switchMonster_.SetActive( false );
			switchGear_.SetActive( true );
		}

		public void ChangeShowInfo( bool isEvolve = false )
		{
			// Only the monster switch decides the branch: if it is active, gear is shown next;
			// otherwise monster is shown.
			if ( switchMonster_.activeSelf )
			{
				switchMonster_.SetActive( false );
				switchGear_.SetActive( true );
				switchEvolve_.SetActive( false );
			}
			else
			{
				switchMonster_.SetActive( true );
				switchGear_.SetActive( false );
				switchEvolve_.SetActive( false );
			}
		}
	}
}
