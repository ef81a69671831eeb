/*
 * A list cell that shows either a gacha feature or a medal trade entry by handing data to its
 * child parts. Each setup gives its data to the parts that apply and null to the rest; the pickup
 * parts hide on null. Cell 1 is treated as a four-piece gear set and any other cell as a single
 * gear. commonParts is set up to match, along with the row index.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGachaSoubiList : SimUICell
	{
		[SerializeField]
		private SimUIGachaPickupListSet _pickupListSet;
		[SerializeField]
		private SimUIGachaPickupGear _pickupGear;

		[SerializeField]
		private SimUIMedalExchangeListSet _medalExchangeListSet;

		[SerializeField]
		private SimUIGachaCommonParts _commonParts;

		[SerializeField]
		private float _heightMedalExchangeListSet;

		public SimUIGachaPickupListSet pickupListSet{ get { return _pickupListSet; } }
		public SimUIGachaPickupGear pickupGear{ get{ return _pickupGear; } }
		public SimUIMedalExchangeListSet medalExchangeListSet{ get { return _medalExchangeListSet; } }
		public SimUIGachaCommonParts commonParts { get { return _commonParts; } }

		public void SetupGachaFeature(SimJsonGachaFeatureData featureData, int index)
		{
			_pickupListSet.Setup(featureData);
			_pickupGear.Setup(featureData);
			_medalExchangeListSet.Setup(null);

			// Gear-set ids go to commonParts in weapon, head, armor, gauntlet order.
			if(featureData.cell == 1)
			{
				_commonParts.SetupGearSet(featureData.weapon.id,
				                          featureData.head.id,
				                          featureData.armor.id,
				                          featureData.gauntlet.id,
				                          featureData.title,
				                          featureData.monsterId,
				                          index);
			}
			else
			{
				_commonParts.SetupGear(featureData.gear, featureData.title, index);
			}
		}

		public void SetupTradeData(SimJsonTradeData tradeData, int index, string limitText)
		{
			_pickupListSet.Setup(null);
			_pickupGear.Setup(null);
			_medalExchangeListSet.Setup(tradeData);

			// Trade rows take the serialized height; feature setup leaves the height as it was.
			height = _heightMedalExchangeListSet;

			// The same set-or-single split as for features, with the medal parts also given the
			// limit text.
			if(tradeData.cell == 1)
			{
				_commonParts.SetupGearSet(tradeData.weapon.gear.id,
				                          tradeData.helmet.gear.id,
				                          tradeData.armor.gear.id,
				                          tradeData.gauntlet.gear.id,
				                          tradeData.text,
				                          tradeData.monsterId, index);
				_commonParts.SetupMedalGearSet(tradeData.monsterId, limitText);
			}
			else
			{
				_commonParts.SetupGear(tradeData.gear, tradeData.text, index);
				commonParts.SetupMedalGear(tradeData.gear, limitText);
			}
		}
	}
}
