/*
 * Builds the material rows of the evolution screen from a recipe: a gold cost, and for each recipe
 * entry its name, the required count and the count owned. It also toggles the select button for
 * each row. Setup fills the labels and colors, and SetupIcon creates the icons.
 * MaterialButtonDisplay compares the shared selection counts in
 * SimParamManager.evolutionParameter.evolutionMaterial with each entry's required number to show
 * or hide the buttons.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEvolutionMaterial : MonoBehaviour
	{
		//--------------------------------------------------------------------//
		// @brief	静的変数
		//--------------------------------------------------------------------//
		private const int MATERIAL_MAX = 6;
		
		//--------------------------------------------------------------------//
		// @brief	Propetyの宣言
		//--------------------------------------------------------------------//
		public SimUIButton[] materialButton
		{
			get { return _materialButton; }
		}
		
		/// <summary>
		/// Returns null until SetupIcon has created the arrays. Soul entries leave null entries in
		/// the array.
		/// </summary>
		public SimUIGearIcon[] materialGearIcon
		{
			get { return _gearIcon; }
		}
		
		//--------------------------------------------------------------------//
		// @brief	初期化
		//--------------------------------------------------------------------//
		public void Setup( SimJsonGearEvolutionBaseData evolBaseData )
		{
			// All rows are hidden first, so rows past the recipe length stay hidden.
			for(int i = 0; i < MATERIAL_MAX; i++)
			{
				_materialObject[i].SetActive( false );
			}
			
			// The cost turns red when it is above the user's gold; it stays white when the cost
			// equals the gold held.
			if(evolBaseData.gold <= SimParamManager.jsonHome.userParam.gold)
			{
				_needGoldLabel.color = Color.white;
			}
			else
			{
				_needGoldLabel.color = Color.red;
			}
			
			_needGoldLabel.text = evolBaseData.gold.ToString();
			
			int possessionNum = 0;
			
			for(int i = 0; i < evolBaseData.recipe.Length; i++)
			{
				possessionNum = PossessionNum( evolBaseData.recipe[i].itemId );//所持数
				
				_itemNameLabel [ i ].text = SimItemUtil.GetItemName( evolBaseData.recipe[i].itemId );
				
				_materialObject [ i ].SetActive( true );
				
				_needNumLabel [ i ].text = evolBaseData.recipe [ i ].num.ToString();
				
				// Sufficiency counts limit breaks, while the label shows plain copies. Two copies,
				// one with exceedLimit 2, show 2 but count as 1 + 1 + 2 = 4 against the
				// requirement.
				if(PossessionNum( evolBaseData.recipe[i].itemId,true ) >= evolBaseData.recipe[i].num)
				{
					_possessionLabel [ i ].color = Color.white;
					
					_possessionNumLabel [ i ].color = Color.white;
					
					_gearCommentLabel [ i ].color = Color.white;
					
					_gearCommentLabel [ i ].text = SysTextData.GetText( "equip_material_select" );
				}
				else
				{
					_possessionLabel [ i ].color = Color.red;
					
					_possessionNumLabel [ i ].color = Color.red;
					
					_gearCommentLabel [ i ].color = Color.red;
					
					_gearCommentLabel [ i ].text = SysTextData.GetText( "equip_material_none" );
					
					// Only the insufficient branch sets isEnable; the sufficient branch does not
					// touch it.
					_materialButton[i].isEnable = false;
				}
				_possessionNumLabel [ i ].text = possessionNum.ToString();
			}
		}
		
		
		public void SetupIcon( SimJsonGearEvolutionBaseData evolBaseData )
		{
			// New arrays are created on each call, so icons from an earlier recipe are no longer
			// referenced by these arrays.
			_soulIcon = new SimUISoulIcon[MATERIAL_MAX];
			_gearIcon = new SimUIGearIcon[MATERIAL_MAX];
			
			for(int i = 0; i < evolBaseData.recipe.Length; i++)
			{
				SimItemType itemType = SimItemUtil.GetItemType( evolBaseData.recipe[i].itemId );
				
				// Gear and soul icons are both placed under _gearIconRoot[i]. Only gear rows keep
				// a visible select button.
				if(itemType == SimItemType.Gear)
				{
					_gearIcon[i] = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" )
						.InstantiateAsChild( _gearIconRoot[i] ).GetComponent<SimUIGearIcon>();
					
					_gearIcon[i].Setup( evolBaseData.recipe[i].itemId, false, 1, false, false );
					_materialButton[i].gameObject.SetActive( true );
				}
				else if(itemType == SimItemType.Soul)
				{
					_soulIcon[i] = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab" )
						.InstantiateAsChild( _gearIconRoot[i] ).GetComponent<SimUISoulIcon>();
					
					_soulIcon[i].Setup( evolBaseData.recipe[i].itemId );
					_materialButton[i].gameObject.SetActive( false );
				}
			}
		}
		
		/*!
			@brief	所持数を返す
		*/
		//--------------------------------------------------------------------//
		private int PossessionNum( int itemId, bool isLimit = false)
		{
			// With no equipment data loaded, every item is owned 0 times.
			if(SimParamManager.jsonEquipDatas == null)
			{
				return 0;
			}
			
			int count = 0;
			
			foreach( SimJsonGearData gear in SimParamManager.jsonEquipDatas.gear )
			{
				if(gear.id == itemId)
				{
					// Each matching gear adds 1, plus its exceedLimit when isLimit is set.
					count += 1;
					if(isLimit)
					{
						count += gear.exceedLimit;
					}
				}
			}
			
			foreach( SimJsonSoulData soul in SimParamManager.jsonEquipDatas.soul )
			{
				if(soul.id == itemId)
				{
					// A matching soul replaces the count with its stack size instead of adding to
					// it, so the last matching soul entry decides the result.
					count = soul.num;
				}
			}
			
			return count;
		}
		
		
		/// <summary>
		/// Recipe entry i is read against the shared material entry with the same index, which the
		/// select window addresses through its recipe number.
		/// </summary>
		public void MaterialButtonDisplay(SimJsonGearEvolutionBaseData evolBaseData)
		{
			for(int i = 0; i < evolBaseData.recipe.Length; i++)
			{
				SimEvolutionMaterial material = SimParamManager.evolutionParameter.evolutionMaterial[i];
				
				// A met requirement hides the button. With a need of 2, counts of 2 or 3 hide it
				// and a count of 1 shows it again for gear entries. Soul entries below the need
				// keep their current state.
				if(material.selectCount >= evolBaseData.recipe[i].num)
				{
					_materialButton[i].gameObject.SetActive( false );
				}
				
				if(material.selectCount < evolBaseData.recipe[i].num )
				{
					if(SimItemUtil.GetItemType(evolBaseData.recipe[i].itemId) == SimItemType.Gear)
					{
						_materialButton[i].gameObject.SetActive( true );
					}
				}
			}
		}
			
		
		//--------------------------------------------------------------------//
		// @brief	ローカル変数
		//--------------------------------------------------------------------//
		SimUISoulIcon[] _soulIcon;
		SimUIGearIcon[] _gearIcon;
		
		//--------------------------------------------------------------------//
		// @brief	シリアライズドフィールドの宣言
		//--------------------------------------------------------------------//
		[SerializeField]
		private GameObject[] _materialObject;
		[SerializeField]
		private SimUIButton[] _materialButton;
		[SerializeField]
		private Transform[] _gearIconRoot;
		[SerializeField]
		private Transform[] _soulIconRoot;
		[SerializeField]
		private UILabel _needGoldLabel;
		[SerializeField]
		private UILabel[] _needNumLabel;
		[SerializeField]
		private UILabel[] _possessionLabel;
		[SerializeField]
		private UILabel[] _possessionNumLabel;
		[SerializeField]
		private UILabel[] _itemNameLabel;
		[SerializeField]
		private UILabel[] _gearCommentLabel;
	}
}
