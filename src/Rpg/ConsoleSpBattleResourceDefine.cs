/*
 * Declares enums for battle buttons, operation orders, debug flags and resource identifiers, each
 * numbered by position from 0.
 */
namespace Rpg
{
	/// <summary>
	/// 操作ボタンタイプ列挙
	/// </summary>
	public enum RpgIfButtonType
	{
		None,
		Guard,
		Attack,
		GearBurst,
		/// <summary>
		/// Guard, Attack and GearBurst share values 1 to 3 with RpgOperationType, but Auto is 4
		/// here and 5 there, where 4 is Release, so an integer cast turns Auto into Release.
		/// </summary>
		Auto,
	}

	/// <summary>
	/// 操作指示
	/// </summary>
	public enum RpgOperationType
	{
		None,
		Guard,
		Attack,
		GearBurst,
		Release,
		Auto,
		Dodge,
	}

	/// <summary>
	/// デバッグスイッチ・レベル一時調整機能
	/// </summary>
	public enum RpgDebugFlagType
	{
		Dummy,
		HunterMax,
		NoDamage,
		MonsterNoDamage,
		ShowDebugButtons,
		DebugBattleSequence,
		AIHunterActivityOff,
		AIMonsterActivityOff,
		DisableOrbEffect,
		HunterNoDead,
		InfinityCounter,
		MonsterSuddenAttack,
		
		/// <summary>
		/// Num is 12, the count of flags above it; names shared with TutorialFlagType have other
		/// values, HunterMax being 1 here and 4 there.
		/// </summary>
		Num
	};

	/// <summary>
	/// リソース種別
	/// </summary>
	public enum RpgResourceType
	{
		/// <summary>
		/// Invalid is 0, so an unset RpgResourceType reads as Invalid.
		/// </summary>
		Invalid,
		Player,
		Enemy,
		LockonEffect,
		DamageEffect,
		ComboEffect,
		UI,
		Particle,
		Background,
		Gauge,
		Fade,
		Title,
		Weapon,
		GearBurst,
		Result,
	}

	/// <summary>
	/// コンボエフェクトリソース
	/// </summary>
	public enum RpgResourceComboEffect
	{
		ComboSet,
		ComboBonus,
		ComboGearUp,
		/// <summary>
		/// Level members alternate with their Lp members, so level n sits at 2n + 1 and its Lp at
		/// 2n + 2; Lv3 is 7 and Lv3Lp is 8.
		/// </summary>
		EffBtlGearUpLv1,
		EffBtlGearUpLv1Lp,
		EffBtlGearUpLv2,
		EffBtlGearUpLv2Lp,
		EffBtlGearUpLv3,
		EffBtlGearUpLv3Lp,
		EffBtlGearUpLv4,
		EffBtlGearUpLv4Lp,
		EffBtlGearUpLv5,
		EffBtlGearUpLv5Lp,
		EffBtlGearUp,
		EffBtlGearDown,
		EffBtlGearUpLoop,
	}

	/// <summary>
	/// ダメージエフェクトリソース
	/// </summary>
	public enum RpgResourceDamageEffect
	{
		Normal,
		NormalBig,
		Critical,
		CriticalBig,
		Guard,
		JustGuard,
		DamageUp,
		Counter,
	}

	/// <summary>
	/// ゲージリソース
	/// </summary>
	public enum RpgResourceGauge
	{
		Life,
		Struggle,
		GearBurst,
	}

	/// <summary>
	/// ロックオンエフェクトリソース
	/// </summary>
	public enum RpgResourceLockonEffect
	{
		Lockon,
		LockonBase,
		LockonBaseBig,
	}

	/// <summary>
	/// パーティクルリソース
	/// </summary>
	public enum RpgResourceParticle
	{
		None,
		Reflect,
		Damaged,
		Charge_01,
		Charge_02,
		Charge_03,
		Guard,
		PrepareCounter,
		BreathFire,
		DragonRush,
		CloudOfDust,
		GearBurst,
		HitSword,
		HitLance,
		BreathBackfire,
	}

	/// <summary>
	/// リザルトエフェクトリソース
	/// </summary>
	public enum RpgResourceResultEffect
	{
		Win,
		Lose,
	}

	/// <summary>
	/// タイトルリソース
	/// </summary>
	public enum RpgResourceTitle
	{
		Title,
		ProtoLecture,
	}

	/// <summary>
	/// UIリソース
	/// </summary>
	public enum RpgResourceUI
	{
		CtrlButtons,
		ResourceBar,
		PlayerP,
		MenuButton,
		GearBurstInfo,
	}

}
