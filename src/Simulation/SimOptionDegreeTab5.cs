/*
 * Marks one tab in a row of equipment tab icons as selected: Setup first sets every tab to Active
 * or Dark, depending on isActive, and then sets one tab to Select.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionDegreeTab5 : MonoBehaviour
	{
		/// <summary>
		/// 出撃、ビュー・ローブ、スフィア、リング、お気に入り
		/// </summary>
		[SerializeField]
		SimUIEquipTabIcon[] _tabButton = new SimUIEquipTabIcon[5];
		public SimUIEquipTabIcon[] tabButton
		{
			get { return _tabButton; }
			set { _tabButton = value; }
		}

		public void Setup(int type, bool isActive = false)
		{
			for (int i = 0; i < _tabButton.Length; ++i)
			{
				if (isActive)
				{
					_tabButton[i].Setup(SimEquipTabType.Active);
				}
				else
				{
					_tabButton[i].Setup(SimEquipTabType.Dark);
				}
			}

			// The mapping is not in order. Type 0 selects tab 0, type 2 selects tab 1, type 1
			// selects tab 2, and any other value selects tab 3. Tab 4 is never selected here, and
			// at least four serialized entries are needed.
			switch (type)
			{ 
			case 0:
			{//ビューギア
				_tabButton[0].Setup(SimEquipTabType.Select);
			}
			break;
			case 2:
			{//スフィア
					_tabButton[1].Setup(SimEquipTabType.Select);
			}
			break;
			case 1:
			{//リングギア
					_tabButton[2].Setup(SimEquipTabType.Select);
			}
			break;
			default:
			{//お気に入り
					_tabButton[3].Setup(SimEquipTabType.Select);
			}
			break;
			}
		}
	}
}
