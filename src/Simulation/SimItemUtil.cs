/*
 * Classifies item ids by kind (id / 10,000,000) into SimItemType and builds display names and
 * count strings from localized text. GetItemName dispatches on the type to the matching base-data
 * lookup. The count helpers choose a unit by type and, for plain items, by exact id, and place the
 * number before the unit in Japanese and after it in other languages. The possession helpers scan
 * the owned orbs and souls in SimParamManager.jsonEquipDatas, and use CheckEquipOrb to leave out
 * orbs already placed in any owned gear.
 */
using DRAROTEC;
using System;

namespace Simulation {
    public class SimItemUtil {

        public static int GetItemBaseId( int itemId ) {
            return( itemId % 10000000 );
        }

        public static int GetItemKind( int itemId ) {
            return( itemId / 10000000 );
        }

        public static int GetItemId( int kind, int itemId ) {
            // Keeps the base id and replaces the kind. Example: kind 3 with item 60000042 gives
            // 30000042.
            return( kind * 10000000 + GetItemBaseId( itemId ) );
        }


        public static SimItemType GetItemType( int itemId ) {
            // Kinds 1–2 are items, 3 orbs, 4–5 souls, 6 recipes, 100–129 gear and 130–169
            // monsters. Every other kind, including 0 and negatives, is None.
            int kind = GetItemKind( itemId );
            if ( ( kind == 1 ) || ( kind == 2 ) ) {
                return( SimItemType.Item );
            } else if ( kind == 3 ) {
                return( SimItemType.Orb );
            } else if ( ( kind == 4 ) || ( kind == 5 ) ) {
                return( SimItemType.Soul );
            } else if ( kind == 6 ) {
                return( SimItemType.Recipe );
            } else if ( ( kind >= 100 ) && ( kind <= 129 ) ) {
                return( SimItemType.Gear );
            } else if ( ( kind >= 130 ) && ( kind <= 169 ) ) {
                return( SimItemType.Monster );

            }

            return( SimItemType.None );
        }

        public static string GetItemName( int itemId ) {
            SimItemType type = GetItemType( itemId );

            switch ( type ) {
                case SimItemType.Item: {
                        // The text key is item_ followed by GetItemPostFix, so an item id that has
                        // no postfix looks up the bare key item_.
                        return( SysTextData.GetText( "item_" + GetItemPostFix( itemId ) ) );
                    }
                case SimItemType.Gear: {
                        SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData( itemId );
                        if ( gearBaseData != null ) {
                            return( gearBaseData.name );
                        }
                        break;
                    }
                case SimItemType.Monster: {
                        SimJsonMonsterBaseData monsterBaseData = SimBaseDataUtil.GetMonsterBaseData( itemId );
                        if ( monsterBaseData != null ) {
                            return( monsterBaseData.name );
                        }
                        break;
                    }
                case SimItemType.Orb: {
                        SimJsonOrbBaseData orbBaseData = SimBaseDataUtil.GetOrbBaseData( itemId );
                        if ( orbBaseData != null ) {
                            return( orbBaseData.name );
                        }
                        break;
                    }
                case SimItemType.Recipe: {
                        // レシピの場合は結果品のBaseIDになっている
                        int orbId = GetItemId( 3, GetItemBaseId( itemId ) );
                        SimJsonOrbBaseData orbBaseData = SimBaseDataUtil.GetOrbBaseData( orbId );
                        if ( orbBaseData != null ) {
                            return( SysTextData.GetText( "equip_orb_recipe", orbBaseData.name ) );
                        }
                        break;
                    }
                case SimItemType.Soul: {
                        SimJsonSoulBaseData SimJsonSoulBaseData = SimBaseDataUtil.GetSoulBaseData( itemId );
                        if ( SimJsonSoulBaseData != null ) {
                            return( SimJsonSoulBaseData.name );
                        }
                        break;
                    }
            }
            // Reached for type None or when a lookup finds no base data; the message includes the
            // raw id.
            return( "エラー：不明なアイテム" + itemId );
        }


        /// <summary>
        /// Reads the type field of the gear's base data rather than the kind digits of the id.
        /// Types other than 111–115, or an unknown gear, give the error text.
        /// </summary>
        public static string GetGearType( int itemId ) {
            SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData( itemId );
            if ( gearBaseData == null ) {
                return( "エラー：不明な武器" );
            }
            switch ( gearBaseData.type ) {
                case 111: return( SysTextData.GetText( "weapon_sword" ) );
                case 112: return( SysTextData.GetText( "weapon_lance" ) );
                case 113: return( SysTextData.GetText( "weapon_hammer" ) );
                case 114: return( SysTextData.GetText( "weapon_dagger" ) );
                case 115: return( SysTextData.GetText( "weapon_bow" ) );
                default: return( "エラー：不明な武器" );
            }
        }

        // 個数表示を行う
        public static string GetItemNum( int itemId, int itemNum ) {
            // The number is formatted with ToString before the unit is chosen.
            return( GetItemUnit( itemId, itemNum.ToString() ) );
        }

        /// <summary>
        /// Plain items take a unit chosen by exact id. Gear, orbs, souls and recipes take the
        /// item_count_ko unit, and monsters and None return an empty string. With the default empty
        /// itemNum, the result is just the unit.
        /// </summary>
        public static string GetItemUnit( int itemId, string itemNum = "" ) {
            SimItemType type = GetItemType( itemId );

            if ( type == SimItemType.Item ) {
                switch ( itemId ) {
                    case 20000001:
                    case 20000004:
                    case 20000005:
                    case 20000006:
                    case 10000002:                                  // 強化素材（錬金）
                    case 10000004: {                                // 装備加工用素材
                            if ( SysLanguageSetting.language == SysLanguage.Japanese ) {
                                return itemNum + SysTextData.GetText( "item_count_ko" );
                            } else {
                                return SysTextData.GetText( "item_count_ko" ) + itemNum;
                            }
                        }
                    case 20000002:                                  // 納品アイテム
                    case 20000003:                                  // 高難度納品アイテム
                    case 10000003:                                  // ハンターメダル
                    case 10000005: {                                // 報酬用大会メダル
                            if ( SysLanguageSetting.language == SysLanguage.Japanese ) {
                                return itemNum + SysTextData.GetText( "item_count_mai" );
                            } else {
                                return SysTextData.GetText( "item_count_mai" ) + itemNum;
                            }
                        }
                    // Gold always puts the number before the unit, whatever the language.
                    case 10000001: {                                // お金
                            return itemNum + SysTextData.GetText( "item_count_gold" );
                        }
                    // Unlisted plain item ids return an empty string, which drops the number as
                    // well.
                    default: {
                            return( string.Empty );
                        }
                }
            } else if ( type == SimItemType.Gear || type == SimItemType.Orb || type == SimItemType.Soul || type == SimItemType.Recipe ) {
                if ( SysLanguageSetting.language == SysLanguage.Japanese ) {
                    return itemNum + SysTextData.GetText( "item_count_ko" );
                } else {
                    return SysTextData.GetText( "item_count_ko" ) + itemNum;
                }
            }
            else {
                return( string.Empty );
            }
        }

        /// <summary>
        /// Applies the same language ordering rule to any text key.
        /// </summary>
        public static string GetItemUnit2( string itemNum, string textKey ) {
            if ( SysLanguageSetting.language == SysLanguage.Japanese ) {
                return itemNum + SysTextData.GetText( textKey );
            } else {
                return SysTextData.GetText( textKey ) + itemNum;
            }
        }

        /// <summary>
        /// Maps each fixed item id to the suffix of its item_ text key; any other id gives an empty
        /// string.
        /// </summary>
        public static string GetItemPostFix( int itemId ) {
            switch ( itemId ) {
                case 10000001: {            // ゴールド
                        return( "gold" );
                    }
                case 10000002: {            // 強化素材（錬金）
                        return( "gear_rainbow" );
                    }
                case 10000003: {            // ハンターメダル
                        return( "hunter_medal" );
                    }
                case 10000004: {            // 装備加工用素材
                        return( "gear_silver" );
                    }
                case 10000005: {            // 報酬用大会メダル
                        return( "competition_medal" );
                    }
                case 20000001: {
                        return( "stamina" );
                    }
                case 20000002: {            // 納品アイテム
                        return( "permit" );
                    }
                case 20000003: {            // 高難度納品アイテム
                        return( "ticket" );
                    }
                case 20000004: {
                        return( "key_gold" );
                    }
                case 20000005: {
                        return( "key_platinum" );
                    }
                case 20000006: {
                        return( "orb_remove" );
                    }
                default: {
                        return( String.Empty );
                    }
            }
        }

        /// <summary>
        /// Only four ids have a short suffix; every other id gives an empty string.
        /// </summary>
        public static string GetItemPostFixMini( int itemId ) {
            switch ( itemId ) {
                case 10000002: {            // 強化素材（錬金）
                        return( "haguruma" );
                    }
                case 10000003: {            // ハンターメダル
                        return( "huntermedal" );
                    }
                case 10000005: {            // 報酬用大会メダル
                        return( "competition_medal" );
                    }
                case 20000003: {            // 高難度納品アイテム
                        return( "ticket" );
                    }
                default: {
                        return( String.Empty );
                    }
            }
        }

        // ここから下は、所持数を見る
        public static int GetEquipSoulNumber( int soulId ) {
            // Returns num from the first owned soul entry with this id, or 0 when none is owned.
            foreach ( var equipedSoul in SimParamManager.jsonEquipDatas.soul ) {
                if ( equipedSoul.id == soulId ) {
                    return equipedSoul.num;
                }
            }

            return 0;
        }

        /// <summary>
        /// Each owned orb is its own entry, so possession is the count of entries that match both
        /// id and level, not a stored quantity.
        /// </summary>
        public static int GetOrbPossession( int orbId, int level ) {
            int num = 0;
            foreach ( var orbData in SimParamManager.jsonEquipDatas.orb ) {
                if ( orbData.id == orbId && orbData.level == level ) {
                    ++num;
                }
            }

            return num;
        }

        /// <summary>
        /// Like GetOrbPossession, but it skips orbs that CheckEquipOrb finds in any owned gear.
        /// Each orb costs a scan of every gear's slots.
        /// </summary>
        public static int GetNoneEquipPossession( int orbId, int level ) {
            int num = 0;
            foreach ( var orbData in SimParamManager.jsonEquipDatas.orb ) {
                if ( orbData.id == orbId && orbData.level == level ) {
                    if ( CheckEquipOrb( orbData.uniqueId ) != null ) {
                        continue;
                    } else {
                        ++num;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Also skips orbs already in gearData's own slots, so orbs placed on a gearData that is
        /// not among the owned gear are excluded too.
        /// </summary>
        public static int GetNoneEquipPossession( int orbId, int level, SimJsonGearData gearData ) {
            int num = 0;
            foreach ( var orbData in SimParamManager.jsonEquipDatas.orb ) {
                if ( orbData.id == orbId && orbData.level == level ) {
                    if ( isEquipTryOrb( gearData, orbData.uniqueId ) ) {
                        continue;
                    }
                    if ( CheckEquipOrb( orbData.uniqueId ) != null ) {
                        continue;
                    } else {
                        ++num;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// 指定OrbがどこかのGearに装備済みか確認する
        /// </summary>
        /// <param name="orbUniqueId"></param>
        /// <returns> 装備しているGear. なければnullを返す.</returns>
        public static SimJsonGearData CheckEquipOrb( long orbUniqueId ) {
            foreach ( var gear in SimParamManager.jsonEquipDatas.gear ) {
                foreach ( var orb in gear.orb ) {
                    // Empty slots hold uniqueId 0 and are skipped, so an empty slot never counts
                    // as a match. The first gear holding the orb is returned.
                    if ( orb.uniqueId == 0 ) {
                        continue;
                    }
                    if ( orb.uniqueId == orbUniqueId ) {
                        return gear;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A plain membership test over the slots of the given gear only.
        /// </summary>
        static bool isEquipTryOrb( SimJsonGearData gearData, long orbUniqueId ) {
            foreach ( var orb in gearData.orb ) {
                if ( orb.uniqueId == orbUniqueId ) {
                    return true;
                }
            }
            return false;
        }
    }
}
