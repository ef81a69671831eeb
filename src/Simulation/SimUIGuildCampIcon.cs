/*
 * Exposes an icon's notice object so other code can show or hide it.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildCampIcon : MonoBehaviour
	{
		[SerializeField]
		private GameObject mNoticeObj;
		
		public GameObject noticeObj { get { return mNoticeObj; } }
	}
}
