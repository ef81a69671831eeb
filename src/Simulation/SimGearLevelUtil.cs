/*
 * Computes gear stats at a given level from the master data in SimParamManager.jsonGameBaseData,
 * and works out level caps, experience thresholds and how far a given amount of experience raises
 * a gear. CreateGearData finds the gear's base entry and fills each stat through GetParam.
 * GetParam uses getLevelParam_ to pick the base stat and a growth curve of four coefficients, then
 * evaluates them in calculationCore_. Weapons get power and critical, other gear gets hp, and
 * elemental stats use attack curves for weapons and defence curves otherwise. getLevelExp_ walks
 * levels upward using getLimitLevelExp and getLimitLevelMax. Every method reads the shared static
 * master data, so it must be loaded before any call.
 */
using System;
using DRAROTEC;

namespace Simulation {
    public class SimGearLevelUtil {

        /// <summary>
        /// Returns null when gearId is not in gearBase; otherwise it returns a new object with
        /// every listed stat computed at the given level. Stat fields that a branch does not set
        /// keep their default values.
        /// </summary>
        public static SimJsonGearData CreateGearData( int gearId, int level ) {
            SimJsonGearBaseData gearBaseData = SimParamManager.jsonGameBaseData.gearBase.Find( p => p.id == gearId );
            if ( gearBaseData == null ) {
                return null;
            }

            // IsWeapon treats gear kinds 110 and above as weapons. Weapons get power and critical
            // but no hp, and armor gets hp but neither of the other two.
            if ( SimHunterUtil.IsWeapon( gearId ) ) {
                return new SimJsonGearData() {
                    id = gearId,
                    level = level,
                    power = GetParam( gearBaseData, level, SimGearLevelParamType.Power ),
                    critical = GetParam( gearBaseData, level, SimGearLevelParamType.Critical ),
                    fire = GetParam( gearBaseData, level, SimGearLevelParamType.Fire ),
                    water = GetParam( gearBaseData, level, SimGearLevelParamType.Water ),
                    wood = GetParam( gearBaseData, level, SimGearLevelParamType.Wood ),
                    light = GetParam( gearBaseData, level, SimGearLevelParamType.Light ),
                    dark = GetParam( gearBaseData, level, SimGearLevelParamType.Dark ),
                };
            }
            else {
                return new SimJsonGearData() {
                    id = gearId,
                    level = level,
                    hp = GetParam( gearBaseData, level, SimGearLevelParamType.HP ),
                    fire = GetParam( gearBaseData, level, SimGearLevelParamType.Fire ),
                    water = GetParam( gearBaseData, level, SimGearLevelParamType.Water ),
                    wood = GetParam( gearBaseData, level, SimGearLevelParamType.Wood ),
                    light = GetParam( gearBaseData, level, SimGearLevelParamType.Light ),
                    dark = GetParam( gearBaseData, level, SimGearLevelParamType.Dark ),
                };
            }
        }

        /// <summary>
        /// Id-based overload; unlike CreateGearData, it returns 0 instead of null when the id is
        /// unknown.
        /// </summary>
        public static int GetParam( int gearId, int level, SimGearLevelParamType type ) {
            SimJsonGearBaseData gearBaseData = SimParamManager.jsonGameBaseData.gearBase.Find( p => p.id == gearId );
            if ( gearBaseData == null ) {
                return 0;
            }
            return GetParam( gearBaseData, level, type );
        }

        /// <summary>
        /// The curve's param[0..3] become a, b, c and d of the formula, and the gear's base stat
        /// becomes the multiplier e. The curve array therefore needs at least four entries.
        /// </summary>
        public static int GetParam( SimJsonGearBaseData gearBaseData, int level, SimGearLevelParamType type ) {
            float d;
            float[] param;
            getLevelParam_( gearBaseData, type, SimHunterUtil.IsWeapon( gearBaseData.id ), out d, out param );
            return calculationCore_( level, param[0], param[1], param[2], param[3], d );
        }

        /// <summary>
        /// Outputs the gear's base value for the stat type in d and, in param, the coefficients of
        /// the curve whose growth matches the gear's growth. The curve table depends on the stat
        /// type and, for elements, on whether the gear is a weapon.
        /// </summary>
        public static void getLevelParam_( SimJsonGearBaseData baseData, SimGearLevelParamType type, bool isWeapon, out float d, out float[] param ) {
            SimJsonLevelBaseData levelBaseData = SimParamManager.jsonGameBaseData.levelBaseData;
            // 上方、下方修正 
            SimJsonLevelCalcData[] calcData = null;

            switch ( type ) {
                case SimGearLevelParamType.Power:
                // The default case shares the Power branch, so any type value not listed here
                // reads the power stat and the power curve.
                default:
                    d = baseData.power;
                    calcData = levelBaseData.power;
                    break;
                case SimGearLevelParamType.Critical:
                    d = baseData.critical;
                    calcData = levelBaseData.critical;
                    break;
                case SimGearLevelParamType.HP:
                    d = baseData.hp;
                    calcData = levelBaseData.hp;
                    break;
                case SimGearLevelParamType.Fire:
                    d = baseData.fire;
                    // The same element reads a different curve table for weapons (attack) and
                    // armor (defence), so one element value grows differently on each.
                    calcData = isWeapon ? levelBaseData.attack : levelBaseData.defence;
                    break;
                case SimGearLevelParamType.Water:
                    d = baseData.water;
                    calcData = isWeapon ? levelBaseData.attack : levelBaseData.defence;
                    break;
                case SimGearLevelParamType.Wood:
                    d = baseData.wood;
                    calcData = isWeapon ? levelBaseData.attack : levelBaseData.defence;
                    break;
                case SimGearLevelParamType.Light:
                    d = baseData.light;
                    calcData = isWeapon ? levelBaseData.attack : levelBaseData.defence;
                    break;
                case SimGearLevelParamType.Dark:
                    d = baseData.dark;
                    calcData = isWeapon ? levelBaseData.attack : levelBaseData.defence;
                    break;
            }

            // Picks the curve entry whose growth field equals the gear's growth value and hands
            // its coefficient array back to the caller.
            param = calcData.Find( p => p.growth == baseData.growth ).param;
        }

        /// <summary>
        /// Evaluates (a + (level-1)^b * c + (level-1) * d) * e and truncates the result to int.
        /// Example: with a=1, b=2, c=0.5, d=0.25, e=100 and level 3, the sum is 1 + 4*0.5 + 2*0.25
        /// = 3.5, which gives 350.
        /// </summary>
        static int calculationCore_( int level,
                                     float a,
                                     float b,
                                     float c,
                                     float d,
                                     float e ) {
            // Math.Pow works in double precision and its result is cast back to float. At level 1
            // the base is 0, so for a positive b the power term is 0 and the stat is a * e.
            float val = a + ( float )Math.Pow( level - 1, b ) * c + ( level - 1 ) * d;
            val = val * e;
            // The cast truncates toward zero, so 349.9 becomes 349.
            return ( int )val;
        }

        /// <summary>
        /// Returns the level the gear would reach if getExp were added to gearData.exp, starting
        /// from gearData.level; gearData itself is not changed. getLimitLevelExp is read as the
        /// accumulated experience needed to pass each level. Example: level 1, exp 0, thresholds
        /// 100 at level 1 and 250 at level 2, getExp 200. The first pass spends 100 and moves to
        /// level 2; the second needs 150 but only 100 remains, so the result is 2. A getExp of 0 or
        /// less skips the loop and returns the current level.
        /// </summary>
        public static int getLevelExp_( SimJsonGearData gearData, int getExp ) {
            //付与可能経験値
            int fullGetExp = getExp;
            //現在レベルの累積経験値
            int exp = gearData.exp;
            //現在レベル
            int maxLevel = gearData.level;
            // レベルMAXの場合、通らないようにする
            // 武器・防具の１レベル毎必要経験値算出
            // サーバーから渡された真の経験値を上限に加算していく
            var level = gearData.level;
            while ( fullGetExp > 0 ) {
                // 次のレベルに上がるまでに必要な経験値
                int needNextLevelUpExp = getLimitLevelExp( level, SimBaseDataUtil.GetBaseData( gearData ).rarity ) - exp;
                maxLevel = level;
                // The cap is checked before the experience, so gear already at or above its cap
                // for the current exceedLimit returns its level whatever experience remains.
                // Rarities outside 1–6 get a cap of 0 and stop here at once.
                if ( getLimitLevelMax( SimBaseDataUtil.GetBaseData( gearData ), gearData.exceedLimit ) <= level ) {
                    break;
                }

                // 初めに必要経験値が足りているか確認するので、更新前に入る
                if ( needNextLevelUpExp - fullGetExp > 0 ) {
                    break;
                }
                // fullGetExp-=（次レベルに必要な経験値）
                fullGetExp -= needNextLevelUpExp;
                // exp+=（次レベルに必要な経験値）
                exp += needNextLevelUpExp;
                // 次のレベルで再計算するためにlevelを上昇
                level++;
                // Updated after level++ so that when the loop ends because the experience runs
                // out, the new level is the one returned.
                maxLevel = level;
            }
            return maxLevel;
        }

        public static int getLimitLevelMax( SimJsonGearBaseData baseDtata, int limit = 0 ) {
            // Picks the level cap from a table for rarity 1–6 and the gear's purpose, checking
            // sell, then exp, then evolve, and otherwise using the standard table. limit indexes
            // that table, so it must be a valid index or the array access throws.
            switch ( baseDtata.rarity ) {
                case 1:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax1Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax1Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax1Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax1[limit];
                case 2:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax2Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax2Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax2Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax2[limit];
                case 3:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax3Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax3Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax3Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax3[limit];
                case 4:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax4Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax4Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax4Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax4[limit];
                case 5:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax5Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax5Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax5Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax5[limit];
                case 6:
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_SELL ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax6Gold[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax6Exp[limit];
                    }
                    if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EVOLVE ) {
                        return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax6Evolve[limit];
                    }
                    return SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax6[limit];
            }
            // Any rarity outside 1–6 has no cap table and yields 0.
            return 0;
        }

        /// <summary>
        /// Builds gear data at the cap for the given limit index by chaining the cap lookup into
        /// CreateGearData.
        /// </summary>
        public static SimJsonGearData CreateLevelMaxGearData( int gearId, int limit = 0 ) {
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetGearBaseData( gearId );
            int limitLevelMax = getLimitLevelMax( baseData, limit );
            return CreateGearData( gearId, limitLevelMax );
        }

        /// <summary>
        /// Reads the experience threshold for a level from the table for the given rarity; level
        /// must be a valid index. Any other rarity yields 0.
        /// </summary>
        public static int getLimitLevelExp( int level, int rarity ) {
            switch ( rarity ) {
                case 1:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel1[level];
                case 2:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel2[level];
                case 3:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel3[level];
                case 4:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel4[level];
                case 5:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel5[level];
                case 6:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearLevel6[level];
            }
            return 0;
        }

        /// <summary>
        /// Returns the experience this gear is worth. Exp-purpose gear gives its fixed base exp.
        /// Other gear reads the per-rarity table at its level, using the cap at exceedLimitMax.
        /// Example: with a cap of 50, level 55 reads index 49, while level 50 is left unchanged and
        /// reads index 50.
        /// </summary>
        public static int getGearExp( SimJsonGearBaseData baseDtata, int level ) {
            if ( baseDtata.purpose == GameDef.GEAR_PURPOSE_EXP ) {
                return baseDtata.exp;
            }
            int limitLevelMax = getLimitLevelMax( baseDtata, baseDtata.exceedLimitMax );
            if ( level > limitLevelMax ) {
                level = ( limitLevelMax - 1 );
            }
            switch ( baseDtata.rarity ) {
                case 1:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp1[level];
                case 2:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp2[level];
                case 3:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp3[level];
                case 4:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp4[level];
                case 5:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp5[level];
                case 6:
                    return SimParamManager.jsonGameBaseData.levelBaseData.gearExp6[level];
            }
            // Rarities outside 1–6 are worth 0 experience.
            return 0;
        }

        /// <summary>
        /// Adds orbGear's orb bonus fields into gearData in place and returns the same instance.
        /// Weapons gain power and critical bonuses, other gear gains hp, and both gain all five
        /// element bonuses. Calling it twice adds the bonuses twice.
        /// </summary>
        public static SimJsonGearData OrbPlusGear( SimJsonGearData gearData, SimJsonGearData orbGear ) {
            if ( SimHunterUtil.IsWeapon( gearData.id ) ) {
                gearData.power += orbGear.powerPlusOrb; //ｵｰﾌﾞ装備時加算：威力
                gearData.critical += orbGear.criticalPlusOrb; //ｵｰﾌﾞ装備時加算：会心
            }
            else {
                gearData.hp += orbGear.hpPlusOrb; //ｵｰﾌﾞ装備時加算：HP
            }

            gearData.fire += orbGear.firePlusOrb; //ｵｰﾌﾞ装備時加算：火
            gearData.water += orbGear.waterPlusOrb; //ｵｰﾌﾞ装備時加算：水
            gearData.wood += orbGear.woodPlusOrb; //ｵｰﾌﾞ装備時加算：木
            gearData.light += orbGear.lightPlusOrb; //ｵｰﾌﾞ装備時加算：光
            gearData.dark += orbGear.darkPlusOrb; //ｵｰﾌﾞ装備時加算：闇

            return gearData;
        }
    }
}
