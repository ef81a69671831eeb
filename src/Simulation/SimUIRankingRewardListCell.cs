/*
 * Base class for the ranking reward cells. It exposes a serialized button and an empty UpdateDisp
 * that subclasses override, and it defines RewardItem, which carries an item's ID, name, unit,
 * amount and parameter.
 */
using DRAROTEC;
using System;
using UnityEngine;

namespace Simulation
{
	public class SimUIRankingRewardListCell : SimUICell
	{
		public struct RewardItem
		{
			/// <summary>
			/// Looks up the name and unit from the item ID through SimItemUtil; the other
			/// constructor takes both as given.
			/// </summary>
			public RewardItem( SimJsonRewardData rData )
			{
				_itemID = rData.itemId;
				_name = SimItemUtil.GetItemName( rData.itemId );
				_unit = SimItemUtil.GetItemUnit( rData.itemId );
				_num = rData.num;
				_param = rData.itemParameter;
			}

			public RewardItem( int itemId, string name, int num, string unit, int param )
			{
				_itemID = itemId;
				_name = name;
				_unit = unit;
				_num = num;
				_param = param;
			}

			public int _itemID;
			public string _name;
			public string _unit;
			public int _num;
			public int _param;
		}

		private Action<int> _onLastCell;
		[SerializeField] private SimUIButton _buttonUI;
		public SimUIButton buttonUI { get { return _buttonUI; } }
		public virtual void UpdateDisp() {}
	}
}
