/*
 * Sets the look of five gear tab buttons from a gear type. First every tab is put in the Active or
 * Dark state, then the tab matching the type is switched to Select. Setup and SetupOrb differ only
 * in the unselected state used when isActive is false.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// Class that operates on tab 5 classification.
	/// </summary>
	public class SimUIEquipSimTab5 : MonoBehaviour
	{
		// Tab button order.
		public enum TabType { All, Weapon, Helmet, Armor, Glove }

		[SerializeField]SimUIEquipTabIcon[] _tabButton = new SimUIEquipTabIcon[5];
		public SimUIEquipTabIcon[] tabButton{get{return _tabButton;}set{_tabButton = value;}}

		public void Setup(int type, bool isActive = false)
		{
			// Types above GEAR_TYPE_W_ALL are clamped to it, so they select tab 1.
			if(type > GameDef.GEAR_TYPE_W_ALL) 
			{
				type = GameDef.GEAR_TYPE_W_ALL;
			}

			for(int i=0 ; i < _tabButton.Length ; ++i) 
			{
				if (isActive) {
					_tabButton[i].Setup(SimEquipTabType.Active);
				} else {
					// With isActive false, Setup darkens only tab 0 and leaves the rest pressable,
					// while SetupOrb darkens all five.
					if (i == 0) {
						_tabButton[i].Setup (SimEquipTabType.Dark);
					} else {
						_tabButton[i].Setup (SimEquipTabType.Active);
					}
				}

			}

			// Types matching none of the four cases select tab 0; the Select state overrides
			// whatever the loop set for that tab.
			switch(type){
			case GameDef.GEAR_TYPE_W_ALL:
				_tabButton[1].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_HEAD:
				_tabButton[2].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_BODY:
				_tabButton[3].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_ARM:
				_tabButton[4].Setup(SimEquipTabType.Select);
				break;
			default:
				_tabButton[0].Setup(SimEquipTabType.Select);
				break;
			}
		}

		public void SetupOrb(int type, bool isActive = false)
		{
			if(type > GameDef.GEAR_TYPE_W_ALL) 
			{
				type = GameDef.GEAR_TYPE_W_ALL;
			}
			
			for(int i=0 ; i < _tabButton.Length ; ++i) 
			{
				if (isActive) {
					_tabButton[i].Setup(SimEquipTabType.Active);
				} else {
					_tabButton[i].Setup(SimEquipTabType.Dark);
				}
			}

			switch(type){
			case GameDef.GEAR_TYPE_W_ALL:
				_tabButton[1].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_HEAD:
				_tabButton[2].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_BODY:
				_tabButton[3].Setup(SimEquipTabType.Select);
				break;
			case GameDef.GEAR_TYPE_G_ARM:
				_tabButton[4].Setup(SimEquipTabType.Select);
				break;
			default:
				_tabButton[0].Setup(SimEquipTabType.Select);
				break;
			}
		}

	}
}
