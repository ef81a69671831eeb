/*
 * Holds the menu bar's inspector-assigned buttons, badge objects, labels, selection highlights and
 * root animation, and exposes them as simple properties for SimCtrlMenuButtons. Button getters
 * hand out the buttons themselves, while the write-only mark, number and select properties only
 * toggle the matching GameObjects or set label text.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIMenuButtons : MonoBehaviour {
		/// <summary>
		/// Every field is filled in the prefab; nothing in this class assigns them.
		/// </summary>
		[SerializeField] private SimUIButton _buttonHome;
		[SerializeField] private GameObject _buttonHomeBatch;
		[SerializeField] private SimUIButton _buttonQuest;
		[SerializeField] private GameObject _buttonQuestBatch;
		[SerializeField] private SimUIButton _buttonSociety;
		[SerializeField] private SimUIButton _buttonEquip;
		[SerializeField] private UILabel _labelButtonEquip;
		[SerializeField] private GameObject _buttonEquipBatch;
		[SerializeField] private SimUIButton _buttonGacha;
		[SerializeField] private UILabel _labelButtonGacha;
		[SerializeField] private GameObject _buttonGachaBatch;
		[SerializeField] private GameObject _buttonGachaMark;
		[SerializeField] private SimUIButton _buttonShop;
		[SerializeField] private GameObject _buttonShopBatch;
		[SerializeField] private SimUIButton mButtonGuild;
		[SerializeField] private GameObject mButtonGuildBatch;

		// 選択
		[SerializeField] private GameObject _selectHome;
		[SerializeField] private GameObject _selectQuest;
		[SerializeField] private GameObject _selectSociety;
		[SerializeField] private GameObject _selectEquip;
		[SerializeField] private GameObject _selectGacha;
		[SerializeField] private GameObject _selectShop;
		[SerializeField] private GameObject mSelectGuild;
		[SerializeField] private Animation _rootAnimation;

		public SimUIButton buttonHome { get { return _buttonHome; } }
		/// <summary>
		/// The mark and number setters call into their objects without a null check, so those
		/// references must be assigned in the prefab.
		/// </summary>
		public bool markButtonHome { set { _buttonHomeBatch.SetActive(value); } }
		public SimUIButton buttonQuest { get { return _buttonQuest; } }
		public bool markButtonQuest { set { _buttonQuestBatch.SetActive(value); } }
		public SimUIButton buttonSociety { get { return _buttonSociety; } }
		public SimUIButton buttonEquip { get { return _buttonEquip; } }
		/// <summary>
		/// Counts above 999 display as 999, and a count of 0 or below hides the badge while still
		/// writing the label; for example, 1250 shows 999.
		/// </summary>
		public int numberButtonEquip { set { _buttonEquipBatch.SetActive(value > 0); _labelButtonEquip.text = (value > 999 ? 999 : value).ToString(); } }
		public SimUIButton buttonGacha { get { return _buttonGacha; } }
		public int numberButtonGacha { set { _buttonGachaBatch.SetActive(value > 0); _labelButtonGacha.text = (value > 999 ? 999 : value).ToString(); } }
		public bool markButtonGacha { set { _buttonGachaMark.SetActive(value); } }
		public SimUIButton buttonShop { get { return _buttonShop; } }
		public bool markButtonShop { set { _buttonShopBatch.SetActive(value); } }
		public SimUIButton ButtonGuild { get { return mButtonGuild; } }
		public bool MarkButtonGuild { set { mButtonGuildBatch.SetActive(value); } }

		/// <summary>
		/// Selection setters skip unassigned highlights, so a prefab may leave any of them empty.
		/// </summary>
		public bool selectHome { set { if (_selectHome != null) _selectHome.SetActive(value); } }
		public bool selectQuest { set { if (_selectQuest != null) _selectQuest.SetActive(value); } }
		public bool selectSociety { set { if (_selectSociety != null) _selectSociety.SetActive(value); } }
		public bool selectEquip { set { if (_selectEquip != null) _selectEquip.SetActive(value); } }
		public bool selectGacha { set { if (_selectGacha != null) _selectGacha.SetActive(value); } }
		public bool selectShop { set { if (_selectShop != null) _selectShop.SetActive(value); } }
		public bool SelectGuild { set { if (mSelectGuild != null) mSelectGuild.SetActive (value); } }

		/// <summary>
		/// Exposes the root Animation component; SimCtrlMenuButtons uses only its GameObject,
		/// moving it for the slide-in.
		/// </summary>
		public Animation inAnimation { get { return _rootAnimation; } }
	}
}
