/*
 * Scroll cell for one guild chat entry, showing the sender, the message and the time. SetCell
 * fills it from the strings it is given. WrapSetup runs the base setup, then fills the cell from
 * the guild manager's chat list at listIndex and turns the entry's Unix post time into display
 * text, so listIndex must be within that list.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildLogCellText : SimUICell 
	{
		[SerializeField] private UILabel mNameLabel;
		[SerializeField] private UILabel mTextLabel;
		[SerializeField] private UILabel mTimeLabel;

		public UILabel nameLabelText { get { return mNameLabel; } }
		public UILabel textLabelText { get { return mTextLabel; } }
		public UILabel timeLabelText { get { return mTimeLabel; } }

		void Start()
		{
		}

		public void SetCell(string name, string text, string time)
		{
			mNameLabel.text = name;
			mTextLabel.text = text;
			mTimeLabel.text = time;
		}

		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup (cellNo, listIndex);
			mNameLabel.text = SimParamManager.guildManager.guildChatList[listIndex].userName;
			mTextLabel.text = SimParamManager.guildManager.guildChatList[listIndex].message;
			mTimeLabel.text = SysUIUtil.UnixTime2Day(SimParamManager.guildManager.guildChatList[listIndex].putTime);
		}
	}
}
