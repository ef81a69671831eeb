/*
 * Fills the evolution result panel for a gear: name, gear burst name and detail, current ability,
 * special text rows taken from the evolution data, a gear icon and orb slots. It exposes its
 * buttons, objects and animations through properties so that other code can drive the result
 * sequence. Setup calls SetupEvolution, which uses GetIconSpriteName to pick the icon shown beside
 * each special text row.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEvolutionResult : MonoBehaviour
	{
		//--------------------------------------------------------------------//
		// @brief	Propetyの宣言
		//--------------------------------------------------------------------//
		public SimUIButton skipButton
		{
			get { return _skipButton; }
			set { _skipButton = value; }
		}
		
		public SimUIButton okButton
		{
			get { return _okButton; }
			set { _okButton = value; }
		}
		
		public GameObject rarityUpObjct
		{
			get { return _rarityUpObjct; }
			set { _rarityUpObjct = value; }
		}
		
		public Animation rarityUpAnim
		{
			get { return _rarityUpAnim; }
			set { _rarityUpAnim = value; }
		}
		
		public GameObject abilityObjct
		{
			get { return _abilityObjct; }
			set { _abilityObjct = value; }
		}
		
		public Animation abilityChangeAnim
		{
			get { return _abilityChangeAnim; }
			set { _abilityChangeAnim = value; }
		}
		
		
		public GameObject burstObject
		{
			get { return _burstObject; }
			set { _burstObject = value; }
		}
		
		public Animation burstChangeAnim
		{
			get { return _burstChangeAnim; }
			set { _burstChangeAnim = value; }
		}
		
		
		//--------------------------------------------------------------------//
		// @brief	初期化
		//--------------------------------------------------------------------//
		public void Setup( SimJsonGearData gearData, SimJsonGearEvolutionBaseData evolutionData )
		{
			// The base data is looked up once here and reused for the labels. The orb loop below
			// looks it up again.
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData( gearData );
			_gearNameLabel.text = baseData.name;
			_burstNameLabel.text = baseData.gearBurstName;
			_burstTextLabel.text = SimBaseDataUtil.GetGearBurstBaseData(baseData).detail;
			
			if(baseData.awake.Length > 0 )
			{
				// The ability shown is the awake entry at awakeCount; gears without awake entries
				// get empty labels.
				_abilityNameLabel.text = baseData.awake[gearData.awakeCount].abilityName;
				_abilityTextLabel.text = baseData.awake[gearData.awakeCount].abilityDetail;
			}
			else
			{
				_abilityNameLabel.text = string.Empty;
				_abilityTextLabel.text = string.Empty;
			}
			
			SetupEvolution( evolutionData );
			
			// A new gear icon is created under _iconRoot on every call.
			_gearIcon = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" )
					.InstantiateAsChild( _iconRoot ).GetComponent<SimUIGearIcon>();
				
				 _gearIcon.Setup( gearData.id, false, 1, false, false );
			
			for(int i = 0;i < gearData.orb.Length;i++)
			{
				// Every slot in the gear's orb array is shown and given the rarity frame for that
				// slot, including empty ones.
				_orbSprites[i].gameObject.SetActive( true );
				_orbSprites[i].spriteName = "spr_orb_slot_s_"+SimBaseDataUtil.GetBaseData( gearData ).orbSlotRarity[i];
				
				if(gearData.orb[i].id == 0)
				{
					continue;
				}
				// An orb icon is created only when that slot does not already have one, so a
				// repeated Setup keeps the existing icon and does not call Setup on it again.
				if(orbIcon_ [ i ] == null)
				{
					SimUIOrbIcon orb = SimResourceManager.GetPrefab(
											"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab" ).
										InstantiateAsChild( _orbIconTransform[i] ).
										GetComponent<SimUIOrbIcon>();
				
					orbIcon_[i] = orb;
					orbIcon_[i].Setup( gearData.orb[i] );
					orbIcon_[i].showType = false;
					orb = null;
				}
			}
			
		}
		
		private void SetupEvolution( SimJsonGearEvolutionBaseData evolutionData )
		{
			// All special rows are hidden first, using the sprite array's length as the row count.
			// A comment is then shown for each index, so the label array must have at least as
			// many entries as there are comments.
			for(int i = 0;i < _specialTextSprite.Length;i++)
			{
				_specialTextLabel[i].gameObject.SetActive( false );
				_specialTextSprite[i].gameObject.SetActive( false );
			}
			
			for(int i = 0;i < evolutionData.comment.Length;i++)
			{
				_specialTextLabel[i].gameObject.SetActive( true );
				_specialTextLabel[i].text = evolutionData.comment[i];
				
				// A row gets a sprite only when its icon id maps to a name; unmapped ids show the
				// text alone.
				if(GetIconSpriteName(evolutionData.iconId[i]) != string.Empty)
				{
					_specialTextSprite[i].gameObject.SetActive( true );
					_specialTextSprite[i].spriteName = GetIconSpriteName( evolutionData.iconId[i] );
				}
				
			}
		}
		
		/// <summary>
		/// Maps 1 to the gear burst icon, 2 to the ability icon, and 3 to 7 to the fire, water,
		/// wood, light and dark attribute sprites. Any other id returns the empty string, which
		/// callers treat as no icon.
		/// </summary>
		private string GetIconSpriteName(int iconId)
		{
			switch( iconId )
			{
				case 2:
					return "spr_icon_ability";
					
				case 1:
					return "spr_icon_gearburst";
					
				case 3:
					return "spr_attribute_fire";
				
				case 5:
					return "spr_attribute_wood";
				
				case 4:
					return "spr_attribute_water";
				
				case 6:
					return "spr_attribute_light";
				
				case 7:
					return "spr_attribute_dark";
			}
			
			return string.Empty;
		}
		
		private SimUIGearIcon _gearIcon;
		
		/// <summary>
		/// Four slots. The null check in Setup relies on entries staying null until an icon is
		/// created.
		/// </summary>
		private SimUIOrbIcon[] orbIcon_ = new SimUIOrbIcon[4];
		
		//--------------------------------------------------------------------//
		// @brief	シリアライズフィールドの宣言	
		//--------------------------------------------------------------------//
		
		[SerializeField]
		private Transform 	_iconRoot;
		[SerializeField]
		private SimUIButton _skipButton;
		[SerializeField]
		private SimUIButton  _okButton;
		[SerializeField]
		private UILabel	_gearNameLabel;
		[SerializeField]
		private UILabel	_burstNameLabel;
		[SerializeField]
		private UILabel	_abilityNameLabel;
		[SerializeField]
		private UILabel	_burstTextLabel;
		[SerializeField]
		private UILabel	_abilityTextLabel;
		[SerializeField]
		private GameObject _rarityUpObjct;
		[SerializeField]
		private Animation _rarityUpAnim;
		[SerializeField]
		private GameObject _abilityObjct;
		[SerializeField]
		private Animation _abilityChangeAnim;
		[SerializeField]
		private GameObject _burstObject;
		[SerializeField]
		private Animation _burstChangeAnim;
		[SerializeField]
		private UILabel[] _specialTextLabel;
		[SerializeField]
		private UISprite[] _specialTextSprite;
		[SerializeField]
		private Transform[] _orbIconTransform;
		[SerializeField]
		private UISprite[] _orbSprites;
	}
}
