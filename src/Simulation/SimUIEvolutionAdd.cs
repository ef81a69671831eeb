/*
 * Shows one material slot of a gear's first evolution recipe. Setup is called with a slot index.
 * Slots past the recipe length are hidden. For the rest, the slot's icon, animation and add root
 * are shown, and a gear icon or a soul icon prefab is created under that slot's root, depending on
 * the recipe item's type.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEvolutionAdd : MonoBehaviour
	{
		//--------------------------------------------------------------------//
		// @brief	Propetyの宣言
		//--------------------------------------------------------------------//
		public Animation addAnimation
	    {
	        get { return _animation; }
	        set { _animation = value; }
	    }
		
		
		//--------------------------------------------------------------------//
		// @brief	初期化
		//--------------------------------------------------------------------//
		public void Setup( int num, SimJsonGearData gearData )
		{
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData( gearData );
			
			// When num is at or past the recipe length, all three parts of the slot are hidden and
			// no icon is created. The arrays hold 6 entries, so num must stay below 6.
			if( baseData.evolution [ 0 ].recipe.Length <= num )
			{
				_goIcon[num].gameObject.SetActive( false );
				_iconAnimation[num].gameObject.SetActive( false );
				_addRoot[num].SetActive( false );
				
				return;
			}
			
			_goIcon[num].gameObject.SetActive( true );
			_iconAnimation[num].gameObject.SetActive( true );
			_addRoot[num].SetActive( true );
			
			// Only one of gearIcon_[num] and soulIcon_[num] holds an icon at a time; the other is
			// set to null. An item of any other type leaves both as they were.
			if( SimItemUtil.GetItemType( baseData.evolution [ 0 ].recipe[num].itemId ) == SimItemType.Gear )
			{
				gearIcon_[num] = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" )
					.InstantiateAsChild( _iconRoot[num] ).GetComponent<SimUIGearIcon>();
				
				gearIcon_[num].Setup( baseData.evolution [ 0 ].recipe[num].itemId, false, 1, false, false );
				
				soulIcon_[num] = null;
			}
			else if( SimItemUtil.GetItemType( baseData.evolution [ 0 ].recipe[num].itemId ) == SimItemType.Soul )
			{
				soulIcon_[num] = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab" )
					.InstantiateAsChild( _iconRoot[num] ).GetComponent<SimUISoulIcon>();
				
				soulIcon_[num].Setup( baseData.evolution [ 0 ].recipe[num].itemId );
				
				gearIcon_[num] = null;
			}
		}
		
		//--------------------------------------------------------------------//
		// @brief	ローカル変数
		//--------------------------------------------------------------------//
		private SimUISoulIcon[] soulIcon_ = new SimUISoulIcon[6];
		/// <summary>
		/// Six entries each, one per slot index passed to Setup.
		/// </summary>
		private SimUIGearIcon[] gearIcon_ = new SimUIGearIcon[6];
		 
		//--------------------------------------------------------------------//
		// @brief	SerializeFieldの宣言
		//--------------------------------------------------------------------//
		[SerializeField]
		Animation _animation;
		[SerializeField]
		private Transform[] _iconRoot = new  Transform[6];
		[SerializeField]
		private Animation[] _iconAnimation;
		[SerializeField]
		private UnityEngine.GameObject[] _addRoot;
		[SerializeField]
		private GameObject[] _goIcon = new GameObject[6];
	}
}
