/*
 * Builds and scores hunter equipment sets for the simulation: it derives per-gear scores, folds a
 * hunter's four gear slots into hunter-level stats, applies the head gear's combat ability, and
 * picks a recommended loadout. getRecommendationEquip and getRecommendationEquip2 pull lists of
 * unequipped gear through GetGearList and assemble candidate hunters slot by slot with the
 * GetHighValueGear family. Each candidate goes through EnableAbilityAndUpdate, which runs
 * UpdateParam and then EnableHeadAbilityHunter. A chain of selectPriority methods then narrows the
 * candidates by the chosen status, each handing ties to the next criterion. Every method is static
 * and works on the gear and hunter objects passed in, changing them in place.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;


//-----------------------------------------------------------------------------
//	模擬戦ロジック　の　武器/装備編集　用途　クラス
//-----------------------------------------------------------------------------
namespace Simulation
{

	//=========================================================================
	//	武器/装備用　編集ユーティリティクラス.
	//=========================================================================
	public class SimEquipEditUtil
	{
		//=========================================================================
		//	補正値を取得する.
		//=========================================================================

		// 攻撃力補正値 取得.
		static private double GetRevisedAttackValue(SimJsonGearData gear)
		{
			// Returns the multiplier CalcTotalPower applies to a hunter's summed attack, looked up
			// by the weapon's base type and rarity. Each table is indexed directly by rarity, so
			// slot 0 holds 0.0 and rarities 1 to 6 map to the six values after it; a rarity above
			// 6 throws IndexOutOfRangeException. A base type outside 111 to 115 falls to the
			// default case and returns 0.0, which makes the whole power total 0.
			double value = 0.0;
			double[] revisedValueNone  = { 0.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0 };				// [rarity] 片手剣 の 攻撃補正値.
			double[] revisedValueHammer = { 0.0, 2.19711538461538, 2.12678936605317, 2.35443236873118, 2.12413793103448, 2.15417444651907, 2.15417444651907 };		// [rarity] ハンマー の 攻撃補正値.
			double[] revisedValueGreatSword = { 0.0, 1.68014705882353, 1.58778625954198, 1.39101373932417, 1.29762711864407, 1.24580193045088, 1.30728456762078 };	// [rarity] 大剣 の 攻撃補正値.
			double[] revisedValueLance = { 0.0, 4.78534031413613, 4.72727272727273, 4.74010544815466, 4.57496740547588, 4.98749421028254, 4.73245614035088 };		// [rarity] ランス の 攻撃補正値.
			double[] revisedValueGunlance = { 0.0, 1.86912065439673, 1.78387650085763, 1.75645208557194, 1.6542783059637, 1.63382561197653, 1.67286821705426 };	// [rarity] ガンランス の 攻撃補正値.

			// 武器種別 と レア度 による 攻撃力補正値 取得.
			int wepon_type = SimBaseDataUtil.GetBaseData(gear).type;
			int rarity = SimBaseDataUtil.GetBaseData(gear).rarity;
			// Type 111 uses 1.0 for every rarity above 0, so its attack total is left unscaled; a
			// type 114 weapon at rarity 5, for example, multiplies by 4.98749421028254.
			switch (wepon_type)
			{
				case 111:			// 片手剣.
					value = revisedValueNone[rarity];
					break;
				case 112:			// ハンマー.
					value = revisedValueHammer[rarity];
					break;
				case 113:			// 大剣.
					value = revisedValueGreatSword[rarity];
					break;
				case 114:			// ランス.
					value = revisedValueLance[rarity];
					break;
				case 115:			// ガンランス.
					value = revisedValueGunlance[rarity];
					break;
				default:
					break;
			}

			return (value);
		}

		// 全体補正値を計算して取得.
		static private SimJsonGearData UpdateOverallCoefficientGear(SimJsonGearData gear)
		{
			// 装備全体値の計算用係数.
			int parama1 = 1000;
			// Computes gear.gearPower as rarity × 1000 + level × 10 + awakeCount × 300, plus the
			// floored sum of the gear's sort value and its total element value, each divided by a
			// coefficient from one of four tables. The gear is changed in place and the same
			// object is returned, so callers may ignore the result.
			int parama2 = 10;
			int parama3 = 300;

			// Each table has five rows, one per weapon group chosen below, and seven columns
			// indexed by rarity; column 0 is 0.0, and columns 5 and 6 hold equal values.
			double[,] revisedGear			= {	{0.0, 1.98, 3.28, 5.88, 11.09, 13.7, 13.7},	{0.0, 1.83, 2.82, 4.69, 8.44, 10.32, 10.32},
												{0.0, 1.37, 1.9, 2.96, 5.07, 6.13, 6.13},		{0.0, 1.46, 2.24, 3.7, 6.62, 8.08, 8.08},
												{0.0, 0.83, 1.07, 1.53, 2.44, 2.9, 2.9} };		// 全体補正 (その他).
			double[,] revisedHead			= {	{0.0, 1.79, 3.98, 7.96, 15.92, 19.9, 19.9},	{0.0, 2.01, 4.48, 8.95, 17.91, 22.39, 22.39},
												{0.0, 2.24, 4.98, 9.95, 19.91, 24.88, 24.88},	{0.0, 1.34, 2.98, 5.97, 11.94, 14.92, 14.92},
												{0.0, 1.56, 3.48, 6.96, 13.93, 17.41, 17.41} };		// 全体補正 (頭).
			double[,] revisedWepon			= {	{0.0, 7.16, 15.92, 31.84, 63.69, 79.62, 79.62},	{0.0, 8.05, 17.91, 35.82, 71.65, 89.57, 89.57},
												{0.0, 8.95, 19.91, 39.81, 79.62, 99.53, 99.53},	{0.0, 5.37, 11.94, 23.88, 47.77, 59.71, 59.71},
												{0.0, 6.26, 13.93, 27.86, 55.73, 69.67, 69.67} };	// 全体補正 (胴).
			double[,] revisedArmored		= {	{0.0, 0.89, 1.99, 3.98, 7.96, 9.95, 9.95},		{0.0, 1.0, 2.24, 4.48, 8.95, 11.19, 11.19},
												{0.0, 1.12, 2.49, 4.98, 9.95, 12.44, 12.44},	{0.0, 0.67, 1.49, 2.98, 5.97, 7.46, 7.46},
												{0.0, 0.78, 1.74, 3.48, 6.96, 8.7, 8.7} };		// 全体補正 (腕).
			// The table is picked by the gear's own base type: 101, 102 and 103 each have their
			// own table, and any other type, weapons included, uses revisedGear.
			double[,] revisedTbl				= null;

			// gearのタイプによる補正値取得.
			switch (SimBaseDataUtil.GetBaseData(gear).type)
			{
				case 101:				// 防具-頭.
					revisedTbl = revisedHead;
					break;
				case 102:				// 防具-胴.
					revisedTbl = revisedWepon;
					break;
				case 103:				// 防具-腕.
					revisedTbl = revisedArmored;
					break;
				default:
					revisedTbl = revisedGear;
					break;
			}

			// 武器種別による補正テーブルの行を取得.
			int wepon_type = SimBaseDataUtil.GetWeponType(gear);
			// The row comes from SimBaseDataUtil.GetWeponType rather than from the base type used
			// above, and its order (111, 113, 112, 115, 114) differs from GetRevisedAttackValue. A
			// result outside these five cases leaves index at -1, and the table access below then
			// throws IndexOutOfRangeException.
			int index = -1;
			switch(wepon_type)
			{
				case 111:						// 片手剣.
					index = 0;
					break;
				case 113:						// 大剣.
					index = 1;
					break;
				case 112:						// ハンマー.
					index = 2;
					break;
				case 115:						// ガンランス.
					index = 3;
					break;
				case 114:						// ランス.
					index = 4;
					break;
			}

			int  rarity = SimBaseDataUtil.GetBaseData(gear).rarity;
			// Worked example: a type 101 gear of rarity 3, level 20 and awakeCount 2 whose row is
			// 0 starts at 3000 + 200 + 600 = 3800. A sort value of 796 and an element total of 0,
			// each divided by revisedHead[0, 3] = 7.96, add floor(100 + 0) = 100, which gives
			// 3900.
			int gearPower = 0;

			// レア度による増加.
			gearPower += rarity * parama1;

			// レベルによる増加.
			gearPower += gear.level * parama2;

			// 覚醒回数による増加.
			gearPower += gear.awakeCount * parama3;

			// 価値 と 属性値 を 全体補正値 で割って加算.
			double sortValue = gear.getSortValue(SimUIEquipRecommendDialog.GroupElementType.None) / revisedTbl[index, rarity];
			double elementValue = gear.GetAllElements() / revisedTbl[index, rarity];
			// The two quotients are added before flooring, so their fractional parts can combine
			// into one point more than flooring each one separately would give.
			gearPower += (int)System.Math.Floor(sortValue + elementValue);

			// gearの「装備全体値（gearPower）」に、算出した値を設定.
			gear.gearPower = gearPower;

			return(gear);
		}


		//==========================================================================
		//	ダミーGearデータ作成.
		//==========================================================================
		static public SimJsonGearData CreateDummyGear(int gear_id)
		{
			// Builds a standalone gear record with uniqueId 0. Its power, hp and critical are
			// copied from base data, and its gearPower is then filled in by
			// UpdateOverallCoefficientGear. The id is assigned first, before the gear is handed to
			// the base-data lookups.
			var gear = new SimJsonGearData();
			gear.id = gear_id;
			gear.uniqueId = 0;
			gear.power = (int)SimBaseDataUtil.GetBaseData(gear).power;
			gear.hp = (int)SimBaseDataUtil.GetBaseData(gear).hp;
			gear.critical = (int)SimBaseDataUtil.GetBaseData(gear).critical;
			gear.gearPower = 0;

			// 「全体補正」を算出して、gearPowerを更新.
			UpdateOverallCoefficientGear(gear);

			return gear;
		}


		//=========================================================================
		//	ハンターのGear情報の解放に使用.
		//=========================================================================
		static public void ReleaseEquip(int charaIndex, SimJsonHunterData refData)
		{
			// Replaces all four slots of refData with fresh gear records that carry only an id;
			// the previous slot objects are not modified. The weapon id is picked by charaIndex,
			// which must be 0, 1 or 2, or the array access throws. The three armor ids match the
			// ones getRecommendationEquip uses for its dummy armor.
			int[] weaponIds = {
				1110000000,
				1130000000,
				1140000000
			};

			refData.weapon = new SimJsonGearData(){ id = weaponIds[charaIndex] };

			refData.helmet = new SimJsonGearData(){ id = 1010000000 };

			refData.armor = new SimJsonGearData(){ id = 1020000000 };

			refData.gauntlet = new SimJsonGearData(){ id = 1030000000 };
		}
		
		//	Gear　装備チェック.
		static public bool CheckEquipedGear(long uniqueId, SimJsonDeckData deckData)
		{
			//重複チェック
			int eqCount = deckData.hunterData.Count(n=>n.weapon.uniqueId==uniqueId || n.helmet.uniqueId==uniqueId || n.armor.uniqueId==uniqueId || n.gauntlet.uniqueId==uniqueId);
			// A gear counts as equipped when any hunter in the deck holds its uniqueId in any of
			// the four slots. Every hunter in deckData.hunterData must have all four slots
			// non-null, or the lambda throws NullReferenceException. GetGearList uses this check
			// to drop gear that is already worn in the deck.
			return (eqCount>0);
		}

		/// <summary>
		/// Returns true only when helmet, armor and gauntlet all share the weapon's monsterId and a
		/// monster base record exists for that id. Unlike the single-argument
		/// GetGearCompleteBaseData, this check does not look at isDummy.
		/// </summary>
		static public bool CheckGearComplete(SimJsonGearBaseData wepon, SimJsonGearBaseData helmet, SimJsonGearBaseData armor, SimJsonGearBaseData guntlet)
		{
			bool IsComlete = false;

			//全部揃っているかをチェックする
			SimJsonGearBaseData[] items = new SimJsonGearBaseData[]{helmet, armor, guntlet};
			bool isSame = items.All(n=>n.monsterId==wepon.monsterId);

			if (isSame)
			{
				//武器のモンスター基礎データがあればいい
				SimJsonMonsterBaseData base1 = SimBaseDataUtil.GetMonsterBaseData(wepon.monsterId);
				if(base1 != null)
				{
					IsComlete = true;
				}
			}
			return IsComlete;
		}

		/// <summary>
		/// Looks up set data by the weapon's monster id alone. It returns null when the monster
		/// record is missing or marked isDummy, and otherwise whatever
		/// GetGearCompleteBaseData_MonsterID gives for that monster.
		/// </summary>
		static public SimJsonGearCompleteBaseData GetGearCompleteBaseData(SimJsonGearBaseData wepon)
		{
			SimJsonGearCompleteBaseData gearCompleteBaseData = null;
			
			SimJsonMonsterBaseData baseMonster = SimBaseDataUtil.GetMonsterBaseData(wepon.monsterId);
			if (baseMonster != null && !baseMonster.isDummy)
			{
				gearCompleteBaseData = SimBaseDataUtil.GetGearCompleteBaseData_MonsterID(baseMonster.monsterId);
			}

			return gearCompleteBaseData;
		}
		
		/// <summary>
		/// Set data is fetched only when all four pieces share a monster that has a base record. A
		/// dummy monster therefore passes CheckGearComplete but still yields null here.
		/// </summary>
		static public SimJsonGearCompleteBaseData GetGearCompleteBaseData(SimJsonGearBaseData wepon, SimJsonGearBaseData helmet, SimJsonGearBaseData armor, SimJsonGearBaseData guntlet)
		{	
			SimJsonGearCompleteBaseData gearCompleteBaseData = null;
			if (CheckGearComplete(wepon, helmet, armor, guntlet))
			{
				gearCompleteBaseData = GetGearCompleteBaseData(wepon);
			}
			
			return gearCompleteBaseData;
		}

		//=========================================================================
		//	ハンターの情報を合算して返します
		//=========================================================================
		static public int CalcTotalPower(SimJsonHunterData hunter, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Adds base, plus and orb power and one element's attack total, then scales the sum by
			// GetRevisedAttackValue of the weapon and truncates toward zero. For example, power
			// 1000 + 100 + 0 with an All total of 200 gives 1300, and a type 112 rarity 2 weapon
			// scales that by 2.12678936605317 to 2764.
			int ret = 0;
			
			ret += hunter.power;
			ret += hunter.powerPlus;
			ret += hunter.powerPlusOrb;
			
			// Each selected element adds another element's attack total: Fire adds water, Water
			// adds wood, Wood adds fire, Light adds dark and Dark adds light. All adds all five,
			// and None adds nothing.
			switch (type)
			{
				case SimUIEquipRecommendDialog.GroupElementType.Fire: ret += CalcTotalAttackWater(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Water: ret += CalcTotalAttackWood(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Wood: ret += CalcTotalAttackFire(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Light: ret += CalcTotalAttackDark(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Dark: ret += CalcTotalAttackLight(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.All: ret += CalcTotalAttackAll(hunter); break;
			}
			
			ret = (int)(ret * GetRevisedAttackValue(hunter.weapon));
			
			return ret;
		}
		
		static public int CalcTotalHP(SimJsonHunterData hunter, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Adds base, plus and orb HP, then the defence total of the selected element itself;
			// All adds all five and None adds nothing. Unlike CalcTotalPower, no weapon
			// coefficient is applied.
			int ret = 0;
			
			ret += hunter.hp;
			ret += hunter.hpPlus;
			ret += hunter.hpPlusOrb;
			
			switch (type)
			{
				case SimUIEquipRecommendDialog.GroupElementType.Fire: ret += CalcTotalDefenceFire(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Water: ret += CalcTotalDefenceWater(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Wood: ret += CalcTotalDefenceWood(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Light: ret += CalcTotalDefenceLight(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Dark: ret += CalcTotalDefenceDark(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.All: ret += CalcTotalDefenceAll(hunter); break;
			}
			
			return ret;
		}
		
		static public int CalcTotalAttackFire(SimJsonHunterData hunter)
		{
			// Each per-element attack and defence helper adds a hunter's base, plus and orb value
			// for one element. UpdateParam copies all three from the gear, and
			// EnableHeadAbilityHunter may later overwrite the plus field with an ability bonus.
			int ret = 0;

			ret += hunter.attackFire;
			ret += hunter.attackFirePlus;
			ret += hunter.attackFirePlusOrb;

			return ret;
		}
		
		static public int CalcTotalAttackWater(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.attackWater;
			ret += hunter.attackWaterPlus;
			ret += hunter.attackWaterPlusOrb;

			return ret;
		}

		static public int CalcTotalAttackWood(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.attackWood;
			ret += hunter.attackWoodPlus;
			ret += hunter.attackWoodPlusOrb;

			return ret;
		}

		
		static public int CalcTotalAttackLight(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.attackLight;
			ret += hunter.attackLightPlus;
			ret += hunter.attackLightPlusOrb;

			return ret;
		}

		static public int CalcTotalAttackDark(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.attackDark;
			ret += hunter.attackDarkPlus;
			ret += hunter.attackDarkPlusOrb;

			return ret;
		}

		static public int CalcTotalAttackAll(SimJsonHunterData hunter)
		{
			// Adds the five per-element totals, so each of the fifteen attack fields is counted
			// once.
			int ret = 0;

			ret += CalcTotalAttackFire(hunter);
			ret += CalcTotalAttackWater(hunter);
			ret += CalcTotalAttackWood(hunter);
			ret += CalcTotalAttackLight(hunter);
			ret += CalcTotalAttackDark(hunter);

			return ret;
		}

		
		static public int CalcTotalDefenceFire(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.defenceFire;
			ret += hunter.defenceFirePlus;
			ret += hunter.defenceFirePlusOrb;
			
			return ret;
		}
		
		static public int CalcTotalDefenceWater(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.defenceWater;
			ret += hunter.defenceWaterPlus;
			ret += hunter.defenceWaterPlusOrb;

			return ret;
		}

		static public int CalcTotalDefenceWood(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.defenceWood;
			ret += hunter.defenceWoodPlus;
			ret += hunter.defenceWoodPlusOrb;

			return ret;
		}

		
		static public int CalcTotalDefenceLight(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.defenceLight;
			ret += hunter.defenceLightPlus;
			ret += hunter.defenceLightPlusOrb;

			return ret;
		}

		static public int CalcTotalDefenceDark(SimJsonHunterData hunter)
		{
			int ret = 0;

			ret += hunter.defenceDark;
			ret += hunter.defenceDarkPlus;
			ret += hunter.defenceDarkPlusOrb;

			return ret;
		}

		static public int CalcTotalDefenceAll(SimJsonHunterData hunter)
		{
			// Adds the five per-element defence totals; CalcTotalHP and CalcTotalTV use it for the
			// All element.
			int ret = 0;

			ret += CalcTotalDefenceFire(hunter);
			ret += CalcTotalDefenceWater(hunter);
			ret += CalcTotalDefenceWood(hunter);
			ret += CalcTotalDefenceLight(hunter);
			ret += CalcTotalDefenceDark(hunter);

			return ret;
		}

		static public int CalcTotalTV(SimJsonHunterData hunter, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Adds attack and defence for one element. The Dark case reads the light fields, the
			// Light case reads the dark fields, and None leaves 0. selectPriorityHp uses this
			// value as its second tie-breaker.
			int ret = 0;
			
			switch (type)
			{
				case SimUIEquipRecommendDialog.GroupElementType.Fire: ret = CalcTotalAttackFire(hunter) + CalcTotalDefenceFire(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Water: ret = CalcTotalAttackWater(hunter) + CalcTotalDefenceWater(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Wood: ret = CalcTotalAttackWood(hunter) + CalcTotalDefenceWood(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Dark: ret = CalcTotalAttackLight(hunter) + CalcTotalDefenceLight(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.Light: ret = CalcTotalAttackDark(hunter) + CalcTotalDefenceDark(hunter); break;
				case SimUIEquipRecommendDialog.GroupElementType.All: ret = CalcTotalAttackAll(hunter) + CalcTotalDefenceAll(hunter); break;
			}
			
			return ret;
		}
		
		static public int CalcTotalAtk_HP(SimJsonHunterData hunter, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Adds CalcTotalPower, which is already scaled by the weapon coefficient, to the
			// unscaled CalcTotalHP. Each side keeps its own element mapping.
			int ret = 0;
			
			ret += CalcTotalPower(hunter, type);
			ret += CalcTotalHP(hunter, type);
			
			return ret;
		}

		static public int CalcTotalFull(SimJsonHunterData hunter)
		{
			// Adds the stored gearPower of all four slots. Nothing is recomputed here, and all
			// four slots must be non-null.
			int ret = 0;
			
			ret += hunter.weapon.gearPower;
			ret += hunter.helmet.gearPower;
			ret += hunter.armor.gearPower;
			ret += hunter.gauntlet.gearPower;
			
			return ret;
		}
		
		//=========================================================================
		//	戦闘用アビリティを編集
		//=========================================================================
		static public bool CheckEnableHA(SimJsonHunterData hunter)
		{
			// The helmet and weapon pair decides whether the hunter's head ability is active at
			// all; GetEnableHA_Count and selectPriorityHp build on this result.
			return CheckEnableHA(hunter.helmet, hunter.weapon);
		}

		static public bool CheckEnableHA(SimJsonGearData gear1, SimJsonGearData gear2)
		{
			// Argument order does not matter: whichever gear has the head base type supplies the
			// ability, and the other gear is checked against its conditions; gear1 wins when both
			// are head gear. When neither is head gear, or either is null, the result is false, so
			// pairing two non-head pieces never enables anything.
			bool ret = false;

			SimJsonGearData head = null;
			SimJsonGearData main = null;

			if (gear1 != null && gear2 != null)
			{
				if (SimBaseDataUtil.GetBaseData(gear1).type == GameDef.GEAR_TYPE_G_HEAD)			// 防具-頭.
				{
					head = gear1;
					main = gear2;
				}
				else if (SimBaseDataUtil.GetBaseData(gear2).type == GameDef.GEAR_TYPE_G_HEAD)	// 防具-頭.
				{
					head = gear2;
					main = gear1;
				}

				if (head != null && main != null)
				{
					//戦闘用アビリティを持っている。
					SimJsonAbilityBaseData headAbility = SimBaseDataUtil.GetAbilityBaseData(head);
					ret = _CheckEnableHA(headAbility, main);
				}
			}

			return ret;
		}

		static private bool _CheckEnableHA(SimJsonAbilityBaseData ability, SimJsonGearData checkGear)
		{
			// Condition slot 1 must be 4. Each slot whose condition is 4 then matches when its
			// classis and familia equal the checked gear's, with 0 in either field acting as a
			// wildcard, and the result is true if either slot matches. Example: condId1 4,
			// classis1 0 and familia1 7 accept any gear whose base familia is 7, whatever
			// condition slot 2 holds.
			bool ret = false;

			if (ability != null && checkGear != null)
			{
				if (4 == ability.condId1)
				{
					bool check1 = false;
					bool check2 = false;
					
					// 戦闘用アビリティであるかどうかを確認
					if (4 == ability.condId1)
					{
						check1 = true;
						if (check1 && ability.classis1 != 0)
						{
							check1 = (ability.classis1 == SimBaseDataUtil.GetBaseData(checkGear).classis);
						}
						if (check1 && ability.familia1 != 0)
						{
							check1 = (ability.familia1 == SimBaseDataUtil.GetBaseData(checkGear).familia);
						}
					}
					
					if (4 == ability.condId2)
					{
						check2 = true;
						if (check2 && ability.classis2 != 0)
						{
							check2 = (ability.classis2 == SimBaseDataUtil.GetBaseData(checkGear).classis);
						}
						if (check2 && ability.familia2 != 0)
						{
							check2 = (ability.familia2 == SimBaseDataUtil.GetBaseData(checkGear).familia);
						}
					}
					
					ret = (check1 || check2);
				}
			}

			return ret;
		}
		
		//　有効な　特殊アビリティを持つ　物
		static private bool CheckEffectiveHA_Atk(SimJsonGearData headGear, bool bEnable, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Reads the head gear's ability and, when condition slot 1 is 4, reports one of two
			// things. With bEnable true, it reports whether either affect slot is 5 or 11; with
			// bEnable false, whether either slot is neither. Because each mode is an OR over two
			// slots, an ability with one attack affect and one other affect passes both modes. An
			// ability whose condition slot 1 is not 4 passes neither.
			bool ret = false;
			
			if (headGear != null)
			{		
				SimJsonAbilityBaseData abilityData = SimBaseDataUtil.GetAbilityBaseData(headGear);
				
				if (4 == abilityData.condId1)
				{
					bool check1 = false;
					bool check2 = false;
					
					if (bEnable)
					{
						// 攻撃 か 全属性攻撃 に補正がかかるかをチェック.
						check1 = (abilityData.affectId1 == 5 || abilityData.affectId1 == 11);
						check2 = (abilityData.affectId2 == 5 || abilityData.affectId2 == 11);
					}
					else
					{
						// 攻撃 に 補正がかからならい をチェック。
						check1 = (abilityData.affectId1 != 5 && abilityData.affectId1 != 11);
						check2 = (abilityData.affectId2 != 5 && abilityData.affectId2 != 11);
					}
					
					ret = (check1 || check2);
				}
			}
			
			return ret;
		}
		
		// 有効な　特殊アビリティを持つ　物
		static private bool CheckEffectiveHA_HP(SimJsonGearData headGear, bool bEnable, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Same shape as CheckEffectiveHA_Atk, but for affect ids 10 and 6, which
			// EnableHeadAbilityHunter applies to HP and all-element defence.
			bool ret = false;
			
			if (headGear != null)
			{		
				SimJsonAbilityBaseData abilityData = SimBaseDataUtil.GetAbilityBaseData(headGear);
				
				if (4 == abilityData.condId1)
				{
					bool check1 = false;
					bool check2 = false;
					
					if (bEnable)
					{
						// 体力 か 全属性防御 に補正がかかるかをチェック.
						check1 = (abilityData.affectId1 == 10 || abilityData.affectId1 == 6);
						check2 = (abilityData.affectId2 == 10 || abilityData.affectId2 == 6);
					}
					else
					{
						// 体力 か 全属性防御 に 補正がかからならい をチェック。
						check1 = (abilityData.affectId1 != 10 && abilityData.affectId1 != 6);
						check2 = (abilityData.affectId2 != 10 && abilityData.affectId2 != 6);
					}
					
					ret = (check1 || check2);
				}
			}
			
			return ret;
		}

		
		static public int GetEnableHA_Count(SimJsonHunterData hunter)
		{
			// Returns 0 when the helmet's ability does not accept the weapon. Otherwise it starts
			// at 2 for the helmet and weapon pair and adds 1 each for the armor and the gauntlet
			// the ability accepts, so the range is 2 to 4. EnableHeadAbilityHunter uses this count
			// as the numerator of its bonus ratio.
			int ret = 0;
			
			if (CheckEnableHA(hunter))
			{
				ret = 2;
				
				if (CheckEnableHA(hunter.helmet, hunter.armor))
				{
					ret += 1;
				}
				
				if (CheckEnableHA(hunter.helmet, hunter.gauntlet))
				{
					ret += 1;
				}
			}
			
			return ret;
		}

		static public SimJsonGearData ClearPlusValue(SimJsonGearData gear)
		{
			// Zeroes the seven ability plus fields and returns the same gear object; the orb
			// fields are left unchanged.
			gear.powerPlus = 0;
			gear.hpPlus = 0;
			gear.firePlus = 0;
			gear.waterPlus = 0;
			gear.woodPlus = 0;
			gear.lightPlus = 0;
			gear.darkPlus = 0;
			
			return gear;
		}
		
		static public void EnableHeadAbilityHunter(SimJsonHunterData hunter)
		{
			// Applies the helmet's combat ability as floored bonuses on the hunter's plus fields.
			// It reads hunter.power, hp and the element fields, so UpdateParam must run first,
			// which EnableAbilityAndUpdate ensures. Only the fields for the ability's affectId1
			// are written; all others keep the values UpdateParam copied from gear.
			List<SimJsonGearData> gears = new List<SimJsonGearData>();

			if (hunter.weapon != null)	{ gears.Add(hunter.weapon); }
			if (hunter.helmet != null)	{ gears.Add(hunter.helmet); }
			if (hunter.armor != null)	{ gears.Add(hunter.armor); }
			if (hunter.gauntlet != null) { gears.Add(hunter.gauntlet); }

			gears.Select(n=>ClearPlusValue(n));
			
			int num = GetEnableHA_Count(hunter);
			if (num > 0)
			{
				SimJsonAbilityBaseData abilityData = SimBaseDataUtil.GetAbilityBaseData(hunter.helmet);
				
				// Ratio entries that are not set below stay 0. affectExp 5 uses one ratio, 6 adds
				// a second from param2, and any other affectExp writes 0 to the affected plus
				// fields. For example, num 3 and param1 100 give 0.03, and with power 2000
				// powerPlus becomes floor(60) = 60.
				double[] ratio = new double[2];
				double value = 0;

				// 戦闘用アビリティからUP率を算出.
				switch (abilityData.affectExp)
				{
					case 5:
						ratio[0] = (double)(num) / (double)(abilityData.param1);
						break;
						
					case 6:
						ratio[0] = (double)(num) / (double)(abilityData.param1);
						ratio[1] = (double)(num) / (double)(abilityData.param2);
						break;
				}
				
				// HA戦闘用防御力UPとか
				switch (abilityData.affectId1)
				{
					case 5:			// 攻撃.
						value = ratio.Select(n=>n*hunter.power).Sum();
						hunter.powerPlus = (int)System.Math.Floor(value);
						break;
						
					case 6:			// 全属性防御.
						// Each element is scaled from its own base defence and floored separately,
						// so the fractional part of each of the five results is dropped on its
						// own.
						value = ratio.Select(n=>n*hunter.defenceFire).Sum();
						hunter.defenceFirePlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.defenceWater).Sum();
						hunter.defenceWaterPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.defenceWood).Sum();
						hunter.defenceWoodPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.defenceLight).Sum();
						hunter.defenceLightPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.defenceDark).Sum();
						hunter.defenceDarkPlus = (int)System.Math.Floor(value);
						break;
						
					case 10:		// 体力.
						value = ratio.Select(n=>n*hunter.hp).Sum();
						hunter.hpPlus = (int)System.Math.Floor(value);
						break;
						
					case 11:		// 全属性攻撃.
						value = ratio.Select(n=>n*hunter.attackFire).Sum();
						hunter.attackFirePlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.attackWater).Sum();
						hunter.attackWaterPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.attackWood).Sum();
						hunter.attackWoodPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.attackLight).Sum();
						hunter.attackLightPlus = (int)System.Math.Floor(value);
						value = ratio.Select(n=>n*hunter.attackDark).Sum();
						hunter.attackDarkPlus = (int)System.Math.Floor(value);
						break;
				}
			}
		}
		
		static public void UpdateParam(SimJsonHunterData hunter)
		{
			// Rebuilds every hunter stat from the gear. Power and all element attack come from the
			// weapon alone, so the weapon must be non-null. HP and element defence are summed over
			// whichever of helmet, armor and gauntlet are non-null; helmet hp 100, armor hp 200
			// and no gauntlet give hp 300. Any ability bonus written earlier is overwritten by the
			// gear's plus values.
			List<SimJsonGearData> others = new List<SimJsonGearData>();
			if(hunter.helmet != null) { others.Add(hunter.helmet); }
			if(hunter.armor != null) { others.Add(hunter.armor); }
			if(hunter.gauntlet != null) { others.Add(hunter.gauntlet); }
			
			hunter.power = hunter.weapon.power;
			hunter.powerPlus = hunter.weapon.powerPlus;
			hunter.powerPlusOrb = hunter.weapon.powerPlusOrb;
			
			hunter.hp = others.Sum(n=>n.hp);
			hunter.hpPlus = others.Sum(n=>n.hpPlus);
			hunter.hpPlusOrb = others.Sum(n=>n.hpPlusOrb);
			
			hunter.attackFire = hunter.weapon.fire;
			hunter.attackFirePlus = hunter.weapon.firePlus;
			hunter.attackFirePlusOrb = hunter.weapon.firePlusOrb;
			hunter.defenceFire = others.Sum(n=>n.fire);
			hunter.defenceFirePlus = others.Sum(n=>n.firePlus);
			hunter.defenceFirePlusOrb = others.Sum(n=>n.firePlusOrb);
			
			hunter.attackWater = hunter.weapon.water;
			hunter.attackWaterPlus = hunter.weapon.waterPlus;
			hunter.attackWaterPlusOrb = hunter.weapon.waterPlusOrb;
			hunter.defenceWater = others.Sum(n=>n.water);
			hunter.defenceWaterPlus = others.Sum(n=>n.waterPlus);
			hunter.defenceWaterPlusOrb = others.Sum(n=>n.waterPlusOrb);
			
			hunter.attackWood = hunter.weapon.wood;
			hunter.attackWoodPlus = hunter.weapon.woodPlus;
			hunter.attackWoodPlusOrb = hunter.weapon.woodPlusOrb;
			hunter.defenceWood = others.Sum(n=>n.wood);
			hunter.defenceWoodPlus = others.Sum(n=>n.woodPlus);
			hunter.defenceWoodPlusOrb = others.Sum(n=>n.woodPlusOrb);
			
			hunter.attackLight = hunter.weapon.light;
			hunter.attackLightPlus = hunter.weapon.lightPlus;
			hunter.attackLightPlusOrb = hunter.weapon.lightPlusOrb;
			hunter.defenceLight = others.Sum(n=>n.light);
			hunter.defenceLightPlus = others.Sum(n=>n.lightPlus);
			hunter.defenceLightPlusOrb = others.Sum(n=>n.lightPlusOrb);
			
			hunter.attackDark = hunter.weapon.dark;
			hunter.attackDarkPlus = hunter.weapon.darkPlus;
			hunter.attackDarkPlusOrb = hunter.weapon.darkPlusOrb;
			hunter.defenceDark = others.Sum(n=>n.dark);
			hunter.defenceDarkPlus = others.Sum(n=>n.darkPlus);
			hunter.defenceDarkPlusOrb = others.Sum(n=>n.darkPlusOrb);
		}
		
		static public void EnableAbilityAndUpdate(SimJsonHunterData hunter)
		{
			// UpdateParam must come first because it resets the base fields that
			// EnableHeadAbilityHunter scales. In the other order, UpdateParam would overwrite the
			// ability bonuses with the gear's plus values.
			UpdateParam(hunter);
			EnableHeadAbilityHunter(hunter);
		}
		
		static public SimJsonGearData GetHighValueGear(IEnumerable<SimJsonGearData> gears ,SimUIEquipRecommendDialog.GroupElementType type)
		{
			SimJsonGearData gear = null;
			
			// Returns null for a null or empty sequence, the only element of a one-element
			// sequence, and otherwise the element FindMax picks by getSortValue for the element
			// type. Each Count() call enumerates the sequence, so a deferred query such as one
			// from GetGearList is re-run every time.
			if (gears == null || gears.Count() == 0)
			{
				gear = null;
			}
			else if (gears.Count() == 1)
			{
				gear = gears.First();
			}
			else
			{
				gear = gears.FindMax(n=>n.getSortValue(type));
			}
			
			return gear;
		}
		
		static public SimJsonGearData GetHighValueGear_PriorityHA(SimJsonHunterData hunter, IEnumerable<SimJsonGearData> gears, SimUIEquipRecommendDialog.GroupElementType type)
		{
			SimJsonGearData gear = null;
			
			// ハンター情報から基準となる装備を取得
			SimJsonGearData target = null;
			// The reference piece is the first of helmet, weapon and armor that is non-null and
			// has a nonzero id; the gauntlet is never used. With no reference, the plain
			// highest-value gear is returned.
			if (hunter.helmet != null && hunter.helmet.id != 0)
			{
				target = hunter.helmet;
			}
			else if (hunter.weapon != null && hunter.weapon.id != 0)
			{
				target = hunter.weapon;
			}
			else if (hunter.armor != null && hunter.armor.id != 0)
			{
				target = hunter.armor;
			}
			
			if (target == null)
			{
				return GetHighValueGear(gears, type);
			}
			
			// 戦闘用アビリティ発動可能な物
			SimJsonGearData[] enableGears = gears.Where(n=>CheckEnableHA(target, n)).ToArray();
			
			// 発動可能な物で、価値算出
			if (enableGears.Length > 0)
			{
				// Candidates are those that trigger the ability together with the reference.
				// CheckEnableHA needs one of the pair to be head gear, so a weapon or armor
				// reference against non-head candidates never matches and falls through to the
				// same-classis search.
				gear = GetHighValueGear(enableGears, type);
			}
			else
			{
				// 発動不可能なら、同系統の装備を優先
				gear = GetHighValueGear_PriorityCategory(target, gears, type);
			}
			
			return gear;
		}
		
		static public SimJsonGearData GetHighValueGear_PriorityHA_Atk(SimJsonGearData wepon, IEnumerable<SimJsonGearData> heads, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Prefers head gear that triggers its ability with the weapon: first those whose
			// ability boosts attack (affect 5 or 11), then those with some other affect. If
			// neither group yields a gear, the highest-value head gear is taken regardless of
			// ability.
			SimJsonGearData gear = null;
			
			// 戦闘用アビリティ発動可能な物
			IEnumerable<SimJsonGearData> enableGears = heads.Where(n=>CheckEnableHA(wepon, n));
			
			// 発動可能な物があったら、その中から価値が高い防具を取得
			if (enableGears.Count() > 0)
			{
				// 攻撃力に対して有効性のあるアビリティを持つものを探す
				IEnumerable<SimJsonGearData> effectiveGears = enableGears.Where(n=>CheckEffectiveHA_Atk(n, true, type));
				if (effectiveGears.Count() > 0)
				{
					gear = GetHighValueGear(effectiveGears.ToArray(), type);
				}
				else
				{
					// 攻撃力に対して有効ではないが、アビリティは発動可能。
					// 防御力が+される可能性がある
					IEnumerable<SimJsonGearData> gears = enableGears.Where(n=>CheckEffectiveHA_Atk(n, false, type));
					if (gears.Count() > 0)
					{
						gear = GetHighValueGear(gears.ToArray(), type);
					}
				}
			}
			
			if (gear == null)
			{
				gear = GetHighValueGear(heads, type);
			}
			
			return gear;
		}
		
		static public SimJsonGearData GetHighValueGear_PriorityHA_HP(SimJsonGearData head, IEnumerable<SimJsonGearData> wepons, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Mirrors the attack variant for affects 10 and 6. For the effectiveness check, the
			// ability comes from head when head has the head base type, and otherwise from each
			// candidate n. getRecommendationEquip2 relies on the second case by passing a weapon
			// as head and the helmet list as candidates.
			SimJsonGearData gear = null;
			
			// 戦闘用アビリティ発動可能な物
			IEnumerable<SimJsonGearData> enableGears = wepons.Where(n=>CheckEnableHA(head, n));
			
			// 発動可能な物があったら、その中から価値が高い防具を取得
			if (enableGears.Count() > 0)
			{
				// 生命力に対して有効性のあるアビリティを持つものを探す
				IEnumerable<SimJsonGearData> effectiveGears = enableGears.Where(n=>CheckEffectiveHA_HP(SimBaseDataUtil.GetBaseData(head).type == GameDef.GEAR_TYPE_G_HEAD ? head : n, true, type));
				if (effectiveGears.Count() > 0)
				{
					gear = GetHighValueGear(effectiveGears.ToArray(), type);
				}
				else
				{
					// 生命力に対して有効ではないが、アビリティは発動可能。
					// 防御力が+される可能性がある
					IEnumerable<SimJsonGearData> gears = enableGears.Where(n=>CheckEffectiveHA_HP(SimBaseDataUtil.GetBaseData(head).type == GameDef.GEAR_TYPE_G_HEAD ? head : n, false, type));
					if (gears.Count() > 0)
					{
						gear = GetHighValueGear(gears.ToArray(), type);
					}
				}
			}
			
			if (gear == null)
			{
				gear = GetHighValueGear(wepons, type);
			}
			
			return gear;
		}
		
		static public SimJsonGearData GetHighValueGear_PriorityCategory(SimJsonGearData armor, IEnumerable<SimJsonGearData> gears, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Keeps only candidates whose base classis equals that of the reference gear, whatever
			// slot that gear fills. When none match, the best of the whole list is returned, which
			// is null for an empty list.
			SimJsonGearData gear = null;
			
			// Gearと同系統の装備で、最も価値の高いものを返却
			SimJsonGearData[] evaluateGear = gears.Where(n=>(SimBaseDataUtil.GetBaseData(n).classis == SimBaseDataUtil.GetBaseData(armor).classis)).ToArray();
			
			if (evaluateGear.Length > 0)
			{
				gear = GetHighValueGear(evaluateGear, type);
			}
			else
			{
				// 同系統の装備が無いならば、他系統の中から価値最高のものを返却
				gear = GetHighValueGear(gears, type);
			}
			
			return gear;
		}
		
		static public SimJsonHunterData selectPriorityAttack(System.Collections.Generic.List<SimJsonHunterData> datas, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Keeps the hunters with the highest CalcTotalPower and hands any tie to
			// selectPriorityHp. datas must not be empty, because Max throws
			// InvalidOperationException on an empty sequence; both recommendation methods check
			// the count first. Since the query is deferred, CalcTotalPower is evaluated again for
			// each hunter by Count and by First.
			SimJsonHunterData ret = null;
			
			//最高攻撃力
			int highestPower = datas.Max (n => CalcTotalPower(n, type));
			var data1 = datas.Where (n => CalcTotalPower (n, type) == highestPower);
			
			if (data1.Count () == 1)
			{
				ret = data1.First();
			}
			else
			{
				ret = selectPriorityHp(data1.ToList(), type);
			}
			
			return ret;
		}
		
		static public SimJsonHunterData selectPriorityHp(System.Collections.Generic.List<SimJsonHunterData> datas, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Ties are broken in order by highest CalcTotalHP, highest CalcTotalTV, whether the
			// helmet ability is active, and largest GetEnableHA_Count. When none of the tied
			// hunters has an active ability, the first tied hunter is returned. When several share
			// the top count, the first hunter with an active ability is returned.
			SimJsonHunterData ret = null;
			
			//最高防御力
			int highestHP = datas.Max (n => CalcTotalHP(n, type));
			var data2 = datas.Where (n => CalcTotalHP (n, type) == highestHP);
			
			if (data2.Count () == 1)
			{
				ret = data2.First();
			}
			else
			{
				//最高TV
				int highestTV = data2.Max(n => CalcTotalTV(n, type));
				var data3 = data2.Where(n => CalcTotalTV(n, type) == highestTV);
				
				if (data3.Count() == 1)
				{
					ret = data3.First();
				}
				else
				{
					var data4 = data3.Where(n => CheckEnableHA(n));
					if (data4.Count() == 0)
					{
						ret = data3.First();
					}
					else
					{
						//戦闘用スキルが発動可能
						//戦闘用スキルの数が最も多いハンターを選ぶ
						int highestHA_Cnt = data4.Max(n => GetEnableHA_Count(n));
						var data5 = data4.Where(n => GetEnableHA_Count(n) == highestHA_Cnt);
						
						if (data5.Count() == 1)
						{
							ret = data5.First();
						}
						else
						{
							ret = data4.First();
						}
					}
				}
			}
			
			return ret;
		}
		
		static public SimJsonHunterData selectPriorityAtk_Hp(System.Collections.Generic.List<SimJsonHunterData> datas, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Ranks by CalcTotalAtk_HP and on a tie defers to selectPriorityAttack, which may in
			// turn reach selectPriorityHp.
			SimJsonHunterData ret = null;
			
			//攻撃+HPが最も高いものを基本的に選ぶ
			int highestAtk_HP = datas.Max (n => CalcTotalAtk_HP(n, type));
			var data1 = datas.Where (n => CalcTotalAtk_HP (n, type) == highestAtk_HP);
			
			if (data1.Count () == 1)
			{
				ret = data1.First();
			}
			else
			{
				//同数の場合は以下の優先度にしたがって選ぶ
				ret = selectPriorityAttack(data1.ToList(), type);
			}
			
			return ret;
		}
		
		static public SimJsonHunterData selectPriorityCritical(System.Collections.Generic.List<SimJsonHunterData> datas, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Ranks by the weapon's GetCritical value, so every hunter needs a non-null weapon;
			// ties go to selectPriorityAtk_Hp.
			SimJsonHunterData ret = null;
			
			//会心率が最も高いものを基本的に選ぶ
			int highestCritical = datas.Max (n => n.weapon.GetCritical ());
			var data1 = datas.Where (n => n.weapon.GetCritical() == highestCritical);
			
			if (data1.Count () == 1)
			{
				ret = data1.First();
			}
			else
			{
				//同数の場合は以下の優先度にしたがって選ぶ
				ret = selectPriorityAtk_Hp(data1.ToList(), type);
			}
			
			return ret;
		}
		
		static public SimJsonHunterData selectPriorityTotal(System.Collections.Generic.List<SimJsonHunterData> datas, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// Ranks by CalcTotalFull; ties then cascade through the critical, attack plus HP,
			// attack and finally HP criteria.
			SimJsonHunterData ret = null;
			
			//合計が最も高いものを基本的に選ぶ
			int highestTotal = datas.Max (n => CalcTotalFull(n));
			var data1 = datas.Where (n => CalcTotalFull(n) == highestTotal);
			
			if (data1.Count () == 1)
			{
				ret = data1.First();
			}
			else
			{
				//同数の場合は以下の優先度にしたがって選ぶ
				ret = selectPriorityCritical(data1.ToList(), type);
			}
			
			return ret;
		}
		
		static public SimJsonHunterData getRecommendationEquip(SimJsonDeckData deckData, SimUIEquipRecommendDialog.GroupElementType selectElement, SimUIEquipRecommendDialog.GroupStatusType selectStatus, int dummyWeponGearId)
		{
			// Builds candidate hunters from unequipped gear and returns the one the chosen status
			// ranking prefers, or null when no candidate is built. Weapon-based candidates are
			// skipped for Hp, and helmet- and armor-based ones for Attack; the other statuses
			// build both. Example: 3 weapons, 2 helmets and 2 armors under Total give 3×2 + 2 +
			// 2×2 = 12 candidates.
			IEnumerable<SimJsonGearData> wepon  = GetGearList(110, deckData, selectElement);		// 武器.
			IEnumerable<SimJsonGearData> helmet = GetGearList(101, deckData, selectElement);		// 防具-頭.
			IEnumerable<SimJsonGearData> armor	= GetGearList(102, deckData, selectElement);		// 防具-胴.
			IEnumerable<SimJsonGearData> guntlet= GetGearList(103, deckData, selectElement);		// 防具-腕.

			// 「武器」おすすめ対象 が０個だった場合、ダミーギアを置いておく.
			if (wepon.Count() == 0)
			{
				// The Where keeps the dummy only when its id is nonzero, so a dummyWeponGearId of
				// 0 leaves the weapon list empty. The helmet dummy below always survives because
				// its id is a nonzero constant, and the armor and gauntlet dummies are not
				// filtered.
				wepon = new SimJsonGearData[]{ CreateDummyGear(dummyWeponGearId) }.Where(n=>n.id!=0);
			}

			// 「防具-頭」おすすめ対象 が０個だった場合、ダミーギアを置いておく. 
			if (helmet.Count() == 0)
			{
				helmet = new SimJsonGearData[]{ CreateDummyGear(1010000000) }.Where(n=>n.id!=0);
			}
			// 「防具-胴」おすすめ対象 が０個だった場合、ダミーギアを置いておく. 
			if (armor.Count() == 0)
			{
				armor = new SimJsonGearData[]{ CreateDummyGear(1020000000) };
			}
			// 「防具-腕」おすすめ対象 が０個だった場合、ダミーギアを置いておく. 
			if (guntlet.Count() == 0)
			{
				guntlet = new SimJsonGearData[]{ CreateDummyGear(1030000000) };
			}

			var candidatedHunterData = new List<SimJsonHunterData>();
			SimJsonHunterData hunter = null;
			
			if (selectStatus != SimUIEquipRecommendDialog.GroupStatusType.Hp)
			{
				foreach(var w in wepon)
				{
					// The first candidate for each weapon takes the highest-value piece in every
					// other slot, with no ability preference.
					hunter = new SimJsonHunterData();
					hunter.weapon = w;
					hunter.helmet = GetHighValueGear(helmet, selectElement);
					hunter.armor = GetHighValueGear(armor, selectElement);
					hunter.gauntlet = GetHighValueGear(guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
					
					// The helmet is assigned before armor and gauntlet because
					// GetHighValueGear_PriorityHA reads hunter.helmet as its reference piece.
					hunter = new SimJsonHunterData();
					hunter.weapon = w;
					hunter.helmet = GetHighValueGear_PriorityHA_Atk(w, helmet, selectElement);
					hunter.armor = GetHighValueGear_PriorityHA(hunter, armor, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
				}
			}

			if (selectStatus != SimUIEquipRecommendDialog.GroupStatusType.Attack)
			{
				//HP用ハンターのパターン
				foreach(var h in helmet)
				{
					// Each helmet is fixed here and the weapon is chosen to suit its ability; the
					// armor and gauntlet picks after it then use this helmet as reference.
					hunter = new SimJsonHunterData();
					hunter.helmet = h;
					hunter.weapon = GetHighValueGear_PriorityHA_HP(h, wepon, selectElement);
					hunter.armor = GetHighValueGear_PriorityHA(hunter, armor, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
				}
				
				//胴装備ベースに切り替え
				foreach(var a in armor)
				{
					// With the armor fixed, the helmet follows the armor's classis. The weapon
					// pick then uses the helmet as reference when its id is nonzero, and otherwise
					// the armor, because hunter.weapon is still null at that point.
					hunter = new SimJsonHunterData();
					hunter.armor = a;
					hunter.helmet = GetHighValueGear_PriorityCategory(a, helmet, selectElement);
					hunter.weapon = GetHighValueGear_PriorityHA(hunter, wepon, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
					
					// The second armor-based candidate also matches the gauntlet to the armor's
					// classis before choosing the weapon, so the weapon pick sees a full armor
					// set.
					hunter = new SimJsonHunterData();
					hunter.armor = a;
					//同種の装備を優先的に付けていく
					hunter.helmet = GetHighValueGear_PriorityCategory(a, helmet, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityCategory(a, guntlet, selectElement);
					hunter.weapon = GetHighValueGear_PriorityHA(hunter, wepon, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
				}
			}

			SimJsonHunterData selectHunter = null;
			// Only the five listed status values pick a hunter; any other value returns null even
			// when candidates exist.
			if (candidatedHunterData.Count != 0)
			{
				switch (selectStatus)
				{
					case SimUIEquipRecommendDialog.GroupStatusType.Attack: selectHunter = selectPriorityAttack(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Hp: selectHunter = selectPriorityHp(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Atk_Hp: selectHunter = selectPriorityAtk_Hp(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Critical: selectHunter = selectPriorityCritical(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Total: selectHunter = selectPriorityTotal(candidatedHunterData, selectElement); break;
				}
			}
			
			return selectHunter;
		}

		// おすすめ装備を「おおざっぱ」な計算ベースで取得
		static public SimJsonHunterData getRecommendationEquip2(SimJsonDeckData deckData, SimUIEquipRecommendDialog.GroupElementType selectElement, SimUIEquipRecommendDialog.GroupStatusType selectStatus, int dummyWeponGearId)
		{
			// Loops over weapons only and builds up to five candidates per weapon. Only the weapon
			// list gets a dummy, so when an armor list is empty, a plain GetHighValueGear pick
			// from it returns null.
			IEnumerable<SimJsonGearData> wepon  = GetGearList(110, deckData, selectElement);		// 武器.
			IEnumerable<SimJsonGearData> helmet = GetGearList(101, deckData, selectElement);		// 防具-頭.
			IEnumerable<SimJsonGearData> armor	= GetGearList(102, deckData, selectElement);		// 防具-胴.
			IEnumerable<SimJsonGearData> guntlet= GetGearList(103, deckData, selectElement);		// 防具-腕.

			if (wepon.Count() == 0)
			{
				wepon = new SimJsonGearData[]{ CreateDummyGear(dummyWeponGearId) }.Where(n=>n.id!=0);
			}
			
			var candidatedHunterData = new List<SimJsonHunterData>();
			SimJsonHunterData hunter = null;

			foreach(var w in wepon)
			{
				if (selectStatus != SimUIEquipRecommendDialog.GroupStatusType.Hp)
				{
					hunter = new SimJsonHunterData();
					hunter.weapon = w;
					hunter.helmet = GetHighValueGear(helmet, selectElement);
					hunter.armor = GetHighValueGear(armor, selectElement);
					hunter.gauntlet = GetHighValueGear(guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
					
					hunter = new SimJsonHunterData();
					hunter.weapon = w;
					hunter.helmet = GetHighValueGear_PriorityHA_Atk(w, helmet, selectElement);
					hunter.armor = GetHighValueGear_PriorityHA(hunter, armor, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
				}

				if (selectStatus != SimUIEquipRecommendDialog.GroupStatusType.Attack)
				{
					//HP用ハンターのパターン
					hunter = new SimJsonHunterData();
					hunter.weapon = w;
					// The weapon is passed in the head position. Its base type is not head gear,
					// so GetHighValueGear_PriorityHA_HP checks each candidate helmet's own ability
					// for HP effects.
					hunter.helmet = GetHighValueGear_PriorityHA_HP(w, helmet, selectElement);
					hunter.armor = GetHighValueGear_PriorityHA(hunter, armor, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);

					//胴装備ベースに切り替え
					hunter = new SimJsonHunterData();
					// The armor is the plain best armor each time, chosen without regard to the
					// weapon. The helmet pick then uses the weapon as reference, because
					// hunter.helmet is still null.
					hunter.armor = GetHighValueGear(armor, selectElement);
					hunter.weapon = w;
					hunter.helmet = GetHighValueGear_PriorityHA(hunter, helmet, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityHA(hunter, guntlet, selectElement);
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
					
					hunter = new SimJsonHunterData();
					hunter.armor = GetHighValueGear(armor, selectElement);
					//同種の装備を優先的に付けていく
					hunter.helmet = GetHighValueGear_PriorityCategory(hunter.armor, helmet, selectElement);
					hunter.gauntlet = GetHighValueGear_PriorityCategory(hunter.armor, guntlet, selectElement);
					hunter.weapon = w;
					EnableAbilityAndUpdate(hunter);
					candidatedHunterData.Add(hunter);
				}
			}
			
			SimJsonHunterData selectHunter = null;
			if (candidatedHunterData.Count != 0)
			{
				switch (selectStatus)
				{
					case SimUIEquipRecommendDialog.GroupStatusType.Attack: selectHunter = selectPriorityAttack(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Hp: selectHunter = selectPriorityHp(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Atk_Hp: selectHunter = selectPriorityAtk_Hp(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Critical: selectHunter = selectPriorityCritical(candidatedHunterData, selectElement); break;
					case SimUIEquipRecommendDialog.GroupStatusType.Total: selectHunter = selectPriorityTotal(candidatedHunterData, selectElement); break;
				}
			}
			
			return selectHunter;
		}

		static private IEnumerable<SimJsonGearData> GetGearList(int gear_type, SimJsonDeckData deckData,SimUIEquipRecommendDialog.GroupElementType element_type)
		{
			IEnumerable<SimJsonGearData> gears = null;
			// Returns a deferred query over SimParamManager.jsonEquipDatas.gear of normal-purpose
			// gear not worn by any hunter in deckData. Type 110 selects every base type at or
			// above GEAR_TYPE_W_ALL, and any other value selects that exact type. Nothing is
			// materialised, so each enumeration by a caller re-runs the filters and the deck
			// check.
			if (gear_type == 110)
			{
				// 武器つまり薙ぎ払いと突き
				gears = SimParamManager.jsonEquipDatas.gear.Where(n=>SimBaseDataUtil.GetBaseData(n).purpose==GameDef.GEAR_PURPOSE_NORMAL).Where(n=>SimBaseDataUtil.GetBaseData(n).type>=GameDef.GEAR_TYPE_W_ALL).Where(n=>CheckEquipedGear(n.uniqueId ,deckData)==false);
			}
			else
			{
				// 防具
				gears = SimParamManager.jsonEquipDatas.gear.Where(n=>SimBaseDataUtil.GetBaseData(n).purpose==GameDef.GEAR_PURPOSE_NORMAL).Where(n=>SimBaseDataUtil.GetBaseData(n).type==gear_type).Where(n=>CheckEquipedGear(n.uniqueId ,deckData)==false);
			}

			// With fewer than two gears, no value filter is applied. With two or more, min and max
			// are taken over the already filtered list.
			if (gears.Count() >= 2)
			{
				//価値が中間値より高いものに絞り込む
				int maxValue = gears.Max(n=>n.getSortValue(element_type));
				int minValue = gears.Min(n=>n.getSortValue(element_type));
				// Only gear strictly above the midpoint of the value range is kept; e.g. values
				// 100 to 300 give 200, so 200 itself is dropped, and if all values are equal
				// every gear is kept.
				double halfValue = (maxValue-minValue)*0.5 + minValue;
				
				// halfValue is truncated before the comparison, so values from 100 to 301 give
				// 200.5, compared as 200, and a gear worth 201 is kept.
				gears = gears.Where(n=> maxValue == minValue || n.getSortValue(element_type) > (int)halfValue);
			}
			
			return gears;
		}
	}
}
