/*
 * Fills a panel that shows a gear's name, the ability of its current awake stage with a stage
 * count, and its orb slots. The gear icon and orb icons are created from prefabs under the
 * serialized transforms. Setup reads everything from the gear's base data and does nothing if that
 * data is missing.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
/// <summary>
/// 覚醒後能力値UI
/// </summary>
public class SimUIArousalAfterAbility : MonoBehaviour
{

	private SimUIGearIcon		gearIcon_          = null;
	/// <summary>
	/// Four slots filled by orb index in Setup; entries for empty orbs are not set.
	/// </summary>
	private SimUIOrbIcon[]		orbIcon_           = new SimUIOrbIcon[ 4 ];

	#region Member Variables
	[SerializeField]
	private Transform			_iconTransform;
	[SerializeField]
	private Transform[]			_orbIconTransform;
	[SerializeField]
	private UISprite[]			_orbSprites;
	[SerializeField]
	private UILabel				_labelName;
	[SerializeField]
	private UILabel				_AbilityTextLabel;
	[SerializeField]
	private UILabel				_AbilityNameLabel;
	[SerializeField]
	private UILabel				_AbilityCountLabel;
	[SerializeField]
	private GameObject			_AbilityGetText;
	[SerializeField]
	private GameObject			_AbilityStrengthText;
	[SerializeField]
	private SimUIButton			_okButton;
	[SerializeField]
	private UILabel				_labelAbilityTitle;	// 能力値テキスト
	[SerializeField]
	private UILabel				_labelAbility;		// 能力値テキスト
	#endregion

	#region Properties
	public	SimUIGearIcon		gearIcon{ get{ return gearIcon_; } }
	public	SimUIOrbIcon[]		orbIcon { get { return orbIcon_; } }

	public	SimUIButton			okButton { get{ return _okButton; } }
	#endregion

	public void Setup ( SimJsonGearData gearData )
	{
		var baseData = SimBaseDataUtil.GetBaseData( gearData );
		if ( baseData == null ) return;

		_labelName.text = baseData.name;

		if ( baseData.awake.Length > 0 )
		{
			// awakeCount is used directly as an index into awake, so it must be below
			// awake.Length.
			_AbilityNameLabel.text = baseData.awake[gearData.awakeCount].abilityName;
		}
		else
		{
			_AbilityNameLabel.text = string.Empty;
		}

		// Arguments for the "equip_fraction" text are the current count and the last stage index;
		// for example, awakeCount 1 with four stages gives "1" and "3".
		string[] param = new string[2];
		param[0] = gearData.awakeCount.ToString();
		param[1] = (baseData.awake.Length - 1).ToString();
		// An empty awake array leaves the detail text empty, as with the name above.
		_AbilityTextLabel.text = baseData.awake.Length > 0 ? baseData.awake[gearData.awakeCount].abilityDetail : string.Empty;
		_AbilityCountLabel.text = DRAROTEC.SysTextData.GetText( "equip_fraction" , param );

		// 能力値テキスト
		_labelAbilityTitle.text = DRAROTEC.SysTextData.GetText( baseData.type == (int)SimDefine.GearType.HEAD ? "common_head_ability" : "common_ability" );

		// 能力値テキスト
		_labelAbility.text = DRAROTEC.SysTextData.GetText( baseData.type == (int)SimDefine.GearType.HEAD ? "common_head_ability" : "common_ability" );

		// The icon is created only once; later Setup calls keep the first icon and do not call its
		// Setup again.
		if ( _iconTransform != null && gearIcon_ == null ) 
		{
			var go = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" ).InstantiateAsChild( _iconTransform );
			gearIcon_ = go.GetComponent<SimUIGearIcon>();
			gearIcon_.Setup( gearData , false );
			gearIcon_.showLabel = SimUIGearIcon.IconLabel.Arousal;
		}

		//orbicon
		foreach ( var sprite in _orbSprites )
		{
			// Every slot sprite is hidden first, so slots beyond this gear's orb count stay
			// hidden.
			sprite.gameObject.SetActive( false );
		}

		for ( var i = 0 ; i < gearData.orb.Length ; ++i )
		{
			//オーブスロットのアイコンをレアリティごとに切り替え
			_orbSprites[i].gameObject.SetActive( true );
			// The sprite name ends in the slot's rarity; for example, rarity 2 gives
			// "spr_orb_slot_s_2".
			_orbSprites[i].spriteName = "spr_orb_slot_s_" + baseData.orbSlotRarity[i];
			
			//オーブアイコンの初期化
			if ( gearData.orb[i] == null || gearData.orb[i].uniqueId == 0 )
			{
				// A null orb, or one with uniqueId 0, shows only the slot sprite and gets no icon.
				continue;
			}
			
			var go = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab" ).InstantiateAsChild( _orbIconTransform[i] );
			
			var uiIcon = go.GetComponent<SimUIOrbIcon>();
			uiIcon.Setup( gearData.orb[i] );

			orbIcon_[i] = uiIcon;
		}

		if ( gearData.awakeCount > 1 )
		{
			// awakeCount above 1 shows the strength text; 0 or 1 shows the get text instead.
			_AbilityStrengthText.SetActive( true );
			_AbilityGetText.SetActive( false );
		}
		else
		{
			_AbilityStrengthText.SetActive( false );
			_AbilityGetText.SetActive( true );
		}
	}
}

}
