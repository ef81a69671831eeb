/*
 * Fills placeholder slots with drop item icons, walking BattleContext.Instance as (item id, value)
 * pairs in order and placing one icon per slot. Specific item ids get a fixed icon on the first
 * chip prefab. All other ids are grouped by id range onto the second prefab, with a sprite picked
 * by the pair's second value.
 */
using System;
using Rpg.Battle.Data;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle
{
	public static class DropItemUtils
	{
		public static void PlaceDropItems( Transform[] placeHolders )
		{
			GameObject prefab1 = BattleResources.Instance.GetPrefab( BattleResources.UIModelPath( "ItemIconChip1" ) );
			GameObject prefab2 = BattleResources.Instance.GetPrefab( BattleResources.UIModelPath( "ItemIconChip2" ) );

			// Counts the slots used so far; drops beyond the number of placeholders are not shown.
			int index = 0;

			foreach( Tuple<int, int> dropItem in BattleContext.Instance ){
				if( index >= placeHolders.Length ){
					break;
				}

				switch(dropItem.Value1){
				case ItemDef.GEAR_RAINBOW:
					// ルビー
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_gear_rainbow" );
					break;
				case ItemDef.GEAR_SILVER:
					// 銀歯車
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_gear_silver" );
					break;
				case ItemDef.POT_STAMINA:
					// スタミナ
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_stamina" );
					break;
				case ItemDef.GACHA_PREMIUM:
					// チケット
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_ticket" );
					break;
				case ItemDef.KEY_GOLD:
					// ゴールドの鍵
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_key_gold" );
					break;
				case ItemDef.KEY_PLATINUM:
					// プラチナの鍵
					PlaceItemChip( prefab1, placeHolders[index], "item_icon_key_platinum" );
					break;
				default:
					// Integer division by ID_TYPE_DIV yields the id's category, and ids in no
					// listed category are treated as equipment.
					switch(dropItem.Value1 / GameDef.ID_TYPE_DIV)
					{
					case GameDef.ID_TYPE_ORB:
						// 宝玉
						PlaceItemChip( prefab2, placeHolders[index], ( dropItem.Value2 < 1 ) ? "spr_orb_1" : ( (dropItem.Value2 < 2 ) ? "spr_orb_2" : "spr_orb_3") );
						break;
					case GameDef.ID_TYPE_SOUL_CLASSIS:
					case GameDef.ID_TYPE_SOUL_MONSTER:
						// 魂
						PlaceItemChip( prefab2, placeHolders[index], ( dropItem.Value2 < 1 ) ? "spr_soul_1" : ( (dropItem.Value2 < 2 ) ? "spr_soul_2" : "spr_soul_3") );
						break;
					case GameDef.ID_TYPE_ORB_RECEIPT:
						// レシピ
						PlaceItemChip( prefab2, placeHolders[index], ( dropItem.Value2 < 1 ) ? "spr_recipe_1" : ( (dropItem.Value2 < 2 ) ? "spr_recipe_2" : "spr_recipe_3") );
						break;
					default:
						// 装備アイテム
						PlaceItemChip( prefab2, placeHolders[index], ( dropItem.Value2 < 1 ) ? "spr_gear_1" : ( (dropItem.Value2 < 2 ) ? "spr_gear_2" : "spr_gear_3") );
						break;
					}
					break;
				}

				index++;
			}
		}

		private static void PlaceItemChip( GameObject prefab, Transform parent, string spriteName )
		{
			// If instantiation yields nothing or the object has no UISprite, the slot is left
			// without a sprite change.
			GameObject newObj = prefab.InstantiateAsChild( parent );
			if( newObj != null ){
				UISprite sprite = newObj.GetComponent<UISprite>();
				if( sprite != null ){
					sprite.spriteName = spriteName;
				}
			}
		}
	}
}
