// Make sure this is synchronized with AffectType.AffectType in siege.item.proto
public class AffectDef
{
	// 獣攻撃ガード可否
	public const int ALLOW_GUARD_OK = 0;
	/// <summary>
	/// The guard values 0 to 2 and the target values 0 to 3 both start at zero. They overlap each
	/// other and the effect codes from 1 upward, so an int alone does not show which group it
	/// belongs to.
	/// </summary>
	public const int ALLOW_GUARD_JUST_ONLY = 1;
	public const int ALLOW_GUARD_INVALIDATE = 2;
	
	// エフェクト付与対象
	public const int AFFECT_TARGET_HUNTER = 0;
	/// <summary>
	/// Hunter and monster targets each have an _ALL variant one above them: hunter is 0 with 1 for
	/// all, and monster is 2 with 3 for all.
	/// </summary>
	public const int AFFECT_TARGET_HUNTER_ALL = 1;
	public const int AFFECT_TARGET_MONSTER = 2;
	public const int AFFECT_TARGET_MONSTER_ALL = 3;
	
	// 状態異常
	public const int AFFECT_CONDITION_DAMAGE = 1;
	/// <summary>
	/// The effect codes from here to AFFECT_CONDITION_ALTER_DARK form one unbroken sequence from 1
	/// to 100 with no repeats. Conditions, buffs, tolerances, auras, clears and alters therefore
	/// share one value space, and a new code that reuses any number in 1 to 100 would collide with
	/// an existing effect. Zero is not an effect code.
	/// </summary>
	public const int AFFECT_CONDITION_HEAL = 2;
	public const int AFFECT_CONDITION_INVINCIBLE = 3;	// 無敵
	public const int AFFECT_CONDITION_POISON = 4;
	public const int AFFECT_CONDITION_BLIND = 5;
	public const int AFFECT_CONDITION_WEAK = 6;
	public const int AFFECT_CONDITION_SEAL = 7;
	public const int AFFECT_CONDITION_FEAR = 8;
	public const int AFFECT_CONDITION_ARMOR = 9;
	public const int AFFECT_CONDITION_STUN = 10;
	public const int AFFECT_CONDITION_SLEEP = 11;
	public const int AFFECT_CONDITION_FLAMES = 12;
	public const int AFFECT_CONDITION_FREEZE = 13;
	public const int AFFECT_CONDITION_BIND = 14;
	public const int AFFECT_CONDITION_PETRIFY = 15;
	public const int AFFECT_CONDITION_QUAKE = 16;
	public const int AFFECT_CONDITION_HEAT = 17;
	public const int AFFECT_CONDITION_COLD = 18;
	public const int AFFECT_CONDITION_CONFUSION = 19;
	public const int AFFECT_CONDITION_SHOCK = 20;
	public const int AFFECT_CONDITION_ANGRY = 21;
	public const int AFFECT_CONDITION_STRUGGLE = 22;
	
	// 能力値アップ
	public const int AFFECT_BUFF_POWER_UP = 23;
	/// <summary>
	/// From 23 to 42 each UP is odd and its DOWN is the next even value. The pairs are power,
	/// defence, speed, critical and add-stun-rate, then the five elemental powers, for example FIRE
	/// 33/34 and DARK 41/42.
	/// </summary>
	public const int AFFECT_BUFF_POWER_DOWN = 24;
	public const int AFFECT_BUFF_DEFENCE_UP = 25;
	public const int AFFECT_BUFF_DEFENCE_DOWN = 26;
	public const int AFFECT_BUFF_SPEED_UP = 27;
	public const int AFFECT_BUFF_SPEED_DOWN = 28;
	public const int AFFECT_BUFF_CRITICAL_UP = 29;
	public const int AFFECT_BUFF_CRITICAL_DOWN = 30;
	public const int AFFECT_BUFF_ADDSTUNRATE_UP = 31;
	public const int AFFECT_BUFF_ADDSTUNRATE_DOWN = 32;
	public const int AFFECT_BUFF_FIRE_POWER_UP = 33;
	public const int AFFECT_BUFF_FIRE_POWER_DOWN = 34;
	public const int AFFECT_BUFF_WATER_POWER_UP = 35;
	public const int AFFECT_BUFF_WATER_POWER_DOWN = 36;
	public const int AFFECT_BUFF_WOOD_POWER_UP = 37;
	public const int AFFECT_BUFF_WOOD_POWER_DOWN = 38;
	public const int AFFECT_BUFF_LIGHT_POWER_UP = 39;
	public const int AFFECT_BUFF_LIGHT_POWER_DOWN = 40;
	public const int AFFECT_BUFF_DARK_POWER_UP = 41;
	public const int AFFECT_BUFF_DARK_POWER_DOWN = 42;

	// 状態異常耐性
	public const int AFFECT_BUFF_FIRE_TOLERANCE_UP = 43;
	/// <summary>
	/// The tolerance block from 43 to 74 keeps the same odd-UP, even-DOWN pairing. It covers the
	/// five elements first and then the conditions, for example POISON 53/54 and SHOCK 73/74.
	/// </summary>
	public const int AFFECT_BUFF_FIRE_TOLERANCE_DOWN = 44;
	public const int AFFECT_BUFF_WATER_TOLERANCE_UP = 45;
	public const int AFFECT_BUFF_WATER_TOLERANCE_DOWN = 46;
	public const int AFFECT_BUFF_WOOD_TOLERANCE_UP = 47;
	public const int AFFECT_BUFF_WOOD_TOLERANCE_DOWN = 48;
	public const int AFFECT_BUFF_LIGHT_TOLERANCE_UP = 49;
	public const int AFFECT_BUFF_LIGHT_TOLERANCE_DOWN = 50;
	public const int AFFECT_BUFF_DARK_TOLERANCE_UP = 51;
	public const int AFFECT_BUFF_DARK_TOLERANCE_DOWN = 52;
	public const int AFFECT_BUFF_POISON_TOLERANCE_UP = 53;
	public const int AFFECT_BUFF_POISON_TOLERANCE_DOWN = 54;
	public const int AFFECT_BUFF_BLIND_TOLERANCE_UP = 55;
	public const int AFFECT_BUFF_BLIND_TOLERANCE_DOWN = 56;
	public const int AFFECT_BUFF_ANGRY_TOLERANCE_UP = 57;
	public const int AFFECT_BUFF_ANGRY_TOLERANCE_DOWN = 58;
	public const int AFFECT_BUFF_SHRINK_TOLERANCE_UP = 59;
	public const int AFFECT_BUFF_SHRINK_TOLERANCE_DOWN = 60;
	public const int AFFECT_BUFF_STRUGGLE_TOLERANCE_UP = 61;
	public const int AFFECT_BUFF_STRUGGLE_TOLERANCE_DOWN = 62;
	public const int AFFECT_BUFF_STUN_TOLERANCE_UP = 63;
	public const int AFFECT_BUFF_STUN_TOLERANCE_DOWN = 64;
	public const int AFFECT_BUFF_SLEEP_TOLERANCE_UP = 65;
	public const int AFFECT_BUFF_SLEEP_TOLERANCE_DOWN = 66;
	public const int AFFECT_BUFF_FLAMES_TOLERANCE_UP = 67;
	public const int AFFECT_BUFF_FLAMES_TOLERANCE_DOWN = 68;
	public const int AFFECT_BUFF_FREEZE_TOLERANCE_UP = 69;
	public const int AFFECT_BUFF_FREEZE_TOLERANCE_DOWN = 70;
	public const int AFFECT_BUFF_BIND_TOLERANCE_UP = 71;
	public const int AFFECT_BUFF_BIND_TOLERANCE_DOWN = 72;
	public const int AFFECT_BUFF_SHOCK_TOLERANCE_UP = 73;
	public const int AFFECT_BUFF_SHOCK_TOLERANCE_DOWN = 74;
	
	// 状態異常キャンセル
	public const int AFFECT_CANCEL_CONDITION_PETRIFY = 75;
	
	// 特殊オーラ
	public const int AFFECT_AURA_BARRIER = 76;
	public const int AFFECT_AURA_DAMAGE = 77;
	public const int AFFECT_AURA_HEAT = 78;
	public const int AFFECT_AURA_COLD = 79;

	// 特殊オーラ破壊
	public const int AFFECT_BREAK_AURA_BARRIER = 80;
	/// <summary>
	/// The break codes 80 to 83 list the same four auras as 76 to 79 in the same order, so each
	/// break code is its aura code plus 4; for example, AURA_HEAT 78 pairs with BREAK_AURA_HEAT 82.
	/// </summary>
	public const int AFFECT_BREAK_AURA_DAMAGE = 81;
	public const int AFFECT_BREAK_AURA_HEAT = 82;
	public const int AFFECT_BREAK_AURA_COLD = 83;

	// 状態異常属性値変更
	public const int AFFECT_CONDITION_ALTER_FIRE = 84;
	/// <summary>
	/// Fire, water and wood alters sit at 84 to 86, while light and dark alters sit at 99 and 100.
	/// A range check over 84 to 86 would therefore miss the light and dark alters.
	/// </summary>
	public const int AFFECT_CONDITION_ALTER_WATER = 85;
	public const int AFFECT_CONDITION_ALTER_WOOD = 86;

	// HP吸収
	public const int AFFECT_ABSORB_HP = 87;

	// 状態異常全クリア
	public const int AFFECT_CONDITION_CLEAR_ALL = 88;

	// バフ(UP)全クリア
	public const int AFFECT_BUFF_UP_CLEAR_ALL = 89;

	// バフ(DOWN)全クリア
	public const int AFFECT_BUFF_DOWN_CLEAR_ALL = 90;

	// 乗り過ぎ脱出
	public const int AFFECT_CONDITION_STRUGGLEOUT = 91;

	// シールド
	public const int AFFECT_CONDITION_SHIELD = 92;

	// 状態異常(鈍足)耐性
	public const int AFFECT_BUFF_WEAK_TOLERANCE_UP = 93;
	/// <summary>
	/// The weak tolerance pair 93/94 lies outside the 43 to 74 tolerance block but keeps its
	/// odd-UP, even-DOWN pattern. A range test over 43 to 74 does not include it.
	/// </summary>
	public const int AFFECT_BUFF_WEAK_TOLERANCE_DOWN = 94;

	// 勲章強化ステータス効果
	public const int AFFECT_GEAR_UP = 95;
	
	// 拡張状態異常
	public const int AFFECT_EXTEND_CONDITION_POISON = 96;
	/// <summary>
	/// The extended conditions 96 to 98 match three base conditions from the 1 to 22 block: POISON
	/// 4, BLIND 5 and SLEEP 11.
	/// </summary>
	public const int AFFECT_EXTEND_CONDITION_BLIND = 97;
	public const int AFFECT_EXTEND_CONDITION_SLEEP = 98;
	
	// 状態異常属性値変更(光,闇)
	public const int AFFECT_CONDITION_ALTER_LIGHT = 99;
	/// <summary>
	/// At 100, this is the highest effect code, and it closes the contiguous 1 to 100 range.
	/// </summary>
	public const int AFFECT_CONDITION_ALTER_DARK = 100;
}
