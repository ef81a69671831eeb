/*
 * Shows one gear piece's name and its awake ability name and detail, plus a reusable gear icon
 * that displays only the level label.
 */
namespace Simulation
{

	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// 詳細画面内の防具表示のProtater(Commonの方は装備外せないからちょっとコード違う).
	/// </summary>
	public class SimUIGearAbilityPlate : MonoBehaviour
	{
		[SerializeField]
		private UILabel _labelGear;
		[SerializeField]
		private UILabel _labelName;
		[SerializeField]
		private UILabel _labelDetail;
		[SerializeField]
		private GameObject _prefabGearIcon;
		[SerializeField]
		private Transform _rootEquipIcon;

		private SimUIGearIcon gearIcon_;

		public SimUIGearIcon gearIcon
		{
			get
			{
				return gearIcon_;
			}
		}

		public void Setup(SimJsonGearData gearData)
		{
			// A null gear leaves the plate as the previous call set it.
			if (gearData == null)
			{
				return;
			}

			_labelGear.text = SimBaseDataUtil.GetBaseData(gearData).name;
            // The ability is picked by awakeCount, which must be a valid index into awake; gear
            // without awake entries shows empty ability texts.
            if (0 < SimBaseDataUtil.GetBaseData(gearData).awake.Length)
            {
                _labelName.text = SimBaseDataUtil.GetBaseData(gearData).awake[gearData.awakeCount].abilityName;
                _labelDetail.text = SimBaseDataUtil.GetBaseData(gearData).awake[gearData.awakeCount].abilityDetail;
            }
            else
            {
                _labelName.text = string.Empty;
                _labelDetail.text = string.Empty;
            }

			// ギアアイコンの作成
			if(gearIcon_ == null)
			{
				// The icon is instantiated under the root only on the first call and reused after
				// that.
				gearIcon_ = _prefabGearIcon.InstantiateAsChild(_rootEquipIcon).GetComponent<SimUIGearIcon>();
			}
			gearIcon_.Setup(gearData, false);
			gearIcon_.showLabel = SimUIGearIcon.IconLabel.Level;
		}
	}
}
