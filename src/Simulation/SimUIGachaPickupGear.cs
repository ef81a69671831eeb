/*
 * Shows the single featured gear card of a gacha feature. It hides itself unless the feature's
 * cell is 2. Otherwise it shows the gear's main stat and the names and details of its gear burst
 * and ability, looked up from base data.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGachaPickupGear : MonoBehaviour
	{
		[SerializeField]
		private UILabel _labelAttack;
		[SerializeField]
		private UILabel _labelAttackTitle;
		[SerializeField]
		private UILabel _labelGearBurstTitle;
		[SerializeField]
		private UILabel _labelGearBurstDetail;
		[SerializeField]
		private UILabel _labelAbilityTitle;
		[SerializeField]
		private UILabel _labelAbilityDetail;

		public void Setup(SimJsonGachaFeatureData featureData)
		{
			if(featureData == null || featureData.cell != 2)
			{
				gameObject.SetActive(false);
				return;
			}

			gameObject.SetActive(true);

			var gear = featureData.gear;
			var baseGear = SimBaseDataUtil.GetBaseData(gear);
			var baseAbility = SimBaseDataUtil.GetAbilityBaseData(gear);

			// Weapons show power under the attack title; any other gear shows hp under the hp
			// title, in the same two labels.
			if(SimHunterUtil.IsWeapon(gear.id))
			{
				_labelAttack.text = gear.power.ToString();
				_labelAttackTitle.text = DRAROTEC.SysTextData.GetText("profile_atk");
			}
			else
			{
				_labelAttack.text = gear.hp.ToString();
				_labelAttackTitle.text = DRAROTEC.SysTextData.GetText("profile_hp");
			}

			_labelGearBurstTitle.text = baseGear.gearBurstName;
			_labelGearBurstDetail.text = SimBaseDataUtil.GetGearBurstBaseData(baseGear).detail;

			_labelAbilityTitle.text = baseAbility.name;
			_labelAbilityDetail.text = baseAbility.detail;
		}
	}
}
