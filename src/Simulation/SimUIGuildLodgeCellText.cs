/*
 * Scroll cell for one guild member in the lodge ranking. SetCell writes the name directly and
 * fills the level, points and role through localized templates. It also keeps the member's user id
 * and picks a rank icon type from the ranking. Start applies the stored icon type once when the
 * object starts.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildLodgeCellText : SimUICell 
	{
		private SimGuildLodgeRankIconType mIconType = SimGuildLodgeRankIconType.None;
		
		[SerializeField] private UILabel mName;
		[SerializeField] private UISprite mIcon;
		[SerializeField] private UILabel mLv;
		[SerializeField] private UILabel mRankNo;
		[SerializeField] private UILabel mDonationPt;
		[SerializeField] private UILabel mEventPt;
		[SerializeField] private UILabel mClass;

		[SerializeField] private SimUIButton mButton;
		/// <summary>
		/// Set only by SetCell and read through userId.
		/// </summary>
		private int mUserId;

		public SimUIButton button { get { return mButton; } }

		public UILabel nameLabelText { get { return mName; } }
		public UILabel lvLabelText { get { return mLv; } }
		public UILabel rankNoLabelText { get { return mRankNo; } }
		public UILabel donationPtLabelText { get { return mDonationPt; } }
		public UILabel eventPtLabelText { get { return mEventPt; } }
		public UILabel classLabelText { get { return mClass; } }
		public int userId { get { return mUserId; } }		
		public SimGuildLodgeRankIconType iconType
		{
			get { return mIconType; }
			set
			{
				mIconType = value;
				mIcon.enabled = true;
			}
		}

		void Start()
		{
			iconType = mIconType;
		}

		public void SetCell(string name, string lv, string dPt, string ePt, 
		                    int classType, int ranking, int userId)
		{
			mName.text = name;
			mLv.text = SysTextData.GetText("guild_office_guild_detail_member_level", new string[] {lv.ToString()});
			// ranking counts from 0 (the row's place in the list) and is printed from 1 with a
			// trailing dot, so a ranking of 0 reads "1.".
			mRankNo.text = (ranking + 1).ToString() + ".";
			mDonationPt.text = SysTextData.GetText("guild_office_guild_detail_member_donation_point", new string[] {dPt.ToString()});
			mEventPt.text = SysTextData.GetText("guild_office_guild_detail_member_event_point", new string[] {ePt.ToString()});
			// The role text is looked up first by appending classType to the key (classType 1
			// gives guild_role_type_1), then placed into the position template.
			mClass.text = SysTextData.GetText("guild_office_guild_detail_member_position", new string[] {SysTextData.GetText("guild_role_type_" + classType)});
			mUserId = userId;

			// Rankings 0, 1 and 2 map to Rank_1, Rank_2 and Rank_3; any other value, negatives
			// included, keeps Rank_Etc.
			SimGuildLodgeRankIconType iconType = SimGuildLodgeRankIconType.Rank_Etc;

			if (ranking == 0)
			{
				iconType = SimGuildLodgeRankIconType.Rank_1;
			}
			else if (ranking == 1)
			{
				iconType = SimGuildLodgeRankIconType.Rank_2;
			}
			else if (ranking == 2)
			{
				iconType = SimGuildLodgeRankIconType.Rank_3;
			}

			this.iconType = iconType;
		}
	}
}
