/*
 * Declares battle contracts and enums: interfaces for reading battle state, applying ability
 * effects and sending or receiving commands, plus enums for damage, gear, targets and tutorial
 * control. Several enums end with Num, which equals the count of members before it.
 */
namespace Rpg.Battle {


public interface IBattleInfo {
	UnityEngine.Transform FieldRoot { get; }
	Hunter[]    HunterList    { get; }
	Monster[]   MonsterList   { get; }
	Monster     LeaderMonster { get; }

	/// <summary>
	/// Looks up a battler by an integer id; how ids map to battlers is left to the implementer.
	/// </summary>
	Battler GetBattler (int id);
}

public interface IAbilityAffect {
	void Reset ();
	void Affect (
		BattleMaster    battleMaster,
		Hunter          hunter,
		Monster         monster,
		int             effectValue,
		AbilityBehaviour ability);
}

public interface IBattleCommand {
	void Apply (BattleMaster battleMaster);
	void SendPacket (BattleMaster battleMaster);
	/// <summary>
	/// Because dataPtr is passed by ref, an implementation can move it past the bytes it read,
	/// leaving the caller's pointer at the next item.
	/// </summary>
	void OnReceive (int dataSize, ref System.IntPtr dataPtr);
}

public enum AssetType {
	EffectModel,
}

[System.Flags]
public enum EffectTag {
	/// <summary>
	/// These are single-bit flag values; the zero value, default(EffectTag), has no name.
	/// </summary>
	Default		= 1 << 0,
	GearBurst	= 1 << 1,
};

/// ダメージタイプ
public enum DamageType {
	Normal,     //!< 通常
	Poison,     //!< 毒
	Heal,       //!< 回復上昇
	Thunder,    //!< 痺れ

	JustGuard,  //!< ジャストガード
};

/// <summary>
/// 武器属性
/// </summary>
public enum BattleWeapon
{
	Sword,
	Lance,
	Hammer,
	Dagger,
	Bow,
	Cannon,
};

/// ターゲットオブジェクト
public enum TargetObject {
	Self,               //!< 自分
	Opponent,           //!< 相手
	HunterAll,          //!< 全ハンター
	HunterAllWithoutSelf,//!< 自分以外のハンター
	MonsterAll,         //!< 全モンスター
	MonsterAllWithoutSelf,//!< 自分以外のモンスター
	Field,              //!< 対象のステージ
};

/// バトラータイプ
public enum BattlerType {
	Hunter,     //!< ハンター
	Monster,    //!< モンスター
};

/// ギアタイプ
public enum GearType {
	Helmet,     //!< ヘルム
	Armor,      //!< 鎧
	Gauntlet,   //!< 籠手
	Weapon,     //!< 武器
	Complete,   //!< ギア全体
};
/// ジョイントノードタイプ
public enum JoinNode {
	/// <summary>
	/// Members count from Root at 0, so EffectNode05 has value 5.
	/// </summary>
	Root,               //!< ルート点
	EffectNode01,       //!< エフェクト接続点01
	EffectNode02,       //!< エフェクト接続点02
	EffectNode03,       //!< エフェクト接続点03
	EffectNode04,       //!< エフェクト接続点04
	EffectNode05,       //!< エフェクト接続点05
	EffectNode06,       //!< エフェクト接続点06
	EffectNode07,       //!< エフェクト接続点07
	EffectNode08,       //!< エフェクト接続点08
};

/// 防御タイプ
public enum DefenceType {
	Guard,      //!< ガード
	Dodge,      //!< 回避
};

/// 操作種別
public enum ActivityType {
	Player,     //!< プレイヤー操作
	AI,         //!< AI操作
};

public enum MonsterSize {
	SS,
	S,
	M,
	L
}

/// ギアバースト発動タイプ
public enum GearBurstInvokeType {
	Normal,     //!< 通常
	Combine,    //!< 合体技
	Join,       //!< 召喚技
}
public enum AttrDamageType {
	None,
	Fire,
	Water,
	Wood,
	Light,
	Dark
}

// Tutorial状態
public enum TutorialEventTrigger {
	None,
	FinishStartStage,
	ApplyMonsterDamage,
	MaxHoldingAttack,
	LessHoldingAttack,
	ApplyHunterDamage,
	PressSpAttack,
	OnIdleEnter,
	Guard,
	StageEnd,
	Attack3Times,
	Attack5Times,
	ApplyRengekiSpAttack,
	ApplySpAttack,
	CounterAttack,
	GearBurst,
	Stun,
};

public enum TutorialArrowTarget {
	Guard,
	Attack01,
	Attack02,
	GearBurst01,
	GearBurst02,
	GearBurst03,
	GearBurst04,
	Combo,
	Stun,
	Poison,
	Heart,
	AttackCombo,
	AttackCombo3,
	AttackCombo5,
	AttackSpecial,
	/// <summary>
	/// Num is 15, the number of arrow targets above it.
	/// </summary>
	Num
};

[System.Flags]
public enum TutorialButton {
	None		= 0,
	Guard		= 1 << 0,
	Attack01	= 1 << 1,
	Attack02	= 1 << 2,
	GearBurst01	= 1 << 3,
	GearBurst02	= 1 << 4,
	GearBurst03	= 1 << 5,
	GearBurst04 = 1 << 6,
	Menu		= 1 << 7,
	/// <summary>
	/// 0xFF is the OR of all eight bits 0 through 7, Guard through Menu; a button added at 1
	/// &lt;&lt; 8 would not be in All.
	/// </summary>
	All			= 0xFF
};
public enum TutorialSituation {
	/// <summary>
	/// All comes first, so default(TutorialSituation) is All, not None.
	/// </summary>
	All,
	None,
	Guard,
	Guard_Attack01,
	Attack01,
	Attack01_Attack02,
	Attack02,
	NormalAttack,
	GearBurst,
	Full
};

public enum TutorialFlagType {
	AIMonsterActivityOff,
	NoDamage,
	MonsterNoDamage,
	HunterNoDead,
	HunterMax,
	InfinityCounter,
	MonsterSuddenAttack,
	ForceHolding,
	MaxCombo3,
	/// <summary>
	/// Num is 9, the number of flags above it.
	/// </summary>
	Num
};
}
