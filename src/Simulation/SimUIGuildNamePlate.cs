/*
 * Shows the guild's name on the name plate label; Setup simply sets the title.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildNamePlate : MonoBehaviour
	{
		[SerializeField]
		private UILabel mLabelTitle;

		public string title { get { return mLabelTitle.text; } 
            set 
            {
                mLabelTitle.text = value;
            }
        }

        public void Setup( string guildName )
        {
			this.title = guildName;
        }
	}
}
