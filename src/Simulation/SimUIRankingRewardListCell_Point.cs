/*
 * Displays one point reward: the reward name and amount, the points needed, and an icon chosen by
 * item kind, plus dark and clear overlays once the reward is reached. Assigning Data redraws the
 * cell. Gear, orb, soul and recipe rewards each use their own icon object, which is created from a
 * prefab under _transIconPos the first time that kind appears and is reused after that. Plain
 * items use a sprite instead, and for each listed kind the other icons are hidden so only one
 * shows.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingRewardListCell_Point : SimUIRankingRewardListCell
	{
		public class CellData
		{
			public CellData( SimJsonRankingPointRewardData rData, bool bClear, int sortValue )
			{
				_point = rData.point;
				_item = new SimUIRankingRewardListCell.RewardItem( rData.pointReward );
				_is_clear = bClear;
				_sort_value = sortValue;
			}

			public int _point;
			public SimUIRankingRewardListCell.RewardItem _item;
			public bool _is_clear;
			public int _sort_value;

			public int getSortValue()
			{
				// Cleared rewards gain 100, which keeps them apart from uncleared ones as long as
				// sort values stay below 100; for example, 5 becomes 105 once cleared.
				return _sort_value + ( _is_clear ? 100 : 0 );
			}
		}

		private CellData _CellData;

		[SerializeField] private UILabel _labelName;
		[SerializeField] private UILabel _labelNum;
		[SerializeField] private UILabel _labelPoint;
		[SerializeField] private UILabel _labelRewardName;
		[SerializeField] private UILabel _labelRewardNum;
		[SerializeField] private UISprite _sprRewardIcon;
		[SerializeField] private UISprite _sprBlack;
		[SerializeField] private UISprite _sprClear;

		[SerializeField] private Transform _transIconPos;
		[SerializeField] private GameObject _prefabGearIcon;
		[SerializeField] private GameObject _prefabOrbRecipeIcon;
		[SerializeField] private GameObject _prefabOrbIcon;
		[SerializeField] private GameObject _prefabSoulIcon;

		SimUIGearIcon _gearIcon;
		SimUIOrbIcon _orbIcon;
		SimUIRecipeIcon _orbRecipeIcon;
		SimUISoulIcon _soulIcon;

		string _format_name;
		string _format_num;
		string _format_point;

		public CellData Data
		{
			get { return _CellData; }
			set
			{
				_CellData = value;
				UpdateDisp();
			}
		}

		public override void UpdateDisp()
		{
			// Each label's first text is captured as its format template, because the writes below
			// overwrite the labels.
			if ( _format_name.IsNullOrEmpty() )
			{
				_format_name = _labelName.text;
			}

			if ( _format_num.IsNullOrEmpty() )
			{
				_format_num = _labelNum.text;
			}

			if ( _format_point.IsNullOrEmpty() )
			{
				_format_point = _labelPoint.text;
			}

			SimUIRankingRewardListCell.RewardItem item = this._CellData._item;
			_labelName.text = string.Format( _format_name, item._name );
			_labelNum.text = string.Format( _format_num, item._num.ToString() );
			_labelPoint.text = string.Format( _format_point, this._CellData._point.ToString() );

			// The amount is also written unformatted into the reward amount label.
			_labelRewardNum.text = item._num.ToString();

			SimItemType kind = SimItemUtil.GetItemType( item._itemID );

			// A kind not listed below leaves the icons as the previous data left them; only the
			// overlays change.
			switch( kind )
			{
			case SimItemType.Gear:
				//(武器、防具、アクセサリは、個別アイコン)
				if( _gearIcon == null )
				{
					// Created once per cell and kept; later gear rewards only reactivate it.
					_gearIcon = _prefabGearIcon.InstantiateAsChild( _transIconPos ).GetComponent< SimUIGearIcon >();
				}
				if( _gearIcon != null )
				{
					_gearIcon.gameObject.SetActive( true );
				}
				if( _orbIcon != null )
				{
					_orbIcon.gameObject.SetActive( false );
				}
				if( _orbRecipeIcon != null )
				{
					_orbRecipeIcon.gameObject.SetActive( false );
				}
				if( _soulIcon != null )
				{
					_soulIcon.gameObject.SetActive( false );
				}
				_sprRewardIcon.gameObject.SetActive( false );
				// Builds gear data from the item ID and parameter; when that returns null, the
				// icon is set up in its secret form instead.
				SimJsonGearData gearData = SimGearLevelUtil.CreateGearData( item._itemID, item._param );
				if( gearData != null )
				{
					SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetBaseData( gearData );
					_gearIcon.Setup( gearData, false );
					_gearIcon.showLabel = SimUIGearIcon.IconLabel.Level | SimUIGearIcon.IconLabel.Rarity;
					_gearIcon.isFavorite = false;
				}
				else
				{
					_gearIcon.SetupSecret();
				}
				break;
			case SimItemType.Orb:
				//(オーブは、個別アイコン)
				if( _orbIcon == null )
				{
					_orbIcon = _prefabOrbIcon.InstantiateAsChild( _transIconPos ).GetComponent< SimUIOrbIcon >();
				}
				if( _orbIcon != null )
				{
					_orbIcon.gameObject.SetActive( true );
				}
				if( _orbRecipeIcon != null )
				{
					_orbRecipeIcon.gameObject.SetActive( false );
				}
				if( _soulIcon != null )
				{
					_soulIcon.gameObject.SetActive( false );
				}
				if( _gearIcon != null )
				{
					_gearIcon.gameObject.SetActive( false );
				}
				_sprRewardIcon.gameObject.SetActive( false );
				SimJsonOrbBaseData OrbBaseData = SimBaseDataUtil.GetOrbBaseData( item._itemID );
				if( OrbBaseData != null )
				{
					// The icon is set up only when orb base data exists for the ID; otherwise it
					// keeps whatever it showed before.
					_orbIcon.Setup( OrbBaseData.id, item._param );
				}
				break;
			case SimItemType.Soul:
				//(ソウルは、個別アイコン)
				if( _soulIcon == null )
				{
					_soulIcon = _prefabSoulIcon.InstantiateAsChild( _transIconPos ).GetComponent< SimUISoulIcon >();
				}
				if( _soulIcon != null )
				{
					_soulIcon.gameObject.SetActive( true );
				}
				if( _orbIcon != null )
				{
					_orbIcon.gameObject.SetActive( false );
				}
				if( _orbRecipeIcon != null )
				{
					_orbRecipeIcon.gameObject.SetActive( false );
				}
				if( _gearIcon != null )
				{
					_gearIcon.gameObject.SetActive( false );
				}
				_sprRewardIcon.gameObject.SetActive( false );
				SimJsonSoulBaseData SoulBaseData = SimBaseDataUtil.GetSoulBaseData( item._itemID );
				if( SoulBaseData != null )
				{
					// Skipped when no soul base data exists for the ID, leaving the icon's
					// previous content.
					_soulIcon.Setup( SoulBaseData.id );
				}
				break;
			case SimItemType.Recipe:
				//(オーブレシピは、個別アイコン)
				if( _orbRecipeIcon == null )
				{
					_orbRecipeIcon = _prefabOrbRecipeIcon.InstantiateAsChild( _transIconPos ).GetComponent< SimUIRecipeIcon >();
				}
				if( _orbRecipeIcon != null )
				{
					_orbRecipeIcon.gameObject.SetActive( true );
				}
				if( _orbIcon != null )
				{
					_orbIcon.gameObject.SetActive( false );
				}
				if( _soulIcon != null )
				{
					_soulIcon.gameObject.SetActive( false );
				}
				if( _gearIcon != null )
				{
					_gearIcon.gameObject.SetActive( false );
				}
				_sprRewardIcon.gameObject.SetActive( false );
				// The recipe is checked against orb base data under an ID built from the orb ID
				// type and the recipe's item ID. Only when that orb exists is the recipe icon set
				// up with the recipe's own item ID.
				int OrbBaseData_RecipeID = SimItemUtil.GetItemId( GameDef.ID_TYPE_ORB, item._itemID );
				SimJsonOrbBaseData OrbBaseData_Recipe = SimBaseDataUtil.GetOrbBaseData( OrbBaseData_RecipeID );
				if( OrbBaseData_Recipe != null )
				{
					_orbRecipeIcon.Setup( item._itemID );
				}
				break;
			case SimItemType.Item:
				_sprRewardIcon.gameObject.SetActive( true );
				if( _gearIcon != null ) _gearIcon.gameObject.SetActive( false );
				if( _orbIcon != null ) _orbIcon.gameObject.SetActive( false );
				if( _orbRecipeIcon != null ) _orbRecipeIcon.gameObject.SetActive( false );
				if( _soulIcon != null ) _soulIcon.gameObject.SetActive( false );
				// The sprite name is a fixed prefix followed by the item's postfix.
				_sprRewardIcon.spriteName = "item_icon_" + SimItemUtil.GetItemPostFix( item._itemID );
				break;
			}

			// Both overlays follow the cleared flag, so a reached reward is darkened and marked.
			this._sprBlack.gameObject.SetActive( this._CellData._is_clear );
			this._sprClear.gameObject.SetActive( this._CellData._is_clear );
		}
	}
}
