/*
 * Implements the player-side combatant for battles: a Battler whose stats combine base profile
 * values with buff percentages, active conditions and gear abilities, and whose input is turned
 * into battle commands. Input handlers (the Set...Action methods) store one pending closure in
 * commitFunc and set NextAction; IssueAction later runs that closure against a BattleMaster, which
 * enqueues a command when the hunter's current capability allows it, and clears it once consumed.
 * Update advances buffs, conditions and flags each frame and mirrors them to the HunterView and,
 * for the locally owned hunter, to the attack and gear-burst buttons. PrepareBattle, StartBattle
 * and MoveRound drive the pre-battle effects, state changes and movement tweens, while private
 * builders assemble the buff, condition and ability tables once in the constructor.
 */
using System;
using System.Collections.Generic;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
	/// <summary>
	/// 狩人クラスです
	/// </summary>
	public class Hunter : Battler
	{
#region 列挙型
		/// <summary>
		/// Records which kind of input is pending in NextAction; None means nothing is queued, and
		/// the three continuous handlers all report Continuous.
		/// </summary>
		public enum Action
		{
			None,			/// なし
			Attack,			/// 攻撃
			Guard,			/// ガード状態へ
			UnGuard,		/// ガード状態を解く
			Dodge,			/// 回避
			GearBurst,		/// ギアバースト
			Counter,		/// カウンター
			Holding,		/// ホールディング
			Continuous,		// 連続コマンド
		}
		
		/// <summary>
		/// Each factor is registered with a display text in GetBuffStatuses; the stat properties
		/// read its effect value as a percentage added to 100, except Defence, which Defence() adds
		/// as a flat amount.
		/// </summary>
		public enum BuffStatusFactor
		{
		    Power,				//!< 攻撃力
		    Defence,			//!< 防御力
		    Speed,				//!< 移動速度
		    Critical,			//!< クリティカル
		    AddStunRate,		//!< スタン蓄積率
		    FirePower,			//!< 火属性攻撃力
		    WaterPower,			//!< 水属性攻撃力
		    WoodPower,			//!< 木属性攻撃力
		    LightPower,			//!< 光属性攻撃力
		    DarkPower,			//!< 闇属性攻撃力
		    FireTolerance,		//!< 火属性耐性
		    WaterTolerance,		//!< 水属性耐性
		    WoodTolerance,		//!< 木属性耐性
		    LightTolerance,		//!< 光属性耐性
		    DarkTolerance,		//!< 闇属性耐性
		}

		/// <summary>
		/// Registered in GetConditions in this same order, each with its combine policy;
		/// SetCondition shortens most of them through resist abilities, and a few also zero an
		/// elemental defence or lower Power and Defence.
		/// </summary>
		public enum ConditionFactor
		{
			Invincible,				//!< 無敵
			Poison,					//!< 毒
			Blind,					//!< 盲目
			Weak,					//!< 弱点化
			Seal,					//!< 支援禁止
			Fear,					//!< 恐怖
			Armor,					//!< 威圧耐性
			Stun,					//!< スタン
			Sleep,					//!< 睡眠
			Flames,					//!< 発火
			Freeze,					//!< 凍結
			Bind,					//!< 拘束
			Petrify,				//!< 石化
			Quake,					//!< 振動
			Heat,					//!< 高熱状態
			Cold,					//!< 冷却状態
			Confusion,				//!< 混乱
			Shock,					//!< 痺れ
		}

		/// <summary>
		/// Only one flag exists, registered by GetConditionFlags.
		/// </summary>
		public enum ConditionFlagFactor
		{
			ConditionShield,			//!< 状態異常無効
		}
#endregion

#region フィールド
		/// <summary>
		/// バトル準備完了時のイベント
		/// </summary>
		public System.Action<Hunter> onPrepareBattle;

		/// <summary>
		/// 実行用コマンド
		/// </summary>
		private System.Func<BattleMaster, bool, bool> commitFunc;

		/// <summary>
		/// 表示中の状態異常アイコン番号
		/// </summary>
		private int iconId;

		/// <summary>
		/// 状態異常アイコンの表示時間
		/// </summary>
		private float iconHoldTime;
#endregion

#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Hunter(int id, HunterStatus status, HunterView view) : base(id)
		{
			// Status must be assigned before the set builders below run, because GetAbilities
			// reads Status.Profile to collect gear and orb abilities.
			Status = status;
			View = view;
			// The base hunter state and gear-burst state are added for every hunter; guard, dodge
			// and weapon-specific states are added later by AddExtraState.
			AddComponent(new Rpg.Battle.State.HunterState());
			AddComponent(new Rpg.Battle.State.GearBurstState());
			// Buff, condition and flag sets are built once here from the tables in the private
			// builders; the reset methods later clear their values rather than rebuild them.
			this.BuffStatus = new BuffStatusSet<BuffStatusFactor>(GetBuffStatuses());
			this.Condition = new ConditionSet<ConditionFactor>(GetConditions());
			this.ConditionFlag = new ConditionFlagSet<ConditionFlagFactor>(GetConditionFlags());
			this.Ability = new AbilitySet(GetAbilities());
		}
#endregion

#region プロパティ
		/// <summary>
		/// ステータスを取得します
		/// </summary>
		/// <value>ステータス</value>
        public HunterStatus Status { get; private set; }
		
		/// <summary>
		/// ビューを取得します
		/// </summary>
		/// <value>ビュー</value>
		public HunterView View { get; private set; }

		/// <summary>
		/// 次の行動を取得します
		/// </summary>
		public Hunter.Action NextAction { get; private set; }
		
		/// <summary>
		/// バフステータスを取得します
		/// </summary>
		/// <value>バフステータス</value>
		public BuffStatusSet<BuffStatusFactor> BuffStatus { get; private set; }

		/// <summary>
		/// 状態を取得します
		/// </summary>
		/// <value>状態</value>
		public ConditionSet<ConditionFactor> Condition { get; private set; }

		/// <summary>
		/// 状態フラグを取得します
		/// </summary>
		/// <value>状態フラグ</value>
		public ConditionFlagSet<ConditionFlagFactor> ConditionFlag { get; private set; }

		/// <summary>
		/// 能力を取得します
		/// </summary>
		/// <value>能力</value>
		public AbilitySet Ability { get; private set; }

		/// <summary>
		/// エフェクターを取得します
		/// </summary>
		/// <value>エフェクター</value>
		public Rpg.Battle.Effector.HunterEffector Effector { get; private set; }

		/// <summary>
		/// 死亡演出中かを取得します
		/// </summary>
		/// <value><c>true</c> if this instance is die; otherwise, <c>false</c>.</value>
		public bool IsDie { get { return !Status.IsAlive && !View.IsAnimating; } }
		
		/// <summary>
		/// 被クリティカル率を取得します
		/// </summary>
		public int Critical { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.Critical)) * Status.Profile.hunterData.critical / 100); } }
		
		/// <summary>
		/// スタン蓄積率を取得します
		/// </summary>
		public int AddStunRate { get { return 100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.AddStunRate); } }
		
		/// <summary>
		/// 火属性ダメージを取得します
		/// </summary>
		public int PowFire { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.FirePower)) * Status.Profile.hunterData.attackFire / 100); } }
		
		/// <summary>
		/// 水属性ダメージを取得します
		/// </summary>
		public int PowWater { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.WaterPower)) * Status.Profile.hunterData.attackWater / 100); } }
		
		/// <summary>
		/// 木属性ダメージを取得します
		/// </summary>
		public int PowWood { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.WoodPower)) * Status.Profile.hunterData.attackWood / 100); } }
		
		/// <summary>
		/// 光属性ダメージを取得します
		/// </summary>
		public int PowLight { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.LightPower)) * Status.Profile.hunterData.attackLight / 100); } }
		
		/// <summary>
		/// 闇属性ダメージを取得します
		/// </summary>
		public int PowDark { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.DarkPower)) * Status.Profile.hunterData.attackDark / 100); } }
		
		/// <summary>
		/// 火属性防御を取得します
		/// </summary>
		public int DefFire
		{
			get
			{
				// While bound, fire defence reads as zero regardless of buffs. Otherwise it uses
				// the formula shared by every elemental stat: (100 + buff) percent of the profile
				// value, then the weak filter. Example: buff 20 and base defenceFire 50 give 120 *
				// 50 / 100 = 60.
				if (this.Condition.Check(ConditionFactor.Bind) == true) { return 0; }
			    return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.FireTolerance)) * Status.Profile.hunterData.defenceFire / 100);
			}
		}
		
		/// <summary>
		/// 水属性防御を取得します
		/// </summary>
		public int DefWater
		{
			get
			{
				// The Flames condition zeroes water defence, not fire defence; the rest follows
				// the same percentage formula as DefFire.
				if (this.Condition.Check(ConditionFactor.Flames) == true) { return 0; }
		    	return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.WaterTolerance)) * Status.Profile.hunterData.defenceWater / 100);
			}
		}
		
		/// <summary>
		/// 木属性防御を取得します
		/// </summary>
		public int DefWood
		{
			get
			{
				// The Freeze condition zeroes wood defence; light and dark defence below have no
				// such condition check.
				if (this.Condition.Check(ConditionFactor.Freeze) == true) { return 0; }
		    	return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.WoodTolerance)) * Status.Profile.hunterData.defenceWood / 100);
			}
		}
		
		/// <summary>
		/// 光属性防御を取得します
		/// </summary>
		public int DefLight { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.LightTolerance)) * Status.Profile.hunterData.defenceLight / 100); } }
		
		/// <summary>
		/// 闇属性防御を取得します
		/// </summary>
		public int DefDark { get { return this.FilterWeakCondition((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.DarkTolerance)) * Status.Profile.hunterData.defenceDark / 100); } }
#endregion

#region 一時的処理
		/// <summary>
		/// デッキ解析時に設定したデータのステートを作成します
		/// </summary>
		public void AddExtraState()
		{
			// Only the Guard and Dodge defence types add a state; any other value adds neither, so
			// the hunter then has no guard or dodge state.
			switch (Status.Profile.option.defenceType)
			{
				case DefenceType.Guard: AddComponent(new Rpg.Battle.State.HunterGuardState()); break;
				case DefenceType.Dodge: AddComponent(new Rpg.Battle.State.HunterDodgeState()); break;
			}
			
			// Each listed weapon gets its own effector plus the shared attack state and one
			// weapon-specific state (holding, continuous or counter). A weapon outside these cases
			// leaves Effector unassigned, and UpdateGearBurstStatus calls Effector.EffGearBurstOn,
			// so this method has to run before the local hunter's first Update with a full gauge.
			switch (Status.Profile.option.weaponType)
			{
			case BattleWeapon.Sword:
				this.Effector = new Rpg.Battle.Effector.SwordEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.SwordHoldingState());
				break;
				
			case BattleWeapon.Dagger:
				this.Effector = new Rpg.Battle.Effector.DaggerEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.DaggerContinuousState());
				break;
				
			case BattleWeapon.Hammer:
				this.Effector = new Rpg.Battle.Effector.HammerEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.HammerContinuousState());
				break;

			case BattleWeapon.Lance:
				this.Effector = new Rpg.Battle.Effector.LanceEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.LanceCounterState());
				break;
				
			case BattleWeapon.Bow:
				this.Effector = new Rpg.Battle.Effector.BowEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.BowContinuousState());
				break;

			case BattleWeapon.Cannon:
				this.Effector = new Rpg.Battle.Effector.CannonEffector(this);
				AddComponent(new Rpg.Battle.State.HunterAttackState());
				AddComponent(new Rpg.Battle.State.CannonContinuousState());
				break;
			}
		}
#endregion

#region メソッド

		/// <summary>
		/// 攻撃力を取得します
		/// </summary>
		public int Power(Monster monster)
		{
			// Heat's effect value is the percentage by which power drops; it is read even when
			// Heat is inactive but only applied inside the Heat branch below.
			int pwrDwnRate = this.Condition.GetEffectValue(ConditionFactor.Heat);
			
			// The down-aura ability reduces the heat penalty in per-mille, capped at 1000 so it
			// can at most cancel the penalty. Example: heat 40 and affRate 250 give 40 * 750 /
			// 1000 = 30 percent.
			int affRate = UnityEngine.Mathf.Min(this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_DOWN_AURA, AbilityConditionDef.ABILITY_COND_HEAT, pwrDwnRate), 1000);
			pwrDwnRate = pwrDwnRate * (1000 - affRate) / 1000;
			
			// Example: buff 20 and base power 200 give 120 * 200 / 100 = 240.
			int val = (100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.Power)) * Status.Profile.hunterData.power / 100;	/// バフ数値を加算する

			// With the 30 percent penalty traced above, 240 becomes 240 * 70 / 100 = 168.
			if (this.Condition.Check(ConditionFactor.Heat))
			{
			    val = val * (100 - pwrDwnRate) / 100;	// 高熱の場合は値が減算されるので残りのパーセンテージから攻撃力とする
			}

			// Ability multipliers apply after the heat penalty and before the weak filter, each
			// step truncating toward zero in integer math.
			val = this.FilterPowerAbility(monster, val);

			return this.FilterWeakCondition(val);
		}

		/// <summary>
		/// 防御力を返します
		/// </summary>
		public int Defence(Monster monster)
		{
			// Cold mirrors Heat: its effect value is the defence drop percentage, reduced
			// per-mille by the matching down-aura ability and capped at 1000.
			int defDwnRate = this.Condition.GetEffectValue(ConditionFactor.Cold);
			
			int affRate = UnityEngine.Mathf.Min(this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_DOWN_AURA, AbilityConditionDef.ABILITY_COND_COLD, defDwnRate), 1000);
			defDwnRate = defDwnRate * (1000 - affRate) / 1000;
			
			// Unlike Power, the defence buff is a flat amount added to the base, not a percentage.
			// Example: buff 15 and defence 100 give 115, and a 20 percent cold drop then leaves
			// 115 * 80 / 100 = 92.
			int val = this.BuffStatus.GetEffectValue(BuffStatusFactor.Defence) + Status.Profile.hunterData.defence;
			
			if (this.Condition.Check(ConditionFactor.Cold) == true)
			{
				val = val * (100 - defDwnRate) / 100;	// 冷却の場合は値が減算されるので残りのパーセンテージから防御力とする
			}

			// Defence has only the time-based ability step before the weak filter.
			val = this.FilterDefenceAbility(monster, val);
			
		    return this.FilterWeakCondition(val);
		}
		
		/// <summary>
		/// ダメージ軽減率を返します
		/// </summary>
		public int DmgRedu(Monster monster)
		{
			// The guard-success ability raises the reduction by a percentage of itself: dmgRedu 20
			// with an ability result of 50 gives 20 * 150 / 100 = 30. The weak condition does not
			// apply here.
			int dmgRedu = Status.Profile.hunterData.dmgRedu;
			
			return dmgRedu * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_DMGREDU_UP, AbilityConditionDef.ABILITY_COND_GUARD_SUCCESS, dmgRedu)) / 100;
		}

		/// <summary>
		/// 攻撃のアクションを登録します
		/// </summary>
		public void SetAttackAction(Tuple<int,int> biAttackIndex)
		{
			// NextAction is set at once so other code can see what is pending; the command itself
			// is only enqueued later, when IssueAction runs the stored closure.
			NextAction = Action.Attack;
			// The closure replaces any earlier pending action. It captures biAttackIndex now but
			// reads Status.ComboCount when it runs. Returning true means the input is consumed and
			// IssueAction clears it; returning false keeps it pending for the next IssueAction
			// call.
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    // isForce skips the capability check; otherwise the Attack bit must be set in the
			    // current capability flags.
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        // Only the responsible side enqueues, and not while NoCancelAction is set; in
			        // those cases the closure still returns true, so the input is dropped without
			        // a command.
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterAttack command = battleMaster.Enqueue<Rpg.Battle.Command.HunterAttack>();
				        command.Id = Id;
						command.BiAttackIndex = biAttackIndex;
						command.ComboCount = Status.ComboCount;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// ガード開始・終了のアクションを登録します
		/// </summary>
		public void SetGuardAction(bool isGuard)
		{
			// Same pending-closure pattern as SetAttackAction, with isGuard captured for the
			// command.
			NextAction = (isGuard == true) ? Action.Guard : Action.UnGuard;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    // Releasing the guard (isGuard false) is accepted whatever the capability flags
			    // say; starting a guard needs the Defence bit or isForce.
			    if (isForce == true || isGuard == false || (Status.NowCapability & HunterStatus.Capability.Defence) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterGuard command = battleMaster.Enqueue<Rpg.Battle.Command.HunterGuard>();
				        command.Id = Id;
						command.IsGuard = isGuard;
			        }
					return (true);
				}
				return (false);
			};
		}
		
		/// <summary>
		/// ギアバーストのアクションを登録します
		/// </summary>
		public void SetGearBurstAction(GearType gearType, GearBurstInvokeType invoke)
		{
			// 発動出来ない状態なら何もしない
			if (this.Condition.Check(ConditionFactor.Seal) == true) 
				return;

			// A sealed hunter returns before this line, so any earlier pending closure and
			// NextAction stay as they were.
			NextAction = Action.GearBurst;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    // Gear bursts are gated by the Attack capability bit, like normal attacks.
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
						// 完コンギアの場合はInvokerIDの設定が必要
						if (invoke == GearBurstInvokeType.Join)
						{
							// A Join invocation must name the hunter who started the combined
							// burst; when invokerId is negative no command is enqueued, yet the
							// closure still returns true and the input is consumed.
							var combineInfo = BattleContext.Instance.GetCombineInfo(gearType);
							if (combineInfo.invokerId >= 0)
							{
					            Rpg.Battle.Command.HunterGearBurst command = battleMaster.Enqueue<Rpg.Battle.Command.HunterGearBurst>();
						        command.Id = Id;
								command.GearType = gearType;
								command.Invoke = invoke;
								command.InvokerId = combineInfo.invokerId;
							}
						}
						else
						{
				            // Any other invocation type names this hunter as its own invoker.
				            Rpg.Battle.Command.HunterGearBurst command = battleMaster.Enqueue<Rpg.Battle.Command.HunterGearBurst>();
					        command.Id = Id;
							command.GearType = gearType;
							command.Invoke = invoke;
							command.InvokerId = Id;
						}
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// カウンターのアクションを登録します
		/// </summary>
		public void SetCounterAction(Tuple<int,int> biAttackIndex)
		{
			// Uses the same capability and responsibility checks as a normal attack but enqueues a
			// counter command.
			NextAction = Action.Counter;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterCounter command = battleMaster.Enqueue<Rpg.Battle.Command.HunterCounter>();
				        command.Id = Id;
						command.BiAttackIndex = biAttackIndex;
						command.ComboCount = Status.ComboCount;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 長押しのアクションを登録します
		/// </summary>
		public void SetHoldingAction(Tuple<int,int> biAttackIndex)
		{
			// Same pattern as an attack; the matching release is registered separately by
			// SetReleaseAction.
			NextAction = Action.Holding;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterHolding command = battleMaster.Enqueue<Rpg.Battle.Command.HunterHolding>();
				        command.Id = Id;
						command.BiAttackIndex = biAttackIndex;
						command.ComboCount = Status.ComboCount;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 長押しのリリースアクションを登録します
		/// </summary>
		public void SetReleaseAction(int grade)
		{
			// NextAction is not changed here, so after a holding input it still reads Holding
			// until this closure is consumed; grade is captured at registration.
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterRelease command = battleMaster.Enqueue<Rpg.Battle.Command.HunterRelease>();
				        command.Id = Id;
						command.Grade = grade;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 連続アクションの開始を登録します
		/// </summary>
		public void SetContinuousBeginAction(Tuple<int,int> biAttackIndex)
		{
			// Begin, step and end of a continuous action all report NextAction as Continuous, so
			// it cannot tell them apart.
			NextAction = Action.Continuous;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterContinuousBegin command = battleMaster.Enqueue<Rpg.Battle.Command.HunterContinuousBegin>();
				        command.Id = Id;
						command.BiAttackIndex = biAttackIndex;
						command.ComboCount = Status.ComboCount;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 連続アクションを登録します
		/// </summary>
		public void SetContinuousAction()
		{
			NextAction = Action.Continuous;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    // Unlike the other handlers, this step has no capability path: without isForce it
			    // returns false and stays pending until a forced IssueAction.
			    if (isForce == true)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterContinuous command = battleMaster.Enqueue<Rpg.Battle.Command.HunterContinuous>();
				        command.Id = Id;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 連続アクションの終了を登録します
		/// </summary>
		public void SetContinuousEndAction()
		{
			NextAction = Action.Continuous;
			commitFunc = delegate(BattleMaster battleMaster, bool isForce)
			{
			    // Ending accepts either isForce or the Attack capability, like the begin step.
			    if (isForce == true || (Status.NowCapability & HunterStatus.Capability.Attack) != 0)
			    {
			        if (Status.IsResponsible == true && (Status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
			        {
			            Rpg.Battle.Command.HunterContinuousEnd command = battleMaster.Enqueue<Rpg.Battle.Command.HunterContinuousEnd>();
				        command.Id = Id;
			        }
					return (true);
				}
				return (false);
			};
		}

		/// <summary>
		/// 登録したアクションを実行します
		/// </summary>
		/// <param name="battleMaster">The battle master.</param>
		public override void IssueAction(BattleMaster battleMaster, bool isForce = false)
		{
		    // A null closure counts as consumed, so calling this with nothing pending just resets
		    // NextAction to None. A false result leaves both the closure and NextAction in place
		    // for a retry.
		    if (this.commitFunc == null || this.commitFunc(battleMaster, isForce) == true)
		    {
		        this.ClearCommitAction();
		    }
		}
		
		/// <summary>
		/// 実行用コマンドを削除します
		/// </summary>
		public void ClearCommitAction()
		{
			// Both are cleared together so NextAction never reports an action whose closure is
			// gone.
			NextAction = Action.None;
		    this.commitFunc = null ;
		}

		/// <summary>
		/// コンボ数をクリアします
		/// </summary>
		public void ClearComboCount()
		{
			// All three combo counters reset together; ComboCount is what the attack closures copy
			// into commands, and FirstComboCount drives the special-attack button in Update.
			Status.ComboCount = 0;
			Status.FirstComboCount = 0;
			Status.InputComboCount = 0;
		}
		
		/// <summary>
		/// 合体攻撃削除します
		/// </summary>
		public void ClearBiAttack()
		{
			// Nothing changes unless this side is responsible. Otherwise it drops the combined
			// attack index, combo counts and any pending input, lifts NoCancelAction so new
			// commands can be enqueued again, and zeroes GuardTime.
			if (Status.IsResponsible == true)
			{
				Status.BiAttackIndex = Tuple<int,int>.Nil;
				this.ClearComboCount();
				this.ClearCommitAction();
				Status.NowActionPolicy &= ~HunterStatus.ActionPolicy.NoCancelAction;
				Status.GuardTime = 0.0f;
			}
		}

		/// <summary>
		/// 更新処理を行います
		/// </summary>
		public override void Update(BattleMaster battleMaster)
		{
			// The sets update before UpdateConditionIcon and the view refresh, so icons and life
			// reflect this frame's expiries and activations.
			this.BuffStatus.Update(battleMaster, this);
			this.Condition.Update(battleMaster, this);
			UpdateConditionIcon();
			this.ConditionFlag.Update(battleMaster, this);

			// Life is shown as a ratio: 300 of 1200 gives 0.25. With MaxLife 0 the float division
			// yields NaN or infinity instead of throwing.
			View.Life = (float)Status.Life / (float)Status.MaxLife;
			// Status icons are rebuilt every frame: cleared here, then one icon added per nonzero
			// buff, marked positive for values above zero and negative below it.
			View.ClearStatusIcons();

			int val = this.BuffStatus.GetStatus(BuffStatusFactor.Power);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.Power, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.Speed);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.Speed, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.AddStunRate);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.AddStunRate, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.Defence);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.Defence, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.Critical);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.Critical, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.FirePower);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.FirePower, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.WaterPower);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.WaterPower, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.WoodPower);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.WoodPower, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.LightPower);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.LightPower, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.DarkPower);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.DarkPower, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.FireTolerance);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.FireTolerance, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.WaterTolerance);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.WaterTolerance, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.WoodTolerance);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.WoodTolerance, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.LightTolerance);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.LightTolerance, val > 0);
			}
			val = this.BuffStatus.GetStatus(BuffStatusFactor.DarkTolerance);
			if (val != 0)
			{
				View.AddStatusIcon(HunterView.Status.DarkTolerance, val > 0);
			}

			// Only the locally owned hunter drives the control buttons; other hunters skip this
			// block.
			if (Status.IsMyOwn == true) 
			{
				// 極ボタンの有効無効
				bool judge = battleMaster.Judgment.IsEnableSpAttack(Status.FirstComboCount);
				// Attack button index 2 is enabled only when the judgment allows a special attack
				// for the current first-combo count.
				RpgIfButton btn = RpgUIManager.ctrlButton.GetButton(RpgIfButtonType.Attack, 2);
				btn.isEnable = judge;
				
				// ギアバーストボタンの有効無効
				bool isEnable = !this.Condition.Check(ConditionFactor.Seal);
				// All four gear slots share one enable flag, so a seal disables or marks as sealed
				// every gear-burst button at once.
				this.UpdateGearBurstStatus(battleMaster, GearType.Weapon, isEnable);
				this.UpdateGearBurstStatus(battleMaster, GearType.Helmet, isEnable);
				this.UpdateGearBurstStatus(battleMaster, GearType.Armor, isEnable);
				this.UpdateGearBurstStatus(battleMaster, GearType.Gauntlet, isEnable);
			}
		}

		/// <summary>
		/// 状態を設定します
		/// </summary>
		public void SetCondition(BattleMaster battleMaster, Monster monster, ConditionFactor factor, int effectValue, int optionValue, float effectTime)
		{
			// 影響判定
			if (monster != null)
			{
				// Both modifiers stay 0 for factors without a case below (Invincible, Armor,
				// Quake), which leaves time and option value unchanged.
				int resistCondition = 0;
				int resPowDwn = 0;
				
				// Each resistable condition asks the matching short-effect ability for a
				// percentage that shortens the duration; Heat and Cold also query a second ability
				// that strengthens their option value.
				switch (factor)
				{
				case ConditionFactor.Poison:	resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_POISON); break;
				case ConditionFactor.Blind:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_BLIND); break;
				case ConditionFactor.Weak:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_WEAK); break;
				case ConditionFactor.Seal:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_SEAL); break;
				case ConditionFactor.Fear:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_FEAR); break;
				case ConditionFactor.Stun:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_STUN); break;
				case ConditionFactor.Flames:	resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_FLAMES); break;
				case ConditionFactor.Freeze:	resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_FREEZE); break;
				case ConditionFactor.Bind:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_BIND); break;
				case ConditionFactor.Petrify:	resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_PETRIFY); break;
				case ConditionFactor.Heat:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_HEAT);
												resPowDwn = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_DULL_BIND_AURA, AbilityConditionDef.ABILITY_COND_HEAT); break;
				case ConditionFactor.Cold:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_COLD);
												resPowDwn = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_DULL_BIND_AURA, AbilityConditionDef.ABILITY_COND_COLD); break;
				case ConditionFactor.Confusion:	resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_CONFUSION); break;
				case ConditionFactor.Shock:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_SHOCK); break;
				case ConditionFactor.Sleep:		resistCondition = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_SHORT, AbilityConditionDef.ABILITY_COND_SLEEP); break;
				}
			
				// Duration shrinks by the resist percentage: resist 25 turns 10 seconds into 10 *
				// 0.75 = 7.5. A resist of 100 or more gives a time of zero or less.
				effectTime *= (100 - resistCondition) * 0.01f;
				// The option value grows by resPowDwn percent in integer math: 40 with 50 gives 40
				// * 150 / 100 = 60. With no monster, neither adjustment applies.
				optionValue = optionValue * (100 + resPowDwn) / 100;
			}
			
			// How the new activation combines with conditions already active is left to the
			// policies given in GetConditions.
			this.Condition.Activate(factor, effectValue, optionValue, effectTime);
		}
		
		/// <summary>
		/// ダメージを与えます
		/// </summary>
		public void ApplyDamage(BattleMaster battleMaster, Battler affecter, int life, int damage, DamageType damageType)
		{
			// The debug and tutorial no-damage flags skip everything, so life, recovery totals,
			// death handling and the damage display are all left untouched.
			if (RpgDebugFlag.GetFlag(RpgDebugFlagType.NoDamage) == true || TutorialFlag.GetFlag(TutorialFlagType.NoDamage) == true)
				return;
			
			// life is the new absolute value computed by the caller; damage is only the shown
			// amount and, for heals, the amount credited to the healer.
			Status.Life = life;

			if (damageType == DamageType.Heal)
			{
				// Healing credits the healer's TotalRecover only when the affecter is a hunter; a
				// monster or null affecter is ignored.
				Hunter hunter = affecter as Hunter;
				if (hunter != null)
				{
					hunter.Status.TotalRecover += damage;
				}
			}
			else
			{
				Monster monster = battleMaster.LeaderMonster;
				if (monster != null)
				{
					// Every non-heal hit with a leader monster present runs the dead-line
					// gear-burst ability check; its return value is not used here.
					this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_MAX_GEAR_BURST_GAUGE, AbilityConditionDef.ABILITY_COND_DEAD_LINE);	// 被ダメ処理
				}
				// A captured hunter is not sent to the dead state even when no longer alive.
				if (Status.IsAlive == false && Status.IsCaptured == false)
				{
					this.SetState(battleMaster, "OnDead");
				}
			}

			// The display runs for heals and hits alike.
			View.DispDamage(damageType, damage);
		}
		
		/// <summary>
		/// バトル前処理を行います
		/// </summary>
		public override void PrepareBattle(BattleMaster battleMaster)
		{
			// The leader monster can be null; it is passed to Affect as it is, and the
			// ability-awake block below checks it separately.
			Monster monster = battleMaster.LeaderMonster;

			// The HP-up ability returns a percentage of MaxLife: 1000 max life and 15 give a heal
			// of 150, routed through the battle master's heal judgment with this hunter as both
			// healer and target.
			int affRate = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_HP_UP, AbilityConditionDef.ABILITY_COND_ROUND_START, Status.MaxLife);
			if (affRate != 0)
			{
				int value = Status.MaxLife * affRate / 100;
				battleMaster.JudgeHunterHeal(this, this, value);
			}
			
			// エンカウントエフェクト追加
			CreateEffect(battleMaster, HunterBaseData.Instance.GetEffectPack("HN_ENCOUNTER"));

			// The info panel is only shown when the battle has monsters.
			if (battleMaster.MonsterList.Length > 0)
			{
				View.ShowInfo(true);
			}

			View.StartLife = (float)Status.Life / (float)Status.MaxLife;
			
			// フォンキ演出
			if (battleMaster.Judgment.NowStage == 1)
			{
				// Stage 1 only: the condition-shield count, set-completion effect and pre-battle
				// comment are applied once, not on later stages.
				Rpg.Battle.Data.HunterProfile profile = Status.Profile;

				// 状態異常無効の付与数
				Status.ConditionShieldCount = this.Ability.Affect(battleMaster, this, monster, AbilityAffectDef.ABILITY_AFFECT_CONDITION_SHIELD, AbilityConditionDef.ABILITY_COND_AFFECT_CONDITION);
				
				// 揃いエフェクト
				Simulation.SimJsonGearBaseData armorBaseData = null;
				// Becomes false once any checked slot is missing or not awakened, which picks row
				// 0 of the effect table.
				bool isSetFinalAwake = true;
				
				// Walks every GearType value; armorBaseData ends non-null only when every slot has
				// base data and all share one monsterId, because a missing slot or a differing
				// monsterId leaves it null and stops the loop.
				foreach (GearType type in Enum.GetValues(typeof(GearType)))
				{
					Simulation.SimJsonGearData gearData = profile.GetGearData(type);
					if (gearData == null || gearData.awake == false)
					{
						isSetFinalAwake = false;
					}
					
					// Each slot is compared with the previous one, which is enough to require a
					// single monsterId across all slots.
					Simulation.SimJsonGearBaseData prevBaseData = armorBaseData;
					
					armorBaseData = profile.GetGearBaseData(type);
					if (armorBaseData == null)
					{
						break;
					}
					if (prevBaseData != null && prevBaseData.monsterId != armorBaseData.monsterId)
					{
						armorBaseData = null;
						break;
					}
				}
				
				if (armorBaseData != null)
				{
					// Rarity 3 maps to the first level and anything below 3 plays nothing.
					// Example: rarity 5 gives index 2, the third entry, and rarity 7 gives 4,
					// clamped to 2.
					int rarity = armorBaseData.rarity - 3;
					if (rarity >= 0)
					{
						// Row 1 is used when every slot is awakened, row 0 otherwise.
						string[] setCompEffectTable = gearSetCompEffectTable[isSetFinalAwake == true ? 1 : 0];

						rarity = UnityEngine.Mathf.Clamp(rarity, 0, setCompEffectTable.Length - 1);
						CreateEffect(battleMaster, HunterBaseData.Instance.GetEffectPack(setCompEffectTable[rarity]));
					}
				}

				/// フキダシコメント(バトル前会話)
				if (!string.IsNullOrEmpty(profile.comment) == true)
				{
					// An empty or null comment shows no balloon.
					View.BalloonMsg(profile.comment, 1);
				}
			}
			
			///(発動率100%の処理)
			if (battleMaster.LeaderMonster != null)
			{
				// AbilityAwake is assigned once per available ability group, in enumeration order.
				IEnumerator<AbilityGroup> it = this.Ability.GetAvailableAbilities(this, battleMaster.LeaderMonster, Status.Profile.option.weaponType);
				while (it.MoveNext())
				{
					AbilityGroup group = it.Current;

					View.AbilityAwake = group.Name;
				}
			}
			
			// 準備処理完了時のイベント
			if (onPrepareBattle != null)
			{
				// The callback runs once and is then cleared, so a later PrepareBattle does not
				// fire it again unless it is reassigned.
				onPrepareBattle(this);
				onPrepareBattle = null;
			}
		}

		/// <summary>
		/// プレイ開始します
		/// </summary>
		public override void StartBattle(BattleMaster battleMaster)
		{
			// Activity is set before the idle state.
			SetActivity(battleMaster, "ControlAction");
			SetState(battleMaster, "OnIdle");

			// MoveTweenのリセット
			var moveTween = View.GetComponent<TweenPosition>();
			// MoveRound leaves the shared TweenPosition with its own delay and world-space
			// setting; these are reset to linear, no delay and local space before play starts.
			if (moveTween != null)
			{
				moveTween.method = UITweener.Method.Linear;
				moveTween.delay  = 0;
				moveTween.worldSpace = false;
			}
		}

		/// <summary>
		/// 周回時のハンター移動
		/// </summary>
		public float MoveRound(BattleMaster battleMaster, UnityEngine.Vector3 sPos, UnityEngine.Vector3 ePos, float delay, System.Action action = null)
		{
			// The move state lasts until the tween's finish callback sets OnIdle.
			this.SetState(battleMaster, "OnMove");
		
			/// javascriptの仕様と同じくゲームオブジェクトで処理する
			var root = View.gameObject;
			// The object jumps to the start position before the tween begins.
			root.transform.position = sPos;
			
			// Movement runs at a constant 4.2 units per second: a distance of 8.4 takes 2 seconds.
			float time = UnityEngine.Vector3.Distance(sPos, ePos) / 4.2f;
			
			var tween = UITweener.Begin<TweenPosition>(root, time);
			tween.from = sPos;
			tween.to = ePos;
			tween.method = UITweener.Method.Linear;
			tween.delay  = delay;
			// from and to are world positions, so the tween works in world space; StartBattle
			// switches this back.
			tween.worldSpace = true;
			
			// 演出終了時に移動処理コルーチン開始
			tween.SetOnFinished(
				()=> {
					this.SetState(battleMaster, "OnIdle");
					if (action != null) action();
				}
			);
			// The returned total includes the delay: 2 seconds of travel with a 0.5 delay returns
			// 2.5, so callers can wait for arrival.
			return time + delay;
		}

		/// <summary>
		/// 移動処理を停止する
		/// </summary>
		public void MoveStop(UnityEngine.Vector3 toPos)
		{
			var tween = View.GetComponent<TweenPosition>();
			if (tween != null)
			{
				// Disabling the tween stops it from writing the position again after the
				// assignment below.
				tween.enabled = false;
			}
			// Unlike MoveRound's world-space start, toPos is applied as a local position.
			View.CachedTrans.localPosition = toPos;
		}

		/// <summary>
		/// 状態リセット
		/// </summary>
		public void ResetCondition()
		{
			// Clears conditions, flags, buffs and the view's status display; the sets are only
			// recomputed on their next Update.
			this.Condition.DeactivateAll();
			this.ConditionFlag.DeactivateAll();
			this.BuffStatus.ResetAll();
			View.ClearStatus();
		}
		
		/// <summary>
		/// 即座にリセットのかける
		/// </summary>
		public void ImmediateResetCondition(BattleMaster battleMaster)
		{
			// 状態異常解除は毎フレーム行う必要があるので、
			// すぐに解除を書けたい時はここで更新を挟む必要がある。
			ResetCondition();
			// Unlike Update, this runs conditions and flags before buffs and does not refresh
			// icons, life or buttons.
			this.Condition.Update(battleMaster, this);
			this.ConditionFlag.Update(battleMaster, this);
			this.BuffStatus.Update(battleMaster, this);
		}
		
		/// <summary>
		/// 蘇生を待たせます
		/// </summary>
		public void Rebirth()
		{
			// Resets the status, the ability set and all conditions; buffs and condition flags are
			// not touched here.
			Status.Rebirth();
			this.Ability.Reset();
			this.Condition.DeactivateAll();
		}

		/// <summary>
		/// 攻撃アクションを実行します
		/// </summary>
		/// <param name="battleMaster">The battle master.</param>
		public void ExecAttackAction(BattleMaster battleMaster, Tuple<int,int> biAttackIndex)
		{
			// biAttackIndex is handed to the attack state as its argument.
			SetState(battleMaster, "OnAttack", biAttackIndex);
		}

		/// <summary>
		/// モーションを変更します
		/// </summary>
		public void ChangeMotion(BattleMaster battleMaster, string animName, float speed, UnityEngine.WrapMode wrapMode = UnityEngine.WrapMode.ClampForever)
		{
			// Motion-bound effects, flies and sounds come from the profile's trigger table for
			// this animation name; without a table, only the animation changes.
			View.ChangeMotion(animName, speed, wrapMode);

			if (Status.Profile.effectTrigger != null)
			{
				this.EntryMotionEvent(battleMaster, Status.Profile.effectTrigger.GetTrigger(animName));
			}
		}
		
		/// <summary>
		/// モーションを変更します
		/// </summary>
		public void ChangeMotionCrossFade(BattleMaster battleMaster, string animName, float speed, float fadeTime = 0.3f, UnityEngine.WrapMode wrapMode = UnityEngine.WrapMode.ClampForever)
		{
			// Same as ChangeMotion but cross-fading over fadeTime seconds, 0.3 by default.
			View.ChangeMotionCrossFade(animName, speed, fadeTime, wrapMode);

			if (Status.Profile.effectTrigger != null)
			{
				this.EntryMotionEvent(battleMaster, Status.Profile.effectTrigger.GetTrigger(animName));
			}
		}
		
		/// <summary>
		/// 汎用のエフェクトパックの作成を作成します
		/// </summary>
		public void CreateEffect(BattleMaster battleMaster, EffectPack pack, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
		{
		    // The instance overloads forward to static versions with this hunter, so effects can
		    // also be created for a given hunter from static code.
		    CreateEffect(battleMaster, this, pack, effectAction, flyAction) ;
		}
		    
		public static void CreateEffect(BattleMaster battleMaster, Hunter hunter, EffectPack pack, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
		{
		    // The plain variant passes a null cancel key.
		    CreateEffectWithCancelKey(battleMaster, hunter, pack, null, effectAction, flyAction) ;
		}
		
		/// <summary>
		/// 汎用のエフェクトパックの作成を作成します
		/// </summary>
		public void CreateEffectWithCancelKey(BattleMaster battleMaster, EffectPack pack, string cancelKey, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
		{
		    CreateEffectWithCancelKey(battleMaster, this, pack, cancelKey, effectAction, flyAction) ;
		}
		
		public static void CreateEffectWithCancelKey(BattleMaster battleMaster, Hunter hunter, EffectPack pack, string cancelKey, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
		{
		    // A null pack or null lists are skipped, and IDs with no spec are skipped one by one;
		    // the rest are created at their start time through the battle effector, tagged with
		    // cancelKey.
		    if (pack != null)
		    {
		        if (pack.effects != null)
		        {
		            foreach (int id in pack.effects)
		            {
		                EffectSpec spec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Hunter, id);
		                if (spec != null)
		                {
		                    battleMaster.Effector.CreateEffectAtStartTimeWithCancelKey(battleMaster, hunter, spec, cancelKey, effectAction);
		                }
		            }
		        }
		        
		        if (pack.flies != null)
		        {
		            foreach (int id in pack.flies)
		            {
		                FlySpec spec = FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, id);
		                if (spec != null)
		                {
		                    battleMaster.Effector.CreateFlyAtStartTimeWithCancelKey(battleMaster, hunter, spec, cancelKey, flyAction);
		                }
		            }
		        }
		    }
		}

		/// <summary>
		/// バインド攻撃用のエフェクトパックの作成を作成します
		/// </summary>
		public void CreateBindEffect(BattleMaster battleMaster, EffectPack pack, Action<BattleEffectNode[]> modifyAction = null)
		{
		    CreateBindEffect(battleMaster, this, pack, modifyAction) ;
		}
		
		public static void CreateBindEffect(BattleMaster battleMaster, Hunter hunter, EffectPack pack, Action<BattleEffectNode[]> modifyAction = null)
		{
		    if (pack != null)
		    {
		        if (pack.effects != null)
		        {
		            foreach (int id in pack.effects)
		            {
		                EffectSpec	spec	= EffectBaseData.Instance.GetEffectSpec(BattlerType.Hunter, id);
		                if (spec != null)
		                {
		                    // Bind effects are not created at once: each is registered as a motion
		                    // event at the spec's start time, and nodes marked
		                    // OnPurge.MotionChange are tied to the view so the next motion change
		                    // removes them.
		                    hunter.View.AddMotionEvent(spec.startTime, ()=>
		                               {
		                                   BattleEffectNode[] nodes = battleMaster.Effector.CreateEffect( battleMaster, hunter, spec, true);
		                                   
		                                   if (modifyAction != null)
		                                       modifyAction(nodes) ;
		                                   
		                                   if (hunter != null && spec.onPurge == EffectSpec.OnPurge.MotionChange)
		                                       hunter.AddPurgeEffectOnChangeMotion(hunter.View, nodes) ;
		                               }) ;
		                }
		            }
		        }
		        
		        if (pack.flies != null)
		        {
		            foreach (int id in pack.flies)
		            {
		                FlySpec spec = FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, id);
		                if (spec != null)
		                {
		                    // Flies are likewise scheduled as motion events at their start_time.
		                    hunter.View.AddMotionEvent(spec.start_time, ()=>
		                               {
		                                   battleMaster.Effector.CreateFly( battleMaster, hunter, spec) ;
		                               }) ;
		                }
		            }
		        }
		    }
		}
#endregion

#region プライベート

		/// <summary>
		/// コンボ数を取得する
		/// </summary>
		/// <returns>コンボ数</returns>
		private int GetComboCount()
		{
			// Returns the raw ComboCount with no filtering.
			return Status.ComboCount;
		}

		/// <summary>
		/// 弱点化状態に応じた数値を取得する
		/// </summary>
		private int FilterWeakCondition(int val)
		{
			// Weak lowers any value by its effect percentage: weak 30 turns 60 into 60 * 70 / 100
			// = 42; without Weak the value passes through.
			if (this.Condition.Check(ConditionFactor.Weak) == false) { return val; }
			return val * (100 - this.Condition.GetEffectValue(ConditionFactor.Weak)) / 100;
		}

		/// <summary>
		/// 攻撃力ダイナミック特性を反映させた数値を取得する
		/// </summary>
		/// <param name="monster"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		private int FilterPowerAbility(Monster monster, int val)
		{
			int ret = val;
			
	        // 体力満タンの時攻撃力上昇
	        if( Status.Life == Status.MaxLife )
	        {
	            // Applies only at exactly full life. Every Affect call here receives the original
	            // val, not the running ret, while the percentages compound: val 100 with 10 here
	            // gives 110.
	            ret = ret * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_POWER_UP, AbilityConditionDef.ABILITY_COND_HP_MAX, val)) / 100 ;
	        }

	        // クエスト開始から指定時間経過毎攻撃力上昇
			BattleContext context = BattleContext.Instance;
			float diffTime = context.NowQuestTime - context.RoundStartTime;
	        // Seconds since the round started feed the time-based ability; 5 more percent turns
	        // 110 into 115, since 115.5 truncates.
	        ret = ret * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_POWER_UP, AbilityConditionDef.ABILITY_COND_ROUND_START_TERM, diffTime, val )) / 100 ;
			
			// ボスBbM時攻撃力上昇
			if (monster.Status.Profile.baseData.fgType == GameDef.MONSTER_FG_TYPE_FLOATING)
			{
				// monster is dereferenced here, so Power needs a non-null monster. Floating and
				// ground types each have their own bonus; a type that is neither gets none.
				ret = ret * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_POWER_UP, AbilityConditionDef.ABILITY_COND_ENEMY_TYPE_FLY, val)) / 100;
			}
			// 雑魚BbM時攻撃力上昇
			if (monster.Status.Profile.baseData.fgType == GameDef.MONSTER_FG_TYPE_GROUND)
			{
				ret = ret * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_POWER_UP, AbilityConditionDef.ABILITY_COND_ENEMY_TYPE_GROUND, val)) / 100;
			}

			return ret;
		}
		
		/// <summary>
		/// 防御力ダイナミック特性を反映させた数値を取得する
		/// </summary>
		/// <param name="monster"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		private int FilterDefenceAbility(Monster monster, int val)
		{
			int ret = val;
			
	        // クエスト開始から指定時間経過毎防御力上昇
			BattleContext context = BattleContext.Instance;
			float diffTime = context.NowQuestTime - context.RoundStartTime;
	        // Same time-based multiplier as for power, using the defence-up ability.
	        ret = ret * (100 + this.Ability.Affect(null, this, monster, AbilityAffectDef.ABILITY_AFFECT_DEFENCE_UP, AbilityConditionDef.ABILITY_COND_ROUND_START_TERM, diffTime, val )) / 100 ;

			return ret;
		}
		
		/// <summary>
		/// ギアバーストボタンの状態を更新します
		/// </summary>
		private void UpdateGearBurstStatus(BattleMaster battleMaster, GearType gearType, bool isEnable)
		{
			// Gear-burst buttons are numbered from 1, so a gear type with value 0 maps to button
			// 1.
			int index = (int)gearType+1;
			var button = RpgUIManager.ctrlButton.GetButton (RpgIfButtonType.GearBurst, index) as RpgGearBurstButton;
			// A missing button, or one that is not a gear-burst button, is skipped.
			if (button != null)
			{
				// 完全コンビボタン表示フラグの更新
				var baseData = Status.Profile.GetGearBurstBaseData(gearType);
				// Computed before the early return below but only used in the full-gauge branch.
				var isEnableCombine = battleMaster.Judgment.IsEnableCombineGearBurst(baseData);
	
				// 完コンの誘発中なら誘発したボタンで光らせる
				var combineInfo = BattleContext.Instance.GetCombineInfo(gearType);
				// While another hunter's combined burst is pending for this gear type, the button
				// shows full progress and offers to join (or shows that as sealed), whatever this
				// hunter's own gauge is.
				if (combineInfo.invokerId >= 0 && combineInfo.invokerId != Id)
				{
					button.isEnable = isEnable;
					button.progress = 1.0f;
					button.NowCombineType = isEnable ? RpgGearBurstButton.CombineType.Join : RpgGearBurstButton.CombineType.JoinSealed;
					return;
				}
				
				if (Status.IsMaxBurstGauge(gearType))
				{
					// The gear-burst-on effect plays only on the transition from disabled to
					// enabled.
					if (isEnable == true && button.isEnable == false)
					{
						this.Effector.EffGearBurstOn();
					}
					button.isEnable = isEnable;
					if (isEnableCombine == true)
					{
						// When a combined burst is possible, the button offers to invoke it, or
						// shows invoke as sealed.
						button.NowCombineType = isEnable ? RpgGearBurstButton.CombineType.Invoke : RpgGearBurstButton.CombineType.InvokeSealed;
					}
					else
					{
						button.NowCombineType = RpgGearBurstButton.CombineType.None;
					}
				}
				else
				{
					// Below a full gauge the button is disabled with no combine type.
					button.isEnable = false;
					button.NowCombineType = RpgGearBurstButton.CombineType.None;
				}
				var rate = Status.GetBurstRate(gearType);
				// progress is 1 minus the burst rate, floored at 0: a rate of 0.3 gives 0.7 and
				// any rate above 1 gives 0.
				button.progress = UnityEngine.Mathf.Max(0.0f, 1.0f - rate);
			}
		}

		/// <summary>
		/// モーションイベントの登録
		/// </summary>
		private void EntryMotionEvent(BattleMaster battleMaster, Trigger trigger)
		{
			// A null battle master or trigger registers nothing.
			if (battleMaster != null && trigger != null)
			{
				if (trigger.effects != null)
				{
					var effectList = trigger.effects;
					foreach (int id in effectList)
					{
						EffectSpec spec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Hunter, id);
	
						if (spec != null)
						{
							// Each effect is scheduled at its start time within the motion; those
							// marked to purge on motion change are removed when the next motion
							// begins.
							View.AddMotionEvent(spec.startTime, ()=>{
						        BattleEffectNode[] nodes = battleMaster.Effector.CreateEffect(battleMaster, this, spec, true);
								if ( spec.onPurge == EffectSpec.OnPurge.MotionChange ) 
									this.AddPurgeEffectOnChangeMotion(View, nodes) ;
							});	
						}
					}
				}
	
				if (trigger.flies != null)
				{
					var flyList = trigger.flies;
					foreach (int id in flyList)
					{
						var spec = FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, id);
						if (spec != null)
						{
							// Flies are scheduled the same way at their start_time.
							View.AddMotionEvent(spec.start_time, ()=>{
								battleMaster.Effector.CreateFly(battleMaster, this, spec);
							});
						}
					}
 				}
				
				if (trigger.seInfos != null)
				{
					var seList = trigger.seInfos;
					foreach (SEInfo info in seList)
					{
						// Sound entries go through EntryPlaySE, which schedules each by frame.
						EntryPlaySE(info);
					}
				}
			}
		}
		
		/// <summary>
		/// SE再生イベントの登録
		/// </summary>
		private void EntryPlaySE(SEInfo seInfo)
		{
			var queName = seInfo.queName;
			// Entries with an empty cue name are skipped; the rest play at the given frame of the
			// motion.
			if (!string.IsNullOrEmpty(queName))
			{
				View.AddMotionEvent(seInfo.frame, ()=>{
					DRAROTEC.SysAudioPlayer.PlaySE(queName);
				});
			}
		}
		
		/// <summary>
		/// 状態異常アイコンの更新
		/// </summary>
		private void UpdateConditionIcon()
		{
			// While a name is shown and its condition is still active, the icon is held for at
			// least 0.5 seconds, counted with frame delta time, before the rotation moves on.
			if (View.ConditionName != null && iconHoldTime < 0.5f && this.Condition.Check( conditionIcons[ iconId ].Value1 ) )
			{
				iconHoldTime += UnityEngine.Time.deltaTime;
				return;
			}
			
			// The search starts after the current index and wraps, checking every entry once with
			// the current index last. Example: iconId 1 with Weak and Fear active shows Fear at
			// index 2; the next rotation from 2 wraps to Weak at index 0. If only the current
			// condition is active, it is picked again and its timer restarts.
			for (int i=1; i<=conditionIcons.Length; ++i)
			{
				var idx = (iconId + i) % conditionIcons.Length;
				var condition = conditionIcons[idx];
				
				if (this.Condition.Check(condition.Value1))
				{
					View.ConditionName = condition.Value2;
					iconId = idx;
					iconHoldTime = 0.0f;
					return;
				}
			}
			// With no listed condition active the display is cleared, while iconId keeps its last
			// value.
			View.ConditionName = null;
		}
#endregion

#region 対象ステータス
		/// <summary>
		/// バフステータス配列を取得する
		/// </summary>
		/// <returns>ステータス配列</returns>
		private BuffStatusSet<BuffStatusFactor>.FactorInfo[] GetBuffStatuses()
		{
			// One entry per BuffStatusFactor in enum order. Speed uses its own buff type, Defence
			// carries an extra text, and the others pass null for the extra arguments; texts are
			// looked up by key when the hunter is constructed.
			return new BuffStatusSet<BuffStatusFactor>.FactorInfo[]
			{
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.Power			, DRAROTEC.SysTextData.GetText("battle_msg_hunter_power")				, null, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.Defence		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_damage_taken")			, DRAROTEC.SysTextData.GetText("battle_msg_status_reduce")	, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffSpeed (BuffStatusFactor.Speed			, DRAROTEC.SysTextData.GetText("battle_msg_hunter_speed"))												),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.Critical			, DRAROTEC.SysTextData.GetText("battle_msg_hunter_critical")				, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.AddStunRate		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_add_stun")				, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.FirePower		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_fire_power")			, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.WaterPower		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_water_power")			, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.WoodPower		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_wood_power")			, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.LightPower		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_light_power")			, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.DarkPower		, DRAROTEC.SysTextData.GetText("battle_msg_hunter_dark_power")			, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.FireTolerance	, DRAROTEC.SysTextData.GetText("battle_msg_hunter_fire_tolerance")		, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.WaterTolerance	, DRAROTEC.SysTextData.GetText("battle_msg_hunter_water_tolerance")		, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.WoodTolerance	, DRAROTEC.SysTextData.GetText("battle_msg_hunter_wood_tolerance")		, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.LightTolerance	, DRAROTEC.SysTextData.GetText("battle_msg_hunter_light_tolerance")		, null					, null		)),
			    new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.HunterBuffStatus(BuffStatusFactor.DarkTolerance	, DRAROTEC.SysTextData.GetText("battle_msg_hunter_dark_tolerance")		, null					, null		)),
			};
		}
#endregion
		
#region 状態一覧
		/// <summary>
		/// 状態配列を取得する
		/// </summary>
		/// <returns>状態配列</returns>
		private ConditionSet<ConditionFactor>.FactorInfo[] GetConditions()
		{
			// One entry per ConditionFactor in enum order: Invincible uses Only, the entries from
			// Poison to Fear use Ok, Armor uses Ex2, and all after it use Ex1.
			return new ConditionSet<ConditionFactor>.FactorInfo[]
			{
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Only,	new Rpg.Battle.Condition.HunterInvincible()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok,	new Rpg.Battle.Condition.HunterPoison()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok,	new Rpg.Battle.Condition.HunterBlind()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok,	new Rpg.Battle.Condition.HunterWeak()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok,	new Rpg.Battle.Condition.HunterSeal()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok,	new Rpg.Battle.Condition.HunterFear()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex2,	new Rpg.Battle.Condition.HunterArmor()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterStun()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterSleep()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterFlames()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterFreeze()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterBind()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterPetrify()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterQuake()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterHeat()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterCold()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterConfusion()) ,
			    new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1,	new Rpg.Battle.Condition.HunterShock()) ,
			};
		}
#endregion
		
#region 状態フラグ一覧
		/// <summary>
		/// 状態フラグ配列を取得する
		/// </summary>
		/// <returns>状態配列</returns>
		private ConditionFlagSet<ConditionFlagFactor>.FactorInfo[] GetConditionFlags()
		{
			// The only flag is the condition shield.
			return new ConditionFlagSet<ConditionFlagFactor>.FactorInfo[]
			{
			    new ConditionFlagSet<ConditionFlagFactor>.FactorInfo(new Rpg.Battle.ConditionFlag.HunterConditionShield())
			};
		}
#endregion

#region 特性一覧
		/// <summary>
		/// 特性を取得する
		/// </summary>
		/// <returns></returns>
		private AbilityGroup[] GetAbilities()
		{
			var profile = Status.Profile;
			// Groups are added in this order: helmet, armor, gauntlet, weapon, each with its awake
			// group first and then one group per orb, followed by the full-set group when the
			// equipped combination has one.
			var abilities = new System.Collections.Generic.List<AbilityGroup>(4);
			
			if (profile.helmetBaseData != null)
			{
				// The awake abilities are looked up by the gear's awakeCount; without base data
				// only the awake group is skipped, and the orbs are still read.
				EntryAbility(abilities, GearType.Helmet, Simulation.SimBaseDataUtil.GetGearAwakeBaseData(profile.helmetBaseData, profile.hunterData.helmet.awakeCount));
			}
			EntryAbilitiesFromOrb(abilities, GearType.Helmet, profile.hunterData.helmet);
			
			if (profile.armorBaseData != null)
			{
				EntryAbility(abilities, GearType.Armor, Simulation.SimBaseDataUtil.GetGearAwakeBaseData(profile.armorBaseData, profile.hunterData.armor.awakeCount));
			}
			EntryAbilitiesFromOrb(abilities, GearType.Armor, profile.hunterData.armor);

			if (profile.gauntletBaseData != null)
			{
				EntryAbility(abilities, GearType.Gauntlet, Simulation.SimBaseDataUtil.GetGearAwakeBaseData(profile.gauntletBaseData, profile.hunterData.gauntlet.awakeCount));
			}
			EntryAbilitiesFromOrb(abilities, GearType.Gauntlet, profile.hunterData.gauntlet);

			if (profile.weaponBaseData != null)
			{
				EntryAbility(abilities, GearType.Weapon, Simulation.SimBaseDataUtil.GetGearAwakeBaseData(profile.weaponBaseData, profile.hunterData.weapon.awakeCount));
			}
			EntryAbilitiesFromOrb(abilities, GearType.Weapon, profile.hunterData.weapon);

			// 防具一式のためのベースデータ取得
			Simulation.SimJsonGearCompleteBaseData completeBaseData = Simulation.SimEquipEditUtil.GetGearCompleteBaseData(profile.weaponBaseData, profile.helmetBaseData, profile.armorBaseData, profile.gauntletBaseData );
			// The full-set data is looked up from all four base data entries; without it no
			// full-set group is added.
			if (completeBaseData != null) 
			{
				EntryAbilityFromComplete(abilities, GearType.Complete, completeBaseData);
			}

			return abilities.ToArray();
		}
		
		private void EntryAbility(System.Collections.Generic.List<AbilityGroup> groupList, string name, params AbilityBehaviour[] abilities)
		{
			groupList.Add(new AbilityGroup(name, abilities));
		}
		
		private void EntryAbility(System.Collections.Generic.List<AbilityGroup> groupList, GearType gearType, Simulation.SimJsonGearAwakeBaseData gearAwakeBaseData)
		{
			if (gearAwakeBaseData != null)
			{
				// Ability IDs without base data are skipped, but the group is still added under
				// abilityName even when none resolved.
				var abilities = new System.Collections.Generic.List<AbilityBehaviour>(gearAwakeBaseData.abilityIds.Length);
				
				foreach (int abilityId in gearAwakeBaseData.abilityIds)
				{
					Simulation.SimJsonAbilityBaseData baseData = Simulation.SimBaseDataUtil.GetAbilityBaseData(abilityId);
					if (baseData != null) 
					{
						var ability = new AbilityBehaviour(gearType, baseData);
						if (ability != null)
						{
							abilities.Add(ability);
						}
					}
				}
				
				EntryAbility(groupList, gearAwakeBaseData.abilityName, abilities.ToArray());
			}
		}
		
		private void EntryAbilityFromComplete(System.Collections.Generic.List<AbilityGroup> groupList, GearType gearType, Simulation.SimJsonGearCompleteBaseData completeBaseData)
		{
			if (completeBaseData != null) 
			{
				// The full-set ability is registered under DISABLE_ABILITY_NAME rather than a
				// display name.
				var ability = new AbilityBehaviour(gearType, completeBaseData);
				if (ability != null)
				{
					EntryAbility(groupList, AbilityBehaviour.DISABLE_ABILITY_NAME, new AbilityBehaviour[] { ability });
				}
			}
		}
		
		private void EntryAbilitiesFromOrb(System.Collections.Generic.List<AbilityGroup> groupList, GearType gearType, Simulation.SimJsonGearData gearData)
		{
			// Each orb that resolves to level data and then ability data becomes its own
			// one-ability group named after that ability; unresolved orbs are skipped.
			foreach (Simulation.SimJsonOrbData orbData in gearData.orb)
			{
				Simulation.SimJsonOrbLevelBaseData levelBaseData = Simulation.SimBaseDataUtil.GetLevelBaseData(orbData);
				if (levelBaseData != null)
				{
					Simulation.SimJsonAbilityBaseData abilityBaseData = Simulation.SimBaseDataUtil.GetAbilityBaseData(levelBaseData.abilityId);
					if (abilityBaseData != null) 
					{
						var ability = new AbilityBehaviour(gearType, abilityBaseData);
						if (ability != null)
						{
							EntryAbility(groupList, abilityBaseData.name, new AbilityBehaviour[] { ability });
						}
					}
				}
			}
		}
#endregion
		
		/// <summary>
		/// The row is chosen by whether every slot is awakened, the column by rarity minus 3,
		/// clamped to 0 through 2.
		/// </summary>
		private static readonly string[][] gearSetCompEffectTable = new string[][]
		{
			new string[] { "HN_SETCOMP_LV1", "HN_SETCOMP_LV2", "HN_SETCOMP_LV3" },
			new string[] { "HN_SETCOMP_2_LV1", "HN_SETCOMP_2_LV2", "HN_SETCOMP_2_LV3" },
		};
		/// <summary>
		/// Rotation order for the single condition icon; conditions not listed here never get an
		/// icon.
		/// </summary>
		private static readonly Tuple<ConditionFactor, string>[] conditionIcons =
		{
			new Tuple<ConditionFactor, string>( ConditionFactor.Weak,		"spr_icon_weak" ),
			new Tuple<ConditionFactor, string>( ConditionFactor.Seal,		"spr_icon_seal" ),
			new Tuple<ConditionFactor, string>( ConditionFactor.Fear,		"spr_icon_fear" ),
			new Tuple<ConditionFactor, string>( ConditionFactor.Confusion,	"spr_icon_confusion" ),
		};
	}
}
