/*
 * Shows one gear's parameters: level, maximum level, gear burst name, gear name, current ability
 * and orb slots. Setup colors the level red when it is below the maximum level for no limit
 * breaks. It then calls SetupOrb, which sets each slot's rarity sprite and creates an orb icon for
 * each filled slot.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEvolutionParam : MonoBehaviour
	{
		//--------------------------------------------------------------------//
		// @brief	SerializeFieldの宣言
		//--------------------------------------------------------------------//
		[SerializeField]
		private Transform _iconRoot;
		[SerializeField]
		private UILabel _levelLabel;
		[SerializeField]
		private UILabel _maxLevelLabel;
		[SerializeField]
		private UILabel _gearBurstLabel;
		[SerializeField]
		private UILabel _abilityLabel;
		[SerializeField]
		private UILabel _nameLabel;
		[SerializeField]
		private Transform[] _orbRoot;
		[SerializeField]
		private UISprite[] _orbSprite;
		
		//--------------------------------------------------------------------//
		// @brief	Propetyの宣言
		//--------------------------------------------------------------------//
		public Transform iconRoot
		{
			get { return _iconRoot; }
		}
		
		//--------------------------------------------------------------------//
		// @brief	ローカル変数
		//--------------------------------------------------------------------//
		private SimUIOrbIcon[] orbIcon_ = new SimUIOrbIcon[4];
		
		//--------------------------------------------------------------------//
		// @brief	初期化
		//--------------------------------------------------------------------//
		public void Setup( SimJsonGearData gearData ,bool isEvolution = false )
		{
			// The limit level with no limit breaks; the level label is compared against it.
			int uiLimitLevel = SimGearLevelUtil.getLimitLevelMax( SimBaseDataUtil.GetBaseData( gearData ), 0 );
			
			if ( isEvolution )
			{
				// In evolution mode the threshold drops to 0, so the level label stays white for
				// any level at or above 0.
				uiLimitLevel = 0;
			}
			
			if ( gearData.level >= uiLimitLevel )
			{
				_levelLabel.color = Color.white;
			}
			else
			{
				_levelLabel.color = Color.red;
			}
			
			_levelLabel.text = SysTextData.GetText( "profile_level" ) + " " + gearData.level.ToString();
			// The displayed maximum uses the gear's own exceedLimit, while the color check above
			// uses 0.
			_maxLevelLabel.text = SysTextData.GetText( "equip_max_level", SimGearLevelUtil.getLimitLevelMax( SimBaseDataUtil.GetBaseData( gearData ), gearData.exceedLimit ).ToString() );
			_gearBurstLabel.text = SimBaseDataUtil.GetBaseData(gearData).gearBurstName;
			_nameLabel.text = SimBaseDataUtil.GetBaseData(gearData).name;
			
			if(SimBaseDataUtil.GetBaseData( gearData ).awake.Length > 0 )
			{
				// The ability name is looked up by the gear's awakeCount, which therefore has to
				// be a valid index into the awake array whenever that array is not empty.
				_abilityLabel.text = SimBaseDataUtil.GetBaseData( gearData ).awake[gearData.awakeCount].abilityName;
			}
			else
			{
				_abilityLabel.text = string.Empty;
			}
			
			SetupOrb( gearData );
		}
		
		
		private void SetupOrb( SimJsonGearData gearData )
		{
			// Each slot gets a frame sprite whose name ends in the base data's rarity for that
			// slot. An orb id of 0 marks an empty slot, which keeps its frame but gets no icon.
			for(int i = 0;i < gearData.orb.Length;i++)
			{
				_orbSprite[i].spriteName = "spr_orb_slot_s_"+SimBaseDataUtil.GetBaseData( gearData ).orbSlotRarity[i];
				
				if(gearData.orb[i].id == 0)
				{
					continue;
				}
				
				SimUIOrbIcon orb = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab" )
					.InstantiateAsChild( _orbRoot[ i ] ).GetComponent<SimUIOrbIcon>();
				
				orbIcon_[ i ] = orb;
				orbIcon_[ i ].Setup( gearData.orb[i] );
				
				orbIcon_[ i ].showType = false;
				orb = null;
			}
		}
	}
}
