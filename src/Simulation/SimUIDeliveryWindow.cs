/*
 * Drives a delivery confirmation window. Setup fills the title, detail, warning and question texts
 * for either gear or orb delivery. SetDeliveryGearIcon places icons for gear at or above a rarity
 * threshold in inspector-assigned positions. Labels and buttons come from serialized fields, and a
 * few are exposed as properties.
 */
using UnityEngine;
using DRAROTEC;

using Simulation;

namespace Simulation
{
	public class SimUIDeliveryWindow : MonoBehaviour
	{
        /// <summary>
        /// Gear whose base rarity is below this value gets no icon in SetDeliveryGearIcon.
        /// </summary>
        const int WARNING_RARE = 4;

        /// <summary>
        /// Icons created by the last SetDeliveryGearIcon call; each call replaces the array.
        /// </summary>
        GameObject[] goIcon_;

        [SerializeField]
        private UILabel _gainGoldLabel;

		public UILabel gainGoldLabel {
			get { return _gainGoldLabel; }
			set { _gainGoldLabel = value; }
		}

		[SerializeField]
        private UILabel _gainHunterMedalLabel;

		public UILabel gainHunterMedalLabel {
			get { return _gainHunterMedalLabel; }
			set { _gainHunterMedalLabel = value; }
		}

		[SerializeField]
		private SimUIButton _okButton;

		public SimUIButton OkButton {
			get { return _okButton; }
			set { _okButton = value; }
		}

		[SerializeField]
		private SimUIButton _noButton;

		public SimUIButton NoButton {
			get { return _noButton; }
			set { _noButton = value; }
		}

		[SerializeField]
		private UILabel _warningLabel;

		public UILabel warningLabel {
			get { return _warningLabel; }
			set { _warningLabel = value; }
		}

		[SerializeField]
		private UILabel _titleLabel;

		[SerializeField]
		private UILabel _detailLabel;

		[SerializeField]
		private UILabel _questionLabel;

        [SerializeField]
        private GameObject _medalObject;

        [SerializeField]
        private Transform[] _iconPos;

		/// <summary>
		/// Counts reset to "0" and the warning label is hidden for every type; a type other than
		/// Gear or Orb leaves the texts and medal object unchanged, Gear shows the medal object and
		/// Orb hides it.
		/// </summary>
		public void Setup( DeliveryWindowType type = DeliveryWindowType.Gear ) {
			_gainGoldLabel.text = "0";
			_gainHunterMedalLabel.text = "0";

			_warningLabel.gameObject.SetActive( false );

            if( type == DeliveryWindowType.Gear ) {
                // 装備.
				_titleLabel.text = SysTextData.GetText( "equip_gear_delivery" );
				_detailLabel.text = SysTextData.GetText( "equip_delivery_text01" );
				_warningLabel.text = SysTextData.GetText( "equip_delivery_text02" );
				_questionLabel.text = SysTextData.GetText( "equip_delivery_text03" );
                _medalObject.SetActive( true );
			} else if ( type == DeliveryWindowType.Orb ) {
				// オーブ.
				_titleLabel.text = SysTextData.GetText( "equip_orb_delivery" );
				_detailLabel.text = SysTextData.GetText( "equip_delivery_text04" );
				_warningLabel.text = SysTextData.GetText( "equip_delivery_text05" );
				_questionLabel.text = SysTextData.GetText( "equip_delivery_text06" );
                _medalObject.SetActive( false );
			}

        }

        /// <summary>
        /// Walks gearData until the first null and skips entries below WARNING_RARE. j counts only
        /// the icons placed, so they fill _iconPos from index 0 without gaps: for rarities {5, 2,
        /// 4, null, 6}, icons go to slots 0 and 1, and the 6 after the null is never reached.
        /// </summary>
        public void SetDeliveryGearIcon( SimJsonGearData[] gearData ) {
            goIcon_ = new GameObject[ 10 ];

            int j = 0;
            for(int i = 0; i < gearData.Length; i++) {                
                if( gearData[ i ] == null ) {
                    break;
                }

                if( SimBaseDataUtil.GetBaseData( gearData[ i ] ).rarity < WARNING_RARE ) {
                    continue;
                }

                // Each icon is instantiated as a child of its slot transform and set to show its
                // level label.
                goIcon_[ j ] = SysGameObjectExtension.InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" ), _iconPos[ j ] );
                goIcon_[ j ].GetComponent<SimUIGearIcon>().Setup( gearData[ i ], false );
                goIcon_[ j ].GetComponent<SimUIGearIcon>().showLabel = SimUIGearIcon.IconLabel.Level;

                j++;
            }
        }
	}
}
