/*
 * Holds the guild office tab bar. Setup puts every tab icon into one base state, marks the chosen
 * index as selected, and for a guild member on the create/my-guild tab rewrites the first tab's
 * labels with the my-guild text. IsBadgeObject stores a flag and shows or hides the badge object
 * to match it.
 */
namespace Simulation
{
    using UnityEngine;
    using DRAROTEC;
using System;

    public class SimGuildOfficeTab : MonoBehaviour
    {
        public SimGuildOfficeTabIcon[] TabButton
        {
            set
            {
                mTabButton = value;
            }
            get
            {
                return (mTabButton);
            }
        }
        public bool IsBadgeObject
        {
            set
            {
                mIsDispBadge = value;
                mBadgeObject.SetActive(mIsDispBadge);
            }
            get
            {
                return (mIsDispBadge);
            }
        }

        public enum SimGuildOfficeTabType
        {
            GUILD_CREATE_MYGUILD,
            GUILD_SEARCH,
            FRIEND_SEARCH,
            SIZE_OF,
        }

        /// <summary>
        /// The three label variants of one tab; SetupTitle writes the same text into all three.
        /// </summary>
        [System.Serializable]
        public class TabLabel
        {
            public UILabel mNormal;
            public UILabel mCursor;
            public UILabel mNone;
        }

        public void Setup(int type, bool isActive)
        {
            for (int i = 0; i < this.mTabButton.Length; i++)
            {
                // ギルド作成/マイギルドは、所属構造を見て、ギルドとマイギルドを切りかえる
                this.mTabButton[i].Setup(isActive ? SimGuildOfficeTabIcon.SimOfficeTabType.Active : SimGuildOfficeTabIcon.SimOfficeTabType.Dark);
            }
            // Runs after the loop so that the selected tab overrides the base state; type must be
            // a valid index into mTabButton.
            this.mTabButton[type].Setup(SimGuildOfficeTabIcon.SimOfficeTabType.Select);

            if (type == (int)SimGuildOfficeTabType.GUILD_CREATE_MYGUILD)
            {
                if (SimParamManager.guildManager.isGuild)
                {
                    this.SetupTitle(
                        DRAROTEC.SysTextData.GetText("guild_office_tab_my_guild")
                        );
                }
            }
        }

        private void SetupTitle(params string[] name)
        {
            int i = 0;
            // Names go to consecutive entries starting at index 0, and writing stops at the first
            // null entry. For example, a single name updates only mTabTitles[0].
            foreach(string n in name)
            {
                if(this.mTabTitles[i] == null)
                {
                    break;
                }
                this.mTabTitles[i].mNormal.text = n;
                this.mTabTitles[i].mCursor.text = n;
                this.mTabTitles[i].mNone.text = n;
                i++;
            }
        }

		[SerializeField]
		private SimGuildOfficeTabIcon[] mTabButton;

        [SerializeField]
		private TabLabel[] mTabTitles;
		[SerializeField]
        private GameObject mBadgeObject;
        private bool mIsDispBadge;
    }
}
