/*
 * Shows the soul materials and gold needed for a gear's next awake stage, or for an orb level, in
 * a fixed set of inspector-assigned rows. Each Setup overload hides every row and then fills one
 * row per recipe entry by index. The Check methods compare those needs against owned souls or gold
 * and colour any shortfall red, so they go with the matching Setup. Each row is a SoulParam that
 * keeps its own soul icon.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
public class SimUIArousalSoul : MonoBehaviour
{

	private	GameObject		goIcon_;

	#region Member Variables
	[SerializeField]
	private UILabel			_labelNeedGold;		//必要ゴールド
	[SerializeField]
	private List<SoulParam>			_soulParam = new List<SoulParam>();
	#endregion

	#region MethodFields

	/// <summary>
	/// 魂表示の設定
	/// </summary>
	public void Setup ( SimJsonGearData gearData )
	{
		var baseData = SimBaseDataUtil.GetBaseData( gearData );
		// The panel describes the next stage, so awakeCount 1 reads awake[2].
		var nextCount = gearData.awakeCount + 1;
		
		foreach ( var soulData in _soulParam )
		{
			soulData._gameObject.SetActive( false );
		}

		if ( nextCount >= baseData.awake.Length )
		{
			// No next stage: with three stages and awakeCount 2, nextCount 3 is out of range, so
			// the rows stay hidden and the gold label is cleared.
			_labelNeedGold.text = string.Empty;
			return;
		}

		// Recipe entry i goes to row i, so a recipe must have no more entries than there are rows.
		for ( var i = 0 ; i < baseData.awake[nextCount].recipe.Length ; ++i )
		{
			_soulParam[i].Setup( baseData.awake[nextCount].recipe[i] );
		}

		_labelNeedGold.text = baseData.awake[nextCount].gold.ToString();
	}

	/// <summary>
	/// 魂の表示の設定(オーブ)
	/// </summary>
	public void Setup ( SimJsonOrbRecipeData recipeData , int level = 1 )
	{
		// The rows and gold come from the orb's level data for the given id and level, not from
		// recipeData itself.
		SimJsonOrbLevelBaseData orbBaseData = SimBaseDataUtil.GetOrbLevelBaseData( recipeData.id , level );
		
		//全ての魂のオブジェクトをOFF
		foreach ( var soulData in _soulParam )
		{
			soulData._gameObject.SetActive( false );
		}

		//必要な魂のオブジェクトをON
		for ( var i = 0 ; i < orbBaseData.recipe.Length ; ++i )
		{
			_soulParam[i].Setup( orbBaseData.recipe[i] );
		}
	
		_labelNeedGold.text = orbBaseData.gold.ToString();
	}

	public void Setup ( SimJsonRecipeData[] recipeData , int itemId = 0 , int level = 1 )
	{
		// The rows come from the passed recipe array, while the gold comes from the orb level data
		// for itemId and level.
		SimJsonOrbLevelBaseData orbBaseData = SimBaseDataUtil.GetOrbLevelBaseData( itemId , level );
		
		//全ての魂のオブジェクトをOFF
		foreach ( var soulData in _soulParam )
		{
			soulData._gameObject.SetActive( false );
		}

		//必要な魂のオブジェクトをON
		for ( var i = 0 ; i < recipeData.Length ; ++i )
		{
			_soulParam[i].Setup( recipeData[i] );
		}
	
		_labelNeedGold.text = orbBaseData.gold.ToString();
	}

	/// <summary>
	/// 魂の素材が足りているか判定
	/// </summary>
	public bool CheckRecipe ( SimJsonGearData gearData )
	{
		var baseData = SimBaseDataUtil.GetBaseData( gearData );
		// nextCount is the stage being checked; a fully released gear returns false, the same
		// result as a shortfall.
		var nextCount = gearData.awakeCount + 1;
		bool check = true;
		//最終解放済みなら判定しない
		if (nextCount >= baseData.awake.Length )
		return false;

		for ( var i = 0 ; i < baseData.awake[nextCount].recipe.Length ; ++i )
		{

			// Every entry is checked rather than stopping at the first, so each row that needs
			// more souls than are owned is marked red.
			if ( baseData.awake[nextCount].recipe[i].num > SimItemUtil.GetEquipSoulNumber( baseData.awake[nextCount].recipe[i].itemId ) )
			{
				_soulParam[i]._labelMySoul.color = Color.red;
				_soulParam[i]._labelMySoulText.color = Color.red;
				check = false;
			}
		}
		return check;
	}

	/// <summary>
	/// 魂の素材が足りているか判定(オーブ)
	/// </summary>
	public bool CheckRecipe ( SimJsonOrbRecipeData recipeData , int level = 1)
	{
		SimJsonOrbLevelBaseData orbBaseData = SimBaseDataUtil.GetOrbLevelBaseData( recipeData.id , level );
		bool check = true;
		for ( var i = 0 ; i < orbBaseData.recipe.Length ; ++i )
		{
			if ( orbBaseData.recipe[i].num > SimItemUtil.GetEquipSoulNumber( orbBaseData.recipe[i].itemId ) )
			{
				_soulParam[i]._labelMySoul.color = Color.red;
				_soulParam[i]._labelMySoulText.color = Color.red;
				check = false;
			}
		}
		return check;
	}

	/// <summary>
	/// 所持金が足りるか判定
	/// </summary>
	public bool CheckNeedGold ( SimJsonGearData gearData )
	{
		var baseData = SimBaseDataUtil.GetBaseData( gearData );
		var nextCount = gearData.awakeCount + 1;
		// Fails when the next stage costs more than the player's gold or costs 0; a fully released
		// gear also returns false.
		bool check = true;
		
		//最終解放済みなら判定しない
		if ( nextCount >= baseData.awake.Length )
		return false;

		//足りないならテキストの色変え
		if ( baseData.awake[nextCount].gold > SimParamManager.jsonHome.userParam.gold || baseData.awake[nextCount].gold == 0)
		{
			_labelNeedGold.color = Color.red;
			check = false;
		}

		return check;
	}

	/// <summary>
	/// 所持金が足りるか判定
	/// </summary>
	public bool CheckNeedGold ( SimJsonOrbRecipeData recipeData , int level = 1)
	{
		var orbData = SimBaseDataUtil.GetOrbLevelBaseData( recipeData.id , level );
		// Only a cost above the player's gold fails here; gold exactly equal to the cost passes.
		bool check = true;
		
		//足りないならテキストの色変え
		if ( orbData.gold > SimParamManager.jsonHome.userParam.gold )
		{
			_labelNeedGold.color = Color.red;
			check = false;
		}

		return check;
	}

	/// <summary>
	/// 効果発動の素材が足りているか判定
	/// </summary>
	public bool CheckRecipe ( SimJsonRecipeData[] recipeData , int level = 1)
	{
		bool check = true;
		for ( var i = 0 ; i < recipeData.Length ; ++i )
		{
			if ( recipeData[i].num > SimItemUtil.GetEquipSoulNumber( recipeData[i].itemId ) )
			{
				_soulParam[i]._labelMySoul.color = Color.red;
				_soulParam[i]._labelMySoulText.color = Color.red;
				check = false;
			}
		}
		return check;
	}

	/// <summary>
	/// 効果発動で所持金が足りるか判定
	/// </summary>
	public bool CheckNeedGold ( int gold , int level = 1)
	{
		bool check = true;
		
		//足りないならテキストの色変え
		if (gold > SimParamManager.jsonHome.userParam.gold )
		{
			_labelNeedGold.color = Color.red;
			check = false;
		}

		return check;
	}

	#endregion
	
	#region NestedTypes
	/// <summary>
	/// Serializable so each row's object and labels can be assigned in the inspector; _soulIcon is
	/// created at run time.
	/// </summary>
	[ System.Serializable ]
	private class SoulParam
	{
		private	SimUISoulIcon	_soulIcon = null;

		public	SimUISoulIcon	soulIcon { get { return _soulIcon; } }
		
		#region MemberVariable

		public	GameObject		_gameObject;

		public	UILabel			_labelNeedSoul;		//必要本数
		public  UILabel         _labelMySoulText;
		public	UILabel			_labelMySoul;		//自分が持っている本数
		public	UILabel			_labelName;			//魂の名称
		public	Transform		_soulTransform;		//魂を生成する位置
		#endregion	

		public void Setup ( SimJsonRecipeData recipeData )
		{
			var jsonSoulData = SimBaseDataUtil.GetSoulBaseData( recipeData.itemId );
			
			//ゲームオブジェクトのオンオフ
			_gameObject.SetActive( true );
			
			//必要本数
			_labelNeedSoul.text = recipeData.num.ToString();
			
			//魂の名称
			_labelName.text = jsonSoulData.name;
			
			//自分の魂を数える
			_labelMySoul.text = SimItemUtil.GetEquipSoulNumber( recipeData.itemId ).ToString();
			
			//魂の生成
			if ( _soulIcon == null )
			{
				// The icon is instantiated once per row and reused; each Setup only updates its
				// item ID.
				var go = SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab" ).InstantiateAsChild( _soulTransform );
				_soulIcon = go.GetComponent<SimUISoulIcon>();
			}
			_soulIcon.Setup( recipeData.itemId );
			
		}
	}
	#endregion

}

}
