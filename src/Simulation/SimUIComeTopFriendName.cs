/*
 * Exposes the serialized label that shows a friend's name beside the rank list.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIComeTopFriendName : MonoBehaviour
	{
		[SerializeField]
		private UILabel _rankNameLabel = null;
		
		public UILabel rankNameLabel
		{
			get
			{
				return _rankNameLabel;
			}
			set
			{
				_rankNameLabel = value;
			}
		}
	}
}
