/*
 * Shows an info panel for one gear's burst skill, filled from the hunter's gear base data and
 * burst data and animated with a clip chosen by gear index. show_ and activeGearType_ record what
 * is currently shown, so a repeat Show for the same gear is skipped and Hide reverses the clip
 * that was actually played. Reset clears that state and hides the root without animation.
 */
using UnityEngine;
using DRAROTEC;


namespace Rpg
{
	using Rpg.Battle;


	public class RpgIfGearBurstInfo : MonoBehaviour
	{

		[SerializeField]
		private GameObject _goRoot;
		[SerializeField]
		private Animation _anime;
		public Animation anime { get { return _anime; } }


		[SerializeField]
		private UILabel _labelTitle;
		[SerializeField]
		private UILabel _labelGearName;
		[SerializeField]
		private UILabel _labelDetail;


		private bool show_;
		private GearType activeGearType_;


		public void Show(BattleMaster battleMaster, Hunter hunter, GearType gearType)
		{

			// A different gear type while showing replays the panel with the new data, without
			// reversing the old clip first.
			if (this.show_ && gearType == this.activeGearType_) return;


			var gearBaseData  = this.getGearBaseData_(hunter, gearType);
			var burstBaseData = hunter.Status.Profile.GetGearBurstBaseData(gearType);

			// A gear without base data, or with a zero id in either record, is treated as having
			// no burst to show and hides the panel instead.
			if (gearBaseData == null || gearBaseData.id == 0 || burstBaseData == null || burstBaseData.id == 0)
			{
				this.Hide();
				return;
			}


			this.visible = true;
			this.gearName = gearBaseData.gearBurstName;
			this.detail = burstBaseData.detail;

			// The clip name uses the gear index plus one as two digits, e.g. a gear type of value
			// 0 gives skill_info_01.
			this.anime.PlayForward("skill_info_" + ((int)gearType + 1).ToString("D2"));

			this.show_ = true;
			this.activeGearType_ = gearType;

		}

		public void Hide()
		{

			if (!this.show_) return;

			// The reverse clip is played but the root stays active; only Reset deactivates it.
			this.anime.PlayReverse("skill_info_" + ((int)this.activeGearType_ + 1).ToString("D2"));

			this.show_ = false;
		}

		public void Reset()
		{
			this.show_ = false;
			this.visible = false;
		}

		private Simulation.SimJsonGearBaseData getGearBaseData_(Hunter hunter, GearType gearType)
		{

			switch (gearType)
			{
				case GearType.Weapon:	return hunter.Status.Profile.weaponBaseData;
				case GearType.Helmet:	return hunter.Status.Profile.helmetBaseData;
				case GearType.Armor:	return hunter.Status.Profile.armorBaseData;
				case GearType.Gauntlet:	return hunter.Status.Profile.gauntletBaseData;
				// Gear types not listed here have no base data, which makes Show hide the panel.
				default:				return null;
			}

		}


		public bool visible
		{
			set { this._goRoot.SetActive(value); }
		}
		public string title
		{
			set { this._labelTitle.text = value; }
		}
		public string gearName
		{
			set { this._labelGearName.text = value; }
		}
		public string detail
		{
			set { this._labelDetail.text = value; }
		}


	}



}
