/*
 * One gear tab button whose state is shown by toggling a select overlay, a dark overlay and the
 * button itself. Select and Dark hide and disable the button and show their own overlay; Active
 * shows and enables it with both overlays off.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIEquipTabIcon : MonoBehaviour
	{
		[SerializeField] int _lineupId = 0;
		public int lineupId{get{return _lineupId;}}

		[SerializeField] SimUIButton _button;
		public SimUIButton button{get{return _button;}}

        [SerializeField] GameObject _goDark;
		[SerializeField] GameObject _goSelect;

		public bool isDark { get{ return _goDark.activeSelf; } set{ _goDark.SetActive(value); } }
		public bool isSelect { get{ return _goSelect.activeSelf; } set{ _goSelect.SetActive(value); } }

		public void Setup(SimEquipTabType type)
		{
			switch (type)
			{
			case SimEquipTabType.Select:
				button.isDisplay = false;
				button.isEnable = false;
				_goSelect.SetActive(true);
				_goDark.SetActive(false);
				break;
			case SimEquipTabType.Active:
				button.isDisplay = true;
				button.isEnable = true;
				_goSelect.SetActive(false);
				_goDark.SetActive(false);
				break;
			case SimEquipTabType.Dark:
				button.isDisplay = false;
				button.isEnable = false;
				_goSelect.SetActive(false);
				_goDark.SetActive(true);
				break;
			// Any other tab type leaves the current state unchanged.
			default:
				break;
			}
		}
	}
}
