/*
 * One row of the medal exchange list, filled from trade data. Cell 3 uses the item layout and cell
 * 2 the gear layout; null or any other cell hides the row. The gear layout shows the gear, burst
 * and ability names, a monster-style icon and one rarity marker. The second overload takes
 * gear-only trade data and builds the same gear layout. Button numbers carry the trade id so a
 * press can be traced to its trade.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIMedalExchangeCell : SimUICell
	{
		[SerializeField]
		private SimUICommonIcon _icon;
		[SerializeField]
		private UILabel _labelTitle;
		[SerializeField]
		private UILabel _labelDetail;
		[SerializeField]
		private GameObject _goItem;
		[SerializeField]
		private GameObject _goGear;
		[SerializeField]
		private GameObject[] _goRaritys;
		[SerializeField]
		private UILabel _labelGearName;
		[SerializeField]
		private UILabel _labelAbilityName;
		[SerializeField]
		private UILabel _labelPrice;
		[SerializeField]
		private SimUIButton _button;

		public SimUIButton button {get{ return _button; } }
		public SimUIButton buttonIcon {get{ return _icon.button; } }

		public void Setup(SimJsonTradeData tradeData)
		{
			if(tradeData == null)
			{
				gameObject.SetActive(false);
				return;
			}

			if(tradeData.cell == 3)
			{
				gameObject.SetActive(true);
				_goItem.SetActive(true);
				_goGear.SetActive(false);
				_labelDetail.text = tradeData.detail;
				// A single gear item shows its name alone; other items append x and the count
				// given by GetItemNum.
				if(SimItemUtil.GetItemType(tradeData.itemId) == SimItemType.Gear && tradeData.num == 1)
				{
					_labelTitle.text = SimItemUtil.GetItemName(tradeData.itemId);
				}
				else
				{
					_labelTitle.text = SimItemUtil.GetItemName(tradeData.itemId) + "x" + SimItemUtil.GetItemNum(tradeData.itemId, tradeData.num);
				}
				_labelPrice.text = "x" + tradeData.medal;
				_icon.Setup(tradeData.itemId, 1);
				// In the item layout the icon button gets number 0 and only the row button carries
				// the trade id; in the gear layout both carry it.
				_icon.button.buttonNo = 0;
				_button.buttonNo = tradeData.tradeId;

				foreach(var go in _goRaritys)
				{
					go.SetActive(false);
				}
			}
			else if(tradeData.cell == 2)
			{
				gameObject.SetActive(true);
				_goItem.SetActive(false);
				_goGear.SetActive(true);

				var gearData = tradeData.gear;
				var gearBaseData = SimBaseDataUtil.GetBaseData(gearData);
				var abilityBaseData = SimBaseDataUtil.GetAbilityBaseData(gearData);

				_labelTitle.text = gearBaseData.name;
				_labelGearName.text = gearBaseData.gearBurstName;
				_labelAbilityName.text = abilityBaseData.name;
				_labelPrice.text = "x" + tradeData.medal;
				_icon.CreateMonsterIcon().Setup(tradeData.gear.id, false, 1, false, false);
				_icon.button.buttonNo = tradeData.tradeId;
				_button.buttonNo = tradeData.tradeId;

				// Rarity is clamped to 1..5 and marker i lights when rarity is i+1: rarity 7
				// lights the fifth marker and rarity 0 the first.
				int rarity = Mathf.Clamp(gearBaseData.rarity, 1, 5);
				for(int i=0; i<_goRaritys.Length; ++i)
				{
					_goRaritys[i].SetActive(rarity == (i + 1));
				}
			}
			else
			{
				gameObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Builds the same gear layout as the cell 2 branch above from gear-only trade data; any
		/// other cell hides the row.
		/// </summary>
		public void Setup(SimJsonTradeDataGear tradeData)
		{
			if(tradeData.cell == 2)
			{
				gameObject.SetActive(true);
				_goItem.SetActive(false);
				_goGear.SetActive(true);

				var gearData = tradeData.gear;
				var gearBaseData = SimBaseDataUtil.GetBaseData(gearData);
				var abilityBaseData = SimBaseDataUtil.GetAbilityBaseData(gearData);

				_labelTitle.text = gearBaseData.name;
				_labelGearName.text = gearBaseData.gearBurstName;
				_labelAbilityName.text = abilityBaseData.name;
				_labelPrice.text = "x" + tradeData.medal;
				_icon.CreateMonsterIcon().Setup(tradeData.gear.id, false, 1, false, false);
				_icon.button.buttonNo = tradeData.tradeId;
				_button.buttonNo = tradeData.tradeId;

				int rarity = Mathf.Clamp(gearBaseData.rarity, 1, 5);
				for(int i=0; i<_goRaritys.Length; ++i)
				{
					_goRaritys[i].SetActive(rarity == (i + 1));
				}
			}
			else
			{
				gameObject.SetActive(false);
				return;
			}
		}
	}
}
