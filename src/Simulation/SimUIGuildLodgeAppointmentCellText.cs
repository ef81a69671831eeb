/*
 * Scroll cell for the appointment list that shows a name and an info text. Setting iconType shows
 * the icon sprite for every type except None, and Start applies the stored type once so the sprite
 * matches it.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildLodgeAppointmentCellText : SimUICell 
	{
		private SimGuildLodgeAppointmentIconType mIconType;
		
		[SerializeField] private UILabel mName;
		[SerializeField] private UISprite mIcon;
		[SerializeField] private UILabel mInfo;
		[SerializeField] private SimUIButton mButton;
		public SimUIButton button { get { return mButton; } }
		
		public UILabel nameLabelText { get { return mName; } }
		public UILabel infoLabelText { get { return mInfo; } }
		public SimGuildLodgeAppointmentIconType iconType
		{
			get { return mIconType; }
			set
			{
				mIconType = value;
				mIcon.enabled = true;

				if (mIconType == SimGuildLodgeAppointmentIconType.None)
				{
					mIcon.enabled = false;
				}
			}
		}

		void Start()
		{
			iconType = mIconType;
		}

		/// <summary>
		/// SetCell always sets None, so the icon is hidden after each fill.
		/// </summary>
		public void SetCell(string name, string info)
		{
			mName.text = name;
			mInfo.text = info;

			SimGuildLodgeAppointmentIconType iconType = SimGuildLodgeAppointmentIconType.None;
			this.iconType = iconType;
		}
	}
}
