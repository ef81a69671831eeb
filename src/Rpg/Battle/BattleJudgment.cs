/*
 * Holds the battle rules that carry state: it walks the quest's stages, keeps the chain-combo
 * counters and owns a seeded random sequence beside Unity's global one. The remaining methods
 * compute numbers from hunter, monster and BattleRules values. These cover the hunter score,
 * values and costs for each damage-expression code, roulette draws and checks, damage in both
 * directions, attribute affinity and part defence. Most rates are integer percentages with 100 as
 * neutral.
 */
namespace Rpg.Battle
{
	using UnityEngine;
	using Rpg.Battle.Data;
	using DRAROTEC;
	using Simulation;
	using System.Collections.Generic;
	using Random = UnityEngine.Random;

	public class BattleJudgment
	{
		public enum StageType
		{
			StageBattle,
			BossBattle,
		}

		public class StageSpec
		{
			public StageType stageType;
			public SimJsonBattleMonsterSet monsterSet;
		}

		SimJsonBattleMonsterSet[] monsterSets;
		int chainComboCount;		//	連撃コンボカウント
		int chainComboGearCount;
		int nowStage;
		int maxStage;
		System.Random random;
		int randSeed;


		//	property
		public int NowStage { get { return nowStage; } }
		public int MaxStage { get { return maxStage; } }

		public int Difficulty { get; private set; }

		public int ChainComboCount
		{
			get { return chainComboCount; }
			// Clamped to the data's maximum combo count, so larger values are stored as the cap.
			set { chainComboCount = Mathf.Min(value, ChainComboData.Instance.GetMaxComboCount()); }
		}

		public int ChainComboGearCount
		{
			get { return chainComboGearCount; }
			set { chainComboGearCount = value; }
		}

		public int RandSeed
		{
			get { return randSeed; }
			// Setting the seed rebuilds the generator, which restarts PlayRouletteWithSeed's
			// sequence.
			set { randSeed = value; random = new System.Random(randSeed); }
		}


		public BattleJudgment(int difficulty, SimJsonBattleMonsterSet[] monsterSets)
		{
			Difficulty = difficulty;
			RandSeed = 0;
			// Without monster sets the battle still has one stage, yielded with a null set as a
			// normal stage.
			if (monsterSets == null || monsterSets.Length <= 0) {
				maxStage = 1;
				nowStage = 0;
			} else {
				this.monsterSets = monsterSets;
				maxStage = monsterSets.Length;
				nowStage = 0;
			}
		}

		/// <summary>
		/// Calls to this method are removed at compile time unless DRAROTEC_DEBUG is defined.
		/// </summary>
		[System.Diagnostics.Conditional("DRAROTEC_DEBUG")]
		public void SetChainComboCount(int count)
		{
			ChainComboCount = count;
		}

		public IEnumerable<StageSpec> GetStageSpecs()
		{
			// Lazy and tied to nowStage, which is advanced before each yield. NowStage is
			// therefore 1 during the first stage, and a later enumeration resumes where the last
			// one stopped.
			while (nowStage < maxStage) {
				SimJsonBattleMonsterSet monsterSet = (monsterSets == null) ? null : monsterSets[nowStage];
				StageSpec spec = new StageSpec() {
					stageType = (monsterSet != null && monsterSet.isBoss) ? StageType.BossBattle : StageType.StageBattle,
					monsterSet = monsterSet,
				};
				++nowStage;
				yield return spec;
			}
		}

		public bool IsEnableSpAttack(int firstComboCount)
		{
			return firstComboCount >= BattleRules.Instance.needComboCountForSpAttack;
		}

		public bool IsEnableCombineGearBurst(SimJsonGearBurstBaseData baseData)
		{
			if (baseData == null) {
				return false;
			}
			// Needs both the combo threshold and a combine-type burst expression; null data is
			// never allowed.
			return ChainComboCount >= BattleRules.Instance.needComboCountForCombineGearBurst && baseData.damageExp == DamageExpDef.DAMAGE_EXP_COMBINE_GEARBURST;
		}

		public int CalcHunterScore(Hunter hunter)
		{
			BattleRules rules = BattleRules.Instance;
			HunterStatus hs = hunter.Status;

			//	評価 = 難易度補正 * (回復*回復補正 + ガード*ガード補正 + ダウン*ダウン補正 + 連撃*連撃補正) + ダメージ*ダメージ補正
			int score = (hs.TotalRecover * rules.scoreRevise1);
			score += (hs.TotalGuard * rules.scoreRevise2);
			score += (hs.TotalStun * rules.scoreRevise3) / 100;
			score += (hs.TotalCombo * rules.scoreRevise4);
			score = Difficulty * score + (hs.TotalDamage * hs.Profile.option.revise / 100);

			SysDebug.Log("Hunter Score [" + hunter.Id + "] :" + score);
			SysDebug.Log("TotalDamage  :" + hs.TotalDamage);
			SysDebug.Log("TotalRecover :" + hs.TotalRecover);
			SysDebug.Log("TotalGuard   :" + hs.TotalGuard);
			SysDebug.Log("TotalStun    :" + hs.TotalStun);
			SysDebug.Log("TotalCombo   :" + hs.TotalCombo);

			return score;
		}
		
		public int CalcDamageExp(out bool success, out bool directDamage, Hunter hunter, Monster monster, int exp, int param1, int param2, int param3, int param4, bool isCombine)
		{
			// Turns a damage-expression code and its params into a value. For condition-bound
			// codes, success is cleared and 0 returned when the monster lacks the state or
			// footing. directDamage marks the 50-combo and HP codes, and unknown codes return
			// param1.
			AttrDamageType attrDamage = AttrDamageType.None;
			success = true;
			directDamage = false;
			switch (exp) {
			case DamageExpDef.DAMAGE_EXP2:		return hunter.Power(monster) * param1 + GetPower4MonsterAttribute(hunter, monster.Attribute, out attrDamage) * param2;
			case DamageExpDef.DAMAGE_EXP3:		return param1 + hunter.Status.Profile.hunterData.weapon.level * param2;
			case DamageExpDef.DAMAGE_EXP4:		return param1 + hunter.Power(monster) * param2;
			case DamageExpDef.DAMAGE_EXP5:		return param1 + GetPower4MonsterAttribute(hunter, monster.Attribute, out attrDamage) * param2;
			case DamageExpDef.DAMAGE_EXP_COMBINE_GEARBURST:	return (isCombine) ? param2 + hunter.Power(monster) * param3 : param1;
			// Class-bound codes add gauntlet level × param3 to param1 when the monster's classis
			// matches the code, and × param2 otherwise.
			case DamageExpDef.DAMAGE_EXP_BIRDBEAST:	return (monster.Status.Profile.baseData.classis == 1) ? (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param3) : (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param2);
			case DamageExpDef.DAMAGE_EXP_INSECT:	return (monster.Status.Profile.baseData.classis == 2) ? (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param3) : (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param2);
			case DamageExpDef.DAMAGE_EXP_AQUATIC:	return (monster.Status.Profile.baseData.classis == 3) ? (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param3) : (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param2);
			case DamageExpDef.DAMAGE_EXP_DIVINEBEAST:	return (monster.Status.Profile.baseData.classis == 4) ? (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param3) : (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param2);
			case DamageExpDef.DAMAGE_EXP_DRAGON:	return (monster.Status.Profile.baseData.classis == 5) ? (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param3) : (param1 + hunter.Status.Profile.hunterData.gauntlet.level * param2);
			case DamageExpDef.DAMAGE_EXP_PROPORTION_COMBO:	return ChainComboCount * param1 / 100;
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_HP:	return param2;
			case DamageExpDef.DAMAGE_EXP_FLY:	if (monster.Status.Profile.baseData.fgType != GameDef.MONSTER_FG_TYPE_FLOATING) { success = false; return 0; } return param1;
			case DamageExpDef.DAMAGE_EXP_GROUND:	if (monster.Status.Profile.baseData.fgType != GameDef.MONSTER_FG_TYPE_GROUND) { success = false; return 0; } return param1;
			case DamageExpDef.DAMAGE_EXP_50COMBO:	directDamage = true; return param1;
			case DamageExpDef.DAMAGE_EXP_PROPORTION_HP:	return (param2 == 0) ? 0 : monster.Status.Life * param1 / param2;
			// Integer division comes first: param1 100 against Life 30 gives 3×param2, growing as
			// life falls.
			case DamageExpDef.DAMAGE_EXP_INVERSE_PROPORTION_HP:	return (monster.Status.Life == 0) ? 0 : param1 / monster.Status.Life * param2;
			// Scales missing life: param1 + lost × param2 / param3, or 0 when param3 is 0.
			case DamageExpDef.DAMAGE_EXP_PROPORTION_DAMAGE:	return (param3 == 0) ? 0 : param1 + (monster.Status.MaxLife - monster.Status.Life) * param2 / param3;
			// Sum of the four gear gauges taken as a percentage of param1: a total of 250 with
			// param1 40 gives 100.
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_BURSTGAGE:	int burstGauge = 0; burstGauge += hunter.Status.GetBurstGauge(GearType.Weapon); burstGauge += hunter.Status.GetBurstGauge(GearType.Helmet); burstGauge += hunter.Status.GetBurstGauge(GearType.Armor); burstGauge += hunter.Status.GetBurstGauge(GearType.Gauntlet); return (int)(burstGauge / 100.0f * param1);
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_GOLD:	return (int)(BattleContext.Instance.HasCoinSum / 100.0f * param1);
			case DamageExpDef.DAMAGE_EXP_SLEEP:	if (!monster.Condition.Check(Monster.ConditionFactor.Sleep)) { success = false; return 0; } return param1;
			case DamageExpDef.DAMAGE_EXP_POISON:	if (!monster.Condition.Check(Monster.ConditionFactor.Poison)) { success = false; return 0; } return param1;
			case DamageExpDef.DAMAGE_EXP_BLIND:	if (!monster.Condition.Check(Monster.ConditionFactor.Blind)) { success = false; return 0; } return param1;
			case DamageExpDef.DAMAGE_EXP_HP:	directDamage = true; return hunter.Status.Life;
			default:	return param1;
			}
		}

		public int CalcConsumption(Hunter hunter, Monster monster, int exp, int param1, int param2, int param3, int param4)
		{
			// Cost for the same codes. HP cost is param1 ten-thousandths of MaxLife, so 2000
			// against max life 5000 costs 1000; the gold code spends every coin held.
			switch (exp) {
			case DamageExpDef.DAMAGE_EXP_50COMBO:	return 50;
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_HP:	return (int)(hunter.Status.MaxLife / 10000.0f * param1);
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_BURSTGAGE:	return 0;
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_GOLD:	return BattleContext.Instance.HasCoinSum;
			}
			return 0;
		}

		public int SelectWithRoulette(params int[] rates)
		{
			// Unity's integer Range excludes its maximum, so r is 1–99. Rates add up cumulatively:
			// 30, 50, 20 with r 45 picks index 1, and -1 is returned when r exceeds the total.
			int r = Random.Range(1, 100);
			int sum = 0;
			for (int i = 0; i < rates.Length; ++i) {
				sum += rates[i];
				if (r <= sum) {
					return i;
				}
			}
			return -1;
		}

		public int PlayRoulette()
		{
			// Draws 1–9999 from Unity's global generator.
			return Random.Range(1, 10000);
		}

		public int PlayRouletteWithSeed()
		{
			// Seeded draw in 1–10000, repeatable for a given RandSeed.
			return random.Next(0, 10000) + 1;
		}
		
		public bool DecideWithRoulette(int roulette, int rate, int reduce = 0)
		{
			// rate is a percent scaled to the 1–10000 roulette, and reduce is a percent cut: rate
			// 30 passes at ≤3000, or at ≤2400 with reduce 20.
			return roulette <= rate * (100 - reduce);
		}
		
		public int CalcHunterDamage(Monster monster, Hunter hunter, int attribute, int damageRate, bool isCritical)
		{
			BattleRules rule = BattleRules.Instance;
			// Attribute 0 means the monster's own attribute.
			if (attribute == 0) {
				attribute = monster.Attribute;
			}
			
			int defence = hunter.Defence(monster);
			int defAttr = 0;
			switch (attribute) {
			case GameDef.ATTRIBUTE_FIRE: defAttr = hunter.DefFire;	break;
			case GameDef.ATTRIBUTE_WATER: defAttr = hunter.DefWater;	break;
			case GameDef.ATTRIBUTE_WOOD: defAttr = hunter.DefWood;	break;
			case GameDef.ATTRIBUTE_LIGHT: defAttr = hunter.DefLight;	break;
			case GameDef.ATTRIBUTE_DARK: defAttr = hunter.DefDark;	break;
			}
			// A critical hit halves both defence and attribute resistance.
			if (isCritical) {
				defence /= 2;
				defAttr /= 2;
			}
			
			float calcDamage = monster.Power * damageRate / 100;
			// Alpha gives diminishing defence, so with alpha equal to defence the base halves.
			// Beta and gamma then subtract linear defence terms, and the result is jittered ±5%
			// and truncated.
			calcDamage = calcDamage * rule.calcDamageMagicNumberAlpha / (defence + rule.calcDamageMagicNumberAlpha) - (defence * rule.calcDamageMagicNumberBeta + defAttr * rule.calcDamageMagicNumberGamma);
			calcDamage *= (0.95f + Random.value * 0.1f);
			
			return (int)calcDamage;
		}

		public int CalcMonsterDamage(Hunter hunter, Monster monster, int attrPower, int damageRate, bool isCritical)
		{
			BattleRules rule = BattleRules.Instance;
			int power = hunter.Power(monster) + attrPower;
			
			int defence = monster.Defence;
			int attackDefence = GetAttackPartDefence(hunter, monster);
			if (isCritical) {
				defence /= 2;
				// On a critical the part multiplier is at least 100, so a resistant part stops
				// reducing damage.
				attackDefence = Mathf.Max(100, attackDefence);
			}

			float calcDamage = power * damageRate / 100;
			calcDamage = calcDamage * rule.calcDamageMagicNumberAlpha / (defence + rule.calcDamageMagicNumberAlpha) - defence * rule.calcDamageMagicNumberBeta;
			float random = 0.95f + Random.value * 0.1f;
			// Part defence acts as a percentage multiplier: 150 makes the part take 1.5×.
			calcDamage = calcDamage * attackDefence * 0.01f * random;
			// The combo table bonus is in tenths, so 10 leaves damage unchanged and 15 adds half.
			calcDamage *= RpgComboTable.GetTable(ChainComboGearCount).bonus * 0.1f;

			return (int)calcDamage;
		}
		
		public int CalcGearBurstDamage(Hunter hunter, Monster monster, int power, int attrRate)
		{
			// Same pipeline as CalcMonsterDamage, with caller-given power and rate and no critical
			// path.
			BattleRules rule = BattleRules.Instance;
			
			float calcDamage = power * attrRate / 100;
			calcDamage = calcDamage * rule.calcDamageMagicNumberAlpha / (monster.Defence + rule.calcDamageMagicNumberAlpha) - monster.Defence * rule.calcDamageMagicNumberBeta;
			float random = 0.95f + Random.value * 0.1f;
			calcDamage = calcDamage * GetAttackPartDefence(hunter, monster) * 0.01f * random;

			calcDamage *= RpgComboTable.GetTable(ChainComboGearCount).bonus * 0.1f;

			return (int)calcDamage;
		}

		public int GetAttributeAffinity(int attr, int targetAttr)
		{
			switch (attr) {
			// Percent affinity: fire beats wood, wood beats water and water beats fire at 200,
			// with the reverse at 50. Light and dark score 200 against each other, and every other
			// pairing scores 100.
			case GameDef.ATTRIBUTE_FIRE:	return (targetAttr == GameDef.ATTRIBUTE_WOOD) ? 200 : (targetAttr == GameDef.ATTRIBUTE_WATER) ? 50 : 100;
			case GameDef.ATTRIBUTE_WATER:	return (targetAttr == GameDef.ATTRIBUTE_FIRE) ? 200 : (targetAttr == GameDef.ATTRIBUTE_WOOD) ? 50 : 100;
			case GameDef.ATTRIBUTE_WOOD:	return (targetAttr == GameDef.ATTRIBUTE_WATER) ? 200 : (targetAttr == GameDef.ATTRIBUTE_FIRE) ? 50 : 100;
			case GameDef.ATTRIBUTE_LIGHT:	return (targetAttr == GameDef.ATTRIBUTE_DARK) ? 200 : 100;
			case GameDef.ATTRIBUTE_DARK:	return (targetAttr == GameDef.ATTRIBUTE_LIGHT) ? 200 : 100;
			}
			return 100;
		}

		public int GetAttackPartDefence(Hunter hunter, Monster monster)
		{
			// Defence of the current weak point for the hunter's weapon class; sword and dagger
			// share the cut value. 100 is used without part data or for other weapons.
			SimJsonBattleMonsterPartsData parts = monster.Status.GetPartsData(monster.Status.NowWeakPoint);
			if (parts != null) {
				switch (hunter.Status.Profile.option.weaponType) {
				case BattleWeapon.Sword:
				case BattleWeapon.Dagger:	return parts.defenceCut;
				case BattleWeapon.Lance:		return parts.defenceTrust;
				case BattleWeapon.Hammer:	return parts.defenceBlow;
				case BattleWeapon.Bow:		return parts.defenceArrow;
				}
			}
			return 100;
		}

		public int GetPower4MonsterAttribute(Hunter hunter, int monsterAttribute, out AttrDamageType attrDamage)
		{
			// Picks the hunter's power in the element that counters the monster (water vs fire,
			// wood vs water, fire vs wood, dark vs light, light vs dark) and reports its type.
			// Returns 0 and None when the hunter has none.
			switch (monsterAttribute) {
			case GameDef.ATTRIBUTE_FIRE:
				if (hunter.PowWater > 0) { attrDamage = AttrDamageType.Water; return hunter.PowWater; }
				break;
			case GameDef.ATTRIBUTE_WATER:
				if (hunter.PowWood > 0) { attrDamage = AttrDamageType.Wood; return hunter.PowWood; }
				break;
			case GameDef.ATTRIBUTE_WOOD:
				if (hunter.PowFire > 0) { attrDamage = AttrDamageType.Fire; return hunter.PowFire; }
				break;
			case GameDef.ATTRIBUTE_LIGHT:
				if (hunter.PowDark > 0) { attrDamage = AttrDamageType.Dark; return hunter.PowDark; }
				break;
			case GameDef.ATTRIBUTE_DARK:
				if (hunter.PowLight > 0) { attrDamage = AttrDamageType.Light; return hunter.PowLight; }
				break;
			}		
			attrDamage = AttrDamageType.None;
			return 0;
		}
	}
}
