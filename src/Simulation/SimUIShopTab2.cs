/*
 * Sets up shop tab buttons and their labels. Setup gives every tab Active or Dark and marks tab 0
 * or 1 as Select. Setup2 restyles a single tab, SetupTitle writes a name into each tab's labels,
 * and isGoBadge shows or hides the badge object.
 */
using System;
using UnityEngine;

namespace Simulation
{
	public class SimUIShopTab2 : MonoBehaviour
	{
		public SimUIEquipTabIcon[] tabButton
		{
			get { return _tabButton; }
			set	{ _tabButton = value; }
		}
		public bool		isGoBadge
		{
			get { return isBadge; }
			set
			{
				isBadge = value;
				_goBadge.SetActive(isBadge);
			}
		}
		
		[SerializeField] private	SimUIEquipTabIcon[]		_tabButton;
		[SerializeField] private	SimUIShopTab2.TabLabel[]_tabTitle;
		[SerializeField] private	GameObject				_goBadge;

		private bool			isBadge;

		[Serializable]
		public class TabLabel
		{
			public UILabel	normal;
			public UILabel	cursor;
			public UILabel	none;
		}

		/// <summary>
		/// A type other than 0 or 1 leaves no tab selected.
		/// </summary>
		public void Setup(int type, bool isActive = false)
		{
			for(int num = 0; num < _tabButton.Length; ++num)
			{
				if(isActive) {
					_tabButton[num].Setup(SimEquipTabType.Active);
				}else{
					_tabButton[num].Setup(SimEquipTabType.Dark);
				}
			}
			switch(type)
			{
				case 0:
					_tabButton[0].Setup(SimEquipTabType.Select);
					break;
				case 1:
					_tabButton[1].Setup(SimEquipTabType.Select);
					break;
			}
		}
		
		public void Setup2(int type, bool isActive)
		{
			// After this, type 0 is always set to Dark and type 1 to Select, so isActive only
			// decides the style of other types.
			_tabButton[type].Setup(isActive ? SimEquipTabType.Active : SimEquipTabType.Dark);
			
			switch(type)
			{
			case 0:
				_tabButton[0].Setup(SimEquipTabType.Dark);
				break;
			case 1:
				_tabButton[1].Setup(SimEquipTabType.Select);
				break;
			}
		}

		public void SetupTitle(params string[] name)
		{
			int num = 0;
			foreach(string text in name)
			{
				// Stops at the first null entry and otherwise fills names in order.
				if(_tabTitle[num] == null) {
					break;
				}
				_tabTitle[num].normal.text = text;
				_tabTitle[num].cursor.text = text;
				_tabTitle[num].none.text   = text;
				++num;
			}
		}
	}
}
