/*
 * Exposes the guild lodge panel's name, level and member-count labels, its sort popup and its
 * level-up button through read-only properties; the fields are set in the inspector, and there is
 * no logic.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimUIGuildLodge : MonoBehaviour
    {
        [SerializeField] private UILabel mGuildName;
        public UILabel guildName
        {
            get { return mGuildName;}
        }
        
        [SerializeField] private UILabel mGuildLv;
        public UILabel guildLv
        {
            get { return mGuildLv; }
        }
        
        [SerializeField] private UILabel mGuildMemberNum;
        public UILabel guildMemberNum
        {
            get { return mGuildMemberNum;}
        }
        
        [SerializeField] private UIPopupList mGuildSort;
        public UIPopupList guildSort
        {
            get { return mGuildSort; }
        }
		
        /// <summary>
        /// The level-up button is exposed under the plain name button.
        /// </summary>
        [SerializeField] private SimUIButton mLvupBtn;
        public SimUIButton button
        {
            get { return mLvupBtn; }
        }
    }
}
