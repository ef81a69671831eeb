/*
 * Holds a title string and mirrors every assignment to the title label; Setup simply assigns it.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingListTitle : MonoBehaviour
	{
		private string _label;

		[SerializeField] private UILabel _labelTitle;

		public string label { get { return _label; } set { _label = value; _labelTitle.text = value.ToString(); } }

		public void Setup( string title )
		{
			label = title;
		}
	}
}
