/*
 * Drives the tutorial weapon selection panel: one hunter model cell per tutorial deck, scrolled
 * with a UICenterOnChild, and labels that follow the centered cell. Setup must run first to create
 * the cells and store the deck data, then ModelSetup loads each cell's model and fills the labels.
 * After that, Update reads the centered cell's hunterId each frame, and Scroll moves the centering
 * left or right with wraparound. StatusUpdate picks the icon, weapon name, feature and special
 * attack text for hunterId_.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
//
// シミュレーション　共用　チュートリアル武器選択パネル
//
	public class SimUITutorialWeaponSelect : MonoBehaviour
	{
		[SerializeField] private UISprite			_spriteIcon;
		[SerializeField] private UILabel			_labelFeatures;
		[SerializeField] private UILabel			_labelSpAttack;
		[SerializeField] private UILabel			_labelWeaponName;
		[SerializeField] private Transform			_trsPlayer;

		[SerializeField] private UICenterOnChild	_centerOnChild;
		[SerializeField] private SimUIButton		_buttonLeft;
		[SerializeField] private SimUIButton		_buttonRight;
		[SerializeField] private SimUIButton		_buttonOK;

		[SerializeField] private UIScrollView		_scrollView;

		/// <summary>
		/// Index i here holds the cell made for deckData_[i].
		/// </summary>
		private List<SimUIDetailHunterModel>	cellHunters_	= new List<SimUIDetailHunterModel>();
		private SimJsonTutorialDeckData[]		deckData_;
		private bool							setup_;
		private int								hunterId_;
		private bool							setupModel_;

// プロパティ
		public int							hunterId	{ get { return hunterId_; } }
		public SimUIButton					buttonLeft	{ get { return _buttonLeft; } }
		public SimUIButton					buttonRight	{ get { return _buttonRight; } }
		public UIScrollView					scrollView	{ get { return _scrollView; } }

		/// <summary>
		/// Creates one cell per deck entry; an empty array creates none. setup_ turns on Scroll and
		/// Update.
		/// </summary>
		public void Setup(GameObject prefabCell, SimJsonTutorialDeckData[] deckData)
		{
			for (int tmpHunterId = 0; tmpHunterId < deckData.Length; tmpHunterId++)
			{
				GameObject objectCell	= DRAROTEC.SysGameObjectExtension.InstantiateAsChild(prefabCell, this._trsPlayer);
				var cell				= objectCell.GetComponent<SimUIDetailHunterModel>();
				cellHunters_.Add(cell);
			}

			deckData_				= deckData;
			setup_					= true;
		}

		public void ModelSetup()
		{
			// Selection restarts at deck 0 on every call.
			int tmpHunterId			= 0;
			hunterId_				= tmpHunterId;
			foreach (var cell in cellHunters_)
			{
				// Ids are assigned only on the first call, so later calls reload the models
				// without renumbering the cells.
				if (!setupModel_)
					cell.hunterId	= tmpHunterId;
				// Each cell shows the first hunter of its deck on the layer from
				// GetCullingLayerName(0).
				var hunterModel		= cell.GetHunterModel(SimDetailHunterPosition.Hunter);
				hunterModel.layerName	= SimHunterUtil.GetCullingLayerName(0);
				hunterModel.Setup(deckData_[tmpHunterId].deckData.hunterData[0], null);
				tmpHunterId++;
			}
			StatusUpdate();
			setupModel_				= true;
		}

		/// <summary>
		/// Starts from the centered cell's index, or 0 when nothing is centered, then moves
		/// numScroll steps around the ring.
		/// </summary>
		public void Scroll(int numScroll)
		{
			if (!setup_)
				return;
			int numCell				= 0;
			GameObject goCenter		= _centerOnChild.centeredObject;
			if (goCenter != null)
			{
				SimUIDetailHunterModel	centerCell	 	= goCenter.GetComponent<SimUIDetailHunterModel>();
				if (centerCell != null)
				{
					for (numCell = 0; numCell < cellHunters_.Count; numCell++)
					{
						if (cellHunters_[numCell] == centerCell)
							break;
					}
				}
			}
			// C# % keeps the sign, so the loops bring the result into range; with 3 cells, index 0
			// and numScroll -1 give -1, and adding 3 makes it 2.
			numCell					= (numCell + numScroll) % cellHunters_.Count;
			while (numCell < 0)
				numCell				+= cellHunters_.Count;
			while (numCell >= cellHunters_.Count)
				numCell				-= cellHunters_.Count;
			_centerOnChild.CenterOn(cellHunters_[numCell].transform);
		}

		/// <summary>
		/// Only the deck data is cleared; the cells and setup_ stay as they are.
		/// </summary>
		public void releaseData_()
		{
			deckData_				= null;
		}

		public void Update()
		{
			if (!setup_)
				return;
			GameObject goCenter		= _centerOnChild.centeredObject;
			if (goCenter == null)
				return;
			SimUIDetailHunterModel	centerCell	 	= goCenter.GetComponent<SimUIDetailHunterModel>();
			if (centerCell == null)
				return;

			// StatusUpdate runs before hunterId_ is refreshed, so the labels use the id stored on
			// the previous frame and catch up on the next.
			StatusUpdate();
			hunterId_				= centerCell.hunterId;
		}

		/// <summary>
		/// The weapon type comes from the base data of the first hunter's weapon in the selected
		/// deck.
		/// </summary>
		private void StatusUpdate()
		{
			string	weaponName		= string.Empty;
			string	iconName		= string.Empty;
			switch (SimBaseDataUtil.GetBaseData(deckData_[hunterId_].deckData.hunterData[0].weapon).type)
			{
			case GameDef.GEAR_TYPE_W_L_SWORD:
				weaponName			= "weapon_sword";
				iconName			= "spr_icon_sword";
				break;
			case GameDef.GEAR_TYPE_W_LANCE:
				weaponName			= "weapon_lance";
				iconName			= "spr_icon_lance";
				break;
			case GameDef.GEAR_TYPE_W_HAMMER:
				weaponName			= "weapon_hammer";
				iconName			= "spr_icon_hammer";
				break;
			case GameDef.GEAR_TYPE_W_T_SWORD:
				weaponName			= "weapon_dagger";
				iconName			= "spr_icon_twinsword";
				break;
			case GameDef.GEAR_TYPE_W_BOW:
				weaponName			= "weapon_bow";
				iconName			= "spr_icon_bow";
				break;
			}
			_spriteIcon.spriteName	= iconName;
			_labelFeatures.text		= deckData_[hunterId_].feature;
			_labelSpAttack.text		= deckData_[hunterId_].spAttck;
			// weaponName is a text key, resolved through SysTextData.
			_labelWeaponName.text	= DRAROTEC.SysTextData.GetText(weaponName);
		}

		[System.Serializable]
		class DeckPlayer
		{
			public UILabel			_labelTotalPower;
			public UILabel			_labelHp;
			public UILabel			_labelPower;

			public void Setup(SimJsonPlayerData player)
			{
				Setup(player.hunter);
			}

			public void Setup(SimJsonHunterData hunter)
			{
				_labelTotalPower.text	= hunter.totalPower.ToString();
				_labelHp.text			= hunter.hp.ToString();
				_labelPower.text		= hunter.power.ToString();
			}
		}
	}
}
