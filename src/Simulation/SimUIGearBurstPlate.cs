/*
 * Shows one gear piece's name, gear burst name and burst detail, with a lazily created gear icon
 * limited to the level label.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// 詳細画面内の防具表示のProtater(Commonの方は装備外せないからちょっとコード違う).
	/// </summary>
	public class SimUIGearBurstPlate : MonoBehaviour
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
			// A null gear returns early and leaves the previous texts and icon in place.
			if (gearData == null)
			{
				return;
			}

			_labelGear.text = SimBaseDataUtil.GetBaseData(gearData).name;
			_labelName.text = SimBaseDataUtil.GetBaseData(gearData).gearBurstName;
			// The detail comes from a separate gear burst lookup, while the name comes from the
			// gear's own base data.
			_labelDetail.text = SimBaseDataUtil.GetGearBurstBaseData(gearData).detail;

			// ギアアイコンの作成
			if(gearIcon_ == null)
			{
				gearIcon_ = _prefabGearIcon.InstantiateAsChild(_rootEquipIcon).GetComponent<SimUIGearIcon>();
			}
			gearIcon_.Setup(gearData, false);
			gearIcon_.showLabel = SimUIGearIcon.IconLabel.Level;
		}
	}
}
