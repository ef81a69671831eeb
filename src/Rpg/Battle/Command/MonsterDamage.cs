/*
 * Shows and resolves one hit by a hunter on the leader monster. It updates shared stun/anger rates
 * and the chain combo, applies life and damage, and hands out heart heals to party members. It
 * then sets the monster's reaction state, plays hit effects and the damage plate, and runs
 * weak-point, trap or counter sub-actions. The hit data travels in a fixed-layout Packet sent
 * under id 1001. OnReceive restores it and sets IsDirty, while Execute applies it immediately and
 * sets IsApplied.
 */
using Rpg.Battle.Data;
using Simulation;
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Command
{
	public class MonsterDamage : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int stunRate;

			public int angryRate;

			/// <summary>
			/// Four byte-wide heart counts, one per hunter id 0..3, packed at bit offset hunterId *
			/// 8.
			/// </summary>
			public uint heartNum;

			public int life;

			public int damage;

			public int chainComboCount;

			public short addStun;

			public short addGb;

			public short comboCount;

			public short roulette;

			public sbyte attackerId;

			public sbyte attrDamage;

			public byte isWeakDamage;

			public byte isCritical;

			public byte isReduceAura;

			public byte isArmor;

			public byte isMaxGrade;

			public byte isSpAttack;

			public sbyte state;

			public sbyte subAction;

			public sbyte actionType;

			public byte isAffect;

			public byte isStun;

			/// <summary>
			/// A single heart count for the weak-point drop, kept apart from the per-hunter
			/// heartNum.
			/// </summary>
			public byte weakHeartNum;
		}

		private MonsterDamage.Packet packet = default(MonsterDamage.Packet);

		public MonsterDamage()
		{
		}

		public int StunRate
		{
			get
			{
				return this.packet.stunRate;
			}
			set
			{
				this.packet.stunRate = value;
			}
		}

		public int AngryRate
		{
			get
			{
				return this.packet.angryRate;
			}
			set
			{
				this.packet.angryRate = value;
			}
		}

		public int Life
		{
			get
			{
				return this.packet.life;
			}
			set
			{
				this.packet.life = value;
			}
		}

		public int Damage
		{
			get
			{
				return this.packet.damage;
			}
			set
			{
				this.packet.damage = value;
			}
		}

		public int ChainComboCount
		{
			get
			{
				return this.packet.chainComboCount;
			}
			set
			{
				this.packet.chainComboCount = value;
			}
		}

		public int AddStun
		{
			get
			{
				return (int)this.packet.addStun;
			}
			set
			{
				this.packet.addStun = (short)value;
			}
		}

		public int AddGb
		{
			get
			{
				return (int)this.packet.addGb;
			}
			set
			{
				this.packet.addGb = (short)value;
			}
		}

		public int ComboCount
		{
			get
			{
				return (int)this.packet.comboCount;
			}
			set
			{
				this.packet.comboCount = (short)value;
			}
		}

		public int Roulette
		{
			get
			{
				return (int)this.packet.roulette;
			}
			set
			{
				this.packet.roulette = (short)value;
			}
		}

		public int AttackerId
		{
			get
			{
				return (int)this.packet.attackerId;
			}
			set
			{
				this.packet.attackerId = (sbyte)value;
			}
		}

		public AttrDamageType AttrDamage
		{
			get
			{
				return (AttrDamageType)this.packet.attrDamage;
			}
			set
			{
				this.packet.attrDamage = (sbyte)value;
			}
		}

		public bool IsWeakDamage
		{
			get
			{
				return this.packet.isWeakDamage != 0;
			}
			set
			{
				this.packet.isWeakDamage = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsCritical
		{
			get
			{
				return this.packet.isCritical != 0;
			}
			set
			{
				this.packet.isCritical = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsReduceAura
		{
			get
			{
				return this.packet.isReduceAura != 0;
			}
			set
			{
				this.packet.isReduceAura = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsArmor
		{
			get
			{
				return this.packet.isArmor != 0;
			}
			set
			{
				this.packet.isArmor = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsMaxGrade
		{
			get
			{
				return this.packet.isMaxGrade != 0;
			}
			set
			{
				this.packet.isMaxGrade = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsSpAttack
		{
			get
			{
				return this.packet.isSpAttack != 0;
			}
			set
			{
				this.packet.isSpAttack = (byte)((!value) ? 0 : 1);
			}
		}

		public int State
		{
			get
			{
				return (int)this.packet.state;
			}
			set
			{
				this.packet.state = (sbyte)value;
			}
		}

		public int SubAction
		{
			get
			{
				return (int)this.packet.subAction;
			}
			set
			{
				this.packet.subAction = (sbyte)value;
			}
		}

		public int ActionType
		{
			get
			{
				return (int)this.packet.actionType;
			}
			set
			{
				this.packet.actionType = (sbyte)value;
			}
		}

		public bool IsAffect
		{
			get
			{
				return this.packet.isAffect != 0;
			}
			set
			{
				this.packet.isAffect = (byte)((!value) ? 0 : 1);
			}
		}

		public bool IsStun
		{
			get
			{
				return this.packet.isStun != 0;
			}
			set
			{
				this.packet.isStun = (byte)((!value) ? 0 : 1);
			}
		}

		/// <summary>
		/// Resets both heart counts, so counts from an earlier hit are not carried over.
		/// </summary>
		public void ClearHeartNum()
		{
			this.packet.heartNum = 0u;
			this.packet.weakHeartNum = 0;
		}

		public void SetHeartNum(int hunterId, int num)
		{
			SysDebug.Assert(hunterId >= 0 && hunterId < 4);
			// For hunterId 2 and num 3: shift 16, bits 16..23 are cleared, then 3 << 16 = 0x30000
			// is ORed in, leaving the other three hunters' counts intact. Counts above 255 keep
			// only their low byte, so 300 becomes 44.
			int shift = hunterId * 8;
			this.packet.heartNum = (this.packet.heartNum & ~(255u << shift) | (uint)((num & 255) << shift));
		}

		public void SetWeakHeartNum(int num)
		{
			this.packet.weakHeartNum = (byte)num;
		}

		public void Apply(BattleMaster battleMaster)
		{
			// These shared values and the chain combo are updated before the liveness checks, so
			// they take effect even when the monster is dead or the attacker is missing.
			battleMaster.MonsterCommon.StunRate = this.StunRate;
			battleMaster.MonsterCommon.AngryRate = this.AngryRate;
			battleMaster.UpdateChainCombo(this.ChainComboCount, false);
			Monster leaderMonster = battleMaster.LeaderMonster;
			if (leaderMonster == null || !leaderMonster.Status.IsAlive)
			{
				return;
			}
			Hunter hunter = battleMaster.GetBattler((int)this.packet.attackerId) as Hunter;
			if (hunter == null)
			{
				return;
			}
			// A counter hit skips damage, hearts and effects entirely but still reaches
			// DispatchSubAction below.
			if (this.SubAction != MonsterActionDef.MONSTER_SUBACTION_COUNTER)
			{
				if (this.Damage > 0)
				{
					battleMaster.ApplyMonsterDamage(hunter, this.Life, this.Damage, this.AddStun, this.AddGb);
					// Rechecked after ApplyMonsterDamage, because this hit may have killed the
					// monster. A killing hit gives no hearts and no reaction state.
					if (leaderMonster.Status.IsAlive)
					{
						// Each living hunter gets the count packed for its own id; the heal is
						// credited to the attacker.
						foreach (Hunter member in battleMaster.HunterList)
						{
							if (member.Status.IsAlive)
							{
								this.DispatchDropHeart(battleMaster, hunter, member);
							}
						}
						if (this.IsWeakDamage)
						{
							bool isChance = this.SubAction == MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE;
							this.DispatchDropHeartWeak(battleMaster, hunter, isChance);
						}
						if (!this.IsArmor)
						{
							// Skipped when IsArmor is set. State 0 plays OnDown, 1 plays
							// OnDamaged, and any other value changes nothing.
							switch (this.State)
							{
							case 0:
								leaderMonster.SetState(battleMaster, "OnDown", new object[0]);
								break;
							case 1:
								leaderMonster.SetState(battleMaster, "OnDamaged", new object[0]);
								break;
							}
						}
					}
					// Random.value lies in 0..1, so each axis offset falls in -0.4..0.4, -0.6..0.6
					// and -0.8..0.8 respectively.
					Vector3 vector = new Vector3((1f - UnityEngine.Random.value * 2f) * 0.4f, (1f - UnityEngine.Random.value * 2f) * 0.6f, (1f - UnityEngine.Random.value * 2f) * 0.8f);
					SimJsonBattleMonsterData monsterData = leaderMonster.Status.Profile.monsterData;
					// An active aura shows its hit effect in place of all normal hit effects
					// unless IsReduceAura is set. Barrier takes precedence over damage aura.
					if (!this.IsReduceAura && leaderMonster.Condition.Check(Monster.ConditionFactor.AuraBarrier))
					{
						hunter.Effector.EffAuraBarrierHitEffect(battleMaster, hunter, vector, monsterData.option.size);
					}
					else if (!this.IsReduceAura && leaderMonster.Condition.Check(Monster.ConditionFactor.AuraDamage))
					{
						hunter.Effector.EffAuraDamageHitEffect(battleMaster, hunter, vector, monsterData.option.size);
					}
					else
					{
						if (leaderMonster.Condition.Check(Monster.ConditionFactor.AuraBarrier))
						{
							hunter.Effector.EffAuraBarrierEffect(battleMaster, hunter, monsterData.option.size);
						}
						else if (leaderMonster.Condition.Check(Monster.ConditionFactor.AuraDamage))
						{
							hunter.Effector.EffAuraDamageEffect(battleMaster, hunter, monsterData.option.size);
						}
						// A weapon affect replaces the critical, attribute and plain hit effects.
						if (this.IsAffect)
						{
							hunter.Effector.EffWeaponAffect(battleMaster, hunter, vector);
						}
						else
						{
							// Either of two ability checks against the leader monster sets this
							// flag for the attribute or plain hit effect.
							bool isKaidoubon = hunter.Ability.HasAbility(leaderMonster, 1, 1) || hunter.Ability.HasAbility(leaderMonster, 2, 3);
							if (this.IsCritical)
							{
								hunter.Effector.EffCriticalEffect(battleMaster, hunter, vector);
							}
							if (this.AttrDamage != AttrDamageType.None)
							{
								hunter.Effector.EffAttrDamageEffect(battleMaster, hunter, vector, this.AttrDamage, isKaidoubon);
							}
							else
							{
								hunter.Effector.EffHitEffect(battleMaster, hunter, vector, this.IsSpAttack, isKaidoubon);
							}
						}
					}
					string criticalStr = null;
					if (this.IsCritical)
					{
						criticalStr = "Critical!";
					}
					// Fever is shown only when this hit left the monster dead and the judgment is
					// on its last stage.
					bool isFever = !leaderMonster.Status.IsAlive && battleMaster.Judgment.NowStage == battleMaster.Judgment.MaxStage;
					// The plate is emphasised when the hit is a special attack or at max grade.
					hunter.Effector.ShowDamagePlate(battleMaster, hunter, this.Damage, criticalStr, this.IsSpAttack || this.IsMaxGrade, isFever);
					RpgUIManager.stageInfo.ShakeLifeGauge();
					// The monster's own damage effect plays only for the local player's hunter.
					if (hunter.Status.IsMyOwn)
					{
						leaderMonster.Effector.EffDamaged(battleMaster, leaderMonster, this.Damage, this.AttrDamage);
					}
				}
				else if (this.Damage < 0)
				{
					hunter.Effector.ShowMissPlate(battleMaster, hunter);
				}
			}
			if (leaderMonster.Status.IsAlive)
			{
				if (this.IsStun)
				{
					// With defaultStunTime 5 and StunTolerance 20 the stun lasts 5 * 80 * 0.01 =
					// 4. A tolerance of 100 gives 0.
					float duration = BattleRules.Instance.defaultStunTime * (100 - leaderMonster.StunTolerance) * 0.01f;
					leaderMonster.Condition.Activate(Monster.ConditionFactor.Stun, 0, 0, duration);
				}
				this.DispatchSubAction(battleMaster, hunter, leaderMonster);
			}
		}

		public void Execute(BattleMaster battleMaster)
		{
			this.Apply(battleMaster);
			this.IsApplied = true;
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1001, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterDamage.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterDamage.Packet));
			base.IsDirty = true;
		}

		/// <summary>
		/// The count is read from the byte at target.Id * 8, so it matches SetHeartNum only for
		/// hunter ids 0..3.
		/// </summary>
		private void DispatchDropHeart(BattleMaster battleMaster, Battler affecter, Hunter target)
		{
			BattleContext context = BattleContext.Instance;
			int shift = target.Id * 8;
			int heartCount = (int)(this.packet.heartNum >> shift & 255u);
			if (heartCount > 0)
			{
				// Three hearts with RecoverLifePerHeart 50 heal 150. The heal is handed to the
				// heart effect as a callback rather than applied here.
				int heartPerNum = heartCount * context.RecoverLifePerHeart;
				target.Effector.EffGetHeart1(battleMaster, target, heartCount, delegate
				{
					battleMaster.JudgeHunterHeal(affecter, target, heartPerNum);
				});
			}
		}

		/// <summary>
		/// Called with the attacking hunter, who receives the weak-point hearts and is credited as
		/// its own healer.
		/// </summary>
		private void DispatchDropHeartWeak(BattleMaster battleMaster, Hunter target, bool isChance)
		{
			int heartCount = (int)this.packet.weakHeartNum;
			if (heartCount > 0)
			{
				BattleContext context = BattleContext.Instance;
				int recoverPerHeart = context.RecoverLifePerHeart;
				if (isChance)
				{
					BattleRules rules = BattleRules.Instance;
					// Integer arithmetic: 50 * 150 / 100 = 75, and any remainder is dropped before
					// multiplying by the heart count.
					recoverPerHeart = recoverPerHeart * rules.heartChanceZ / 100;
				}
				int heartPerNum = heartCount * recoverPerHeart;
				target.Effector.EffGetHeart2(battleMaster, target, heartCount, delegate
				{
					battleMaster.JudgeHunterHeal(target, target, heartPerNum);
				}, isChance);
			}
		}

		private void DispatchSubAction(BattleMaster battleMaster, Hunter hunter, Monster monster)
		{
			MonsterStatus status = monster.Status;
			// The action parameters come from ActionType. When no entry exists, no sub-action
			// runs.
			SimJsonMonsterActionParamData actionParam = status.OrderAttackData.GetActionParam(this.ActionType);
			if (actionParam == null)
			{
				return;
			}
			BattleJudgment judgment = battleMaster.Judgment;
			switch (this.SubAction)
			{
			case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT:
			case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE:
				// Damage is subtracted from the remaining reaction pool; a negative miss value
				// therefore raises it. Only when the pool reaches 0 or below does the monster
				// react.
				status.ReactionDamage -= this.Damage;
				if (status.ReactionDamage <= 0)
				{
					// A named changeState wins over a reaction action; a changeState of "Down"
					// fires "OnDown".
					if (!string.IsNullOrEmpty(actionParam.changeState))
					{
						monster.SetState(battleMaster, "On" + actionParam.changeState, new object[0]);
					}
					else if (actionParam.reaction != 0)
					{
						monster.SetState(battleMaster, "OnAttack", new object[]
						{
							status.OrderAttackData.GetActionParam(actionParam.reaction)
						});
					}
				}
				break;
			case MonsterActionDef.MONSTER_SUBACTION_TRAPPING:
			{
				SimJsonMonsterAffectData affectData = AffectBaseData.Instance.GetAffectData(actionParam.trapAffect);
				foreach (SimJsonMonsterAffectParamData affect in affectData.affects)
				{
					battleMaster.AffectDp.Dispatch(battleMaster, monster, hunter, (int)this.packet.roulette, affect.parameter, false);
				}
				// The trap affects are dispatched first, then a roulette roll against shrinkRate
				// decides whether a still-living hunter is knocked into OnDamaged.
				if (judgment.DecideWithRoulette((int)this.packet.roulette, actionParam.shrinkRate, 0) && hunter.Status.IsAlive)
				{
					hunter.SetState(battleMaster, "OnDamaged", new object[0]);
				}
				break;
			}
			case MonsterActionDef.MONSTER_SUBACTION_COUNTER:
				// A counterAction of 0 means no counterattack is started.
				if (actionParam.counterAction != 0)
				{
					monster.SetState(battleMaster, "OnAttack", new object[]
					{
						status.OrderAttackData.GetActionParam(actionParam.counterAction)
					});
				}
				break;
			}
		}
	}
}
