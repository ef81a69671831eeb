/*
 * Wraps one ability record and turns it into battle effects. The constructor maps each of the
 * record's two affect ids to an effect object. Affect1 or Affect2 computes a value from the
 * record's expression type and parameter, passes it to the matching effect when there is one and a
 * battle master is given, and returns it. Reset clears both effect objects. A second constructor
 * builds the record from gear data and gives it a fixed marker name.
 */
using Rpg.Battle.Ability;
using Simulation;

namespace Rpg.Battle
{
	public class AbilityBehaviour
	{
		/// <summary>
		/// Marker name set on every record built by the gear-data constructor.
		/// </summary>
		public static string DISABLE_ABILITY_NAME = "DISABLE_ABILITY_NAME@AbilityBehaviour";

		public GearType GearType { get; private set; }

		private SimJsonAbilityBaseData _baseData;
		public SimJsonAbilityBaseData BaseData
		{
			get
			{
				return _baseData;
			}
			private set
			{
				_baseData = value;
			}
		}
		
		/// <summary>
		/// Effect objects for the first and second affect ids. Either is null when CreateAffect has
		/// no class for that id, and the Affect methods then only compute and return the value.
		/// </summary>
		private IAbilityAffect affect1;
		private IAbilityAffect affect2;
		
		public AbilityBehaviour(GearType gearType, SimJsonAbilityBaseData baseData)
		{
			this.GearType = gearType;
			this.BaseData = baseData;
			affect1 = CreateAffect(baseData.affectId1);
			affect2 = CreateAffect(baseData.affectId2);
		}

		/// <summary>
		/// Builds an ability record field by field from the gear record and gives it the marker
		/// name. It then creates the effects the same way as the other constructor.
		/// </summary>
		public AbilityBehaviour(GearType gearType, SimJsonGearCompleteBaseData baseData)
		{
			this.GearType = gearType;
			this.BaseData = new SimJsonAbilityBaseData();
			this.BaseData.name = AbilityBehaviour.DISABLE_ABILITY_NAME;
			this.BaseData.id = baseData.id;
			this.BaseData.detail = baseData.detail;
			this.BaseData.condId1 = baseData.condId1;
			this.BaseData.weapon1 = baseData.weapon1;
			this.BaseData.classis1 = baseData.classis1;
			this.BaseData.familia1 = baseData.familia1;
			this.BaseData.affectId1 = baseData.affectId1;
			this.BaseData.condId2 = baseData.condId2;
			this.BaseData.weapon2 = baseData.weapon2;
			this.BaseData.classis2 = baseData.classis2;
			this.BaseData.familia2 = baseData.familia2;
			this.BaseData.affectId2 = baseData.affectId2;
			this.BaseData.affectRate = baseData.affectRate;
			this.BaseData.affectTime = baseData.affectTime;
			this.BaseData.affectExp = baseData.affectExp;
			this.BaseData.param1 = baseData.param1;
			this.BaseData.param2 = baseData.param2;
			
			affect1 = CreateAffect(baseData.affectId1);
			affect2 = CreateAffect(baseData.affectId2);
		}
		
		public void Reset()
		{
			if (affect1 != null) affect1.Reset();
			if (affect2 != null) affect2.Reset();
		}
		
		/// <summary>
		/// Value for the first slot. With an ADD_VAL_TO_PARAM expression, param1 5 and val 10 give
		/// 15, and the effect receives that same 15. A null battle master skips the effect but
		/// still returns the value.
		/// </summary>
		public int Affect1(BattleMaster battleMaster, Hunter hunter, Monster monster, int val)
		{
			int battleVal = CalcExpNew1(battleMaster, hunter, BaseData.affectExp, BaseData.param1, val);
			if (affect1 != null && battleMaster != null)
				affect1.Affect(battleMaster, hunter, monster, battleVal, this);
			return battleVal;
		}
		
		/// <summary>
		/// isPrevMatch tells whether the first slot of the same ability already matched in this
		/// call. The *_NEW expressions then return param2 alone instead of adding val.
		/// </summary>
		public int Affect2(BattleMaster battleMaster, Hunter hunter, Monster monster, int val, bool isPrevMatch)
		{
			int battleVal = CalcExpNew2(battleMaster, hunter, BaseData.affectExp, BaseData.param2, val, isPrevMatch);
			if (affect2 != null && battleMaster != null)
				affect2.Affect(battleMaster, hunter, monster, battleVal, this);
			return battleVal;
		}
		
		/// <summary>
		/// Shared expression table. NONE and the percent types yield 0 here, and unlisted types
		/// return param. The multiply-by-100 type truncates: val 250 and param 30 give 7500/100 =
		/// 75.
		/// </summary>
		private int CalcExp(BattleMaster battleMaster, Hunter hunter, int exp, int param, int val)
		{
			switch((AbilityExpType)exp)
			{
			case AbilityExpType.NONE:
			case AbilityExpType.PERCENT_TO_VAL:
			case AbilityExpType.PERCENT_TO_MAP:
			case AbilityExpType.PERCENT_TO_HP:
				return 0;
			default:
				return param;
			case AbilityExpType.SET_INDEXED_PARAM:
				return param;
			case AbilityExpType.ADD_VAL_TO_PARAM:
				return val + param;
			case AbilityExpType.MULTIPLE_VAL_TO_PARAM:
				return val * param;
			case AbilityExpType.MULTIPLE_VAL10_TO_PARAM:
				return val * param / 100;
			}
		}
		
		/// <summary>
		/// First-slot variant: the two *_NEW types multiply like their older counterparts, and all
		/// others fall through to CalcExp.
		/// </summary>
		private int CalcExpNew1(BattleMaster battleMaster, Hunter hunter, int exp, int param, int val)
		{
			switch((AbilityExpType)exp)
			{
			case AbilityExpType.MULTIPLE_VAL_TO_PARAM_NEW:
				return val * param;
			case AbilityExpType.MULTIPLE_VAL10_TO_PARAM_NEW:
				return val * param / 100;
			default:
				return CalcExp(battleMaster, hunter, exp, param, val);
			}
		}
		
		/// <summary>
		/// Second-slot variant: for the *_NEW types the parameter is never multiplied. With param
		/// 20 and val 50 it gives 20 when the first slot matched and 70 otherwise.
		/// </summary>
		private int CalcExpNew2(BattleMaster battleMaster, Hunter hunter, int exp, int param, int val, bool isPrevMatch)
		{
			switch((AbilityExpType)exp)
			{
			case AbilityExpType.MULTIPLE_VAL_TO_PARAM_NEW:
			case AbilityExpType.MULTIPLE_VAL10_TO_PARAM_NEW:
				if(isPrevMatch) return param;
				else return val + param;
			default:
				return CalcExp(battleMaster, hunter, exp, param, val);
			}
		}

		/// <summary>
		/// Maps an affect id to an effect object. The recovery and stat-increase ids share one
		/// class keyed by the id, and unlisted ids give null.
		/// </summary>
		private IAbilityAffect CreateAffect(int affectId)
		{
			switch((AbilityAffectType)affectId)
			{
			case AbilityAffectType.RECOVERY_HP:			// HPを回復する
			case AbilityAffectType.RECOVERY_STM:		// スタミナを回復する
			case AbilityAffectType.RECOVERY_GB:			// ギア超力ゲージを回復する
			case AbilityAffectType.INCREASE_ATK:		// 攻撃力が上昇する
			case AbilityAffectType.INCREASE_DEF:		// 防御力が上昇する
			case AbilityAffectType.INCREASE_HIT:		// 攻撃命中力が上昇する
			case AbilityAffectType.ASPD:				// 攻撃速度が上昇する
			case AbilityAffectType.HASTE:				// 攻撃速度が早くなる
			case AbilityAffectType.INCREASE_CRIR:		// クリティカル率が上昇する
				return new HunterAffectCondition(affectId);
			case AbilityAffectType.DAMGE_HP_LIMIT:		// 被ダメージ時の体力下限
				return new HunterDyingRecovery();
			case AbilityAffectType.GBG_UP_ONCE:			// ギア超力ゲージを1回上昇
				return new HunterMaxGearBurstGaugeOnce();
			}
			
			return null;
		}
	}
}
