/*
 * Network command that applies a gear burst hit to the leader monster and then pays its cost.
 * Positive damage is dealt through the battle master, plays aura barrier or aura damage effects
 * unless the hit reduces aura, shows the damage plate and shakes the life gauge. Exactly zero
 * damage shows a miss plate. Afterwards the base data decides any HP absorb, camera shake and
 * consumption step. That step may raise the chain combo and enqueue a GearUp, hurt the hunter,
 * empty the burst gauges or spend coins.
 */
using System;
using System.Runtime.InteropServices;
using Rpg.Battle.Data;
using Simulation;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * 合体武装ダメージ処理.
	 */
	public class GearBurstDamage : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int GearBurstId { get { return packet.gearBurstId; } set { packet.gearBurstId = value; } }
		public int Life { get { return packet.life; } set { packet.life = value; } }
		public int Damage { get { return packet.damage; } set { packet.damage = value; } }
		public int Consumption { get { return packet.consumption; } set { packet.consumption = value; } }
		/// <summary>
		/// Passed unchanged to ApplyMonsterGearBurstDamage.
		/// </summary>
		public uint JoinerIds { get { return packet.joinerIds; } set { packet.joinerIds = value; } }
		/// <summary>
		/// Multiple is stored as sbyte, so values outside −128..127 wrap.
		/// </summary>
		public int Multiple { get { return packet.multiple; } set { packet.multiple = (sbyte)value; } } 
		public int AttackerId { get { return packet.attackerId; } set { packet.attackerId = (sbyte)value; } } 
		/// <summary>
		/// Sent as a byte 0 or 1.
		/// </summary>
		public bool IsReduceAura { get { return 0 != packet.isReduceAura; } set { packet.isReduceAura = (value ? (byte)1 : (byte)0); } } 


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var monster = battleMaster.LeaderMonster;
			// A missing or dead leader monster stops everything, including the cost step.
			if (null == monster || (!monster.Status.IsAlive))
			{
				// モンスターのみ.
				return;
			}
			
			var hunter = battleMaster.GetBattler(AttackerId) as Hunter;
			if (null == hunter)
			{
				// ハンターのみ.
				return;
			}

            // Negative damage takes neither branch and goes straight to the base-data step.
            if (Damage > 0)
            {
               
				// モンスターへのダメージ処理.
				battleMaster.ApplyMonsterGearBurstDamage(hunter, Life, Damage, Multiple, JoinerIds);

                // モンスターの各アクションに対しカウンターを更新.
                if (monster.Status.IsAlive)
                {
                    // バリア.
                    var monsterSize = monster.Status.Profile.monsterData.option.size;
                    // Barrier is checked first, so when both conditions are on only the barrier
                    // effect plays.
                    if (monster.Condition.Check(Monster.ConditionFactor.AuraBarrier))
                    {
                        // IsReduceAura suppresses the aura reaction effect on the hunter.
                        if (!IsReduceAura)
                        {
                            hunter.Effector.EffAuraBarrierEffect(battleMaster, hunter, monsterSize);
                        }
                    }
                    else if (monster.Condition.Check(Monster.ConditionFactor.AuraDamage))
                    {
                        if (!IsReduceAura)
                        {
                            hunter.Effector.EffAuraDamageEffect(battleMaster, hunter, monsterSize);
                        }
                    }
                }
                // The damage plate is shown whether or not the monster survived.
                hunter.Effector.ShowGearBurstDamagePlate(battleMaster, hunter, Damage);

				// Von ゲージ震わせる
				RpgUIManager.stageInfo.ShakeLifeGauge();

                // Only the hunter that is the local player's own plays the monster's damage
                // effect.
                if (hunter.Status.IsMyOwn)
                {
					monster.Effector.EffDamaged(battleMaster, monster, Damage);
                }
            }
            else if (Damage == 0) // Dmgタイプが無いならMISS
            {
                // Zero damage is shown as a miss.
                hunter.Effector.ShowGearBurstMissHitPlate(battleMaster, hunter);
            }

			var data = SimBaseDataUtil.GetGearBurstBaseData(GearBurstId);
			if (null != data)
			{
				int healValue;
				// Only HP absorb acts here; the combo case does its work later in
				// DispatchConsumption.
				switch (data.damageExp)
				{
					case DamageExpDef.DAMAGE_EXP_50COMBO: // ガードゲージ増加.
						break;
					case DamageExpDef.DAMAGE_EXP_HP_ABSORB: // フィンバー
						// param2 is in thousandths with integer math that truncates: damage 2000
						// with param2 250 heals 2000 × 250 / 1000 = 500.
						healValue = Damage * data.param2 / 1000;
						battleMaster.JudgeHunterHeal(monster, hunter, healValue);
						break;
				}

				if(!string.IsNullOrEmpty(data.shakeCamId))
				{
					SysDebug.Log(string.Format("GearBurst ShakeCamID : {0}", data.shakeCamId));
					var shakeSpec = ShakeCamBaseData.Instance.GetShakeCamSpec(data.shakeCamId);
					// The assert reports a missing spec; StartShake still receives whatever the
					// lookup returned.
					SysDebug.Assert(null != shakeSpec, "ShakeCamSpec Not Found!!");
					battleMaster.FieldView.StartShake(shakeSpec);
				}

				// Runs after healing and shaking, and only when base data exists.
				DispatchConsumption(battleMaster, monster, hunter, data.damageExp, Consumption);
			}
		}

		public void Execute(BattleMaster battleMaster){

			Apply (battleMaster);
			IsApplied = true;
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1003, packet, Marshal.SizeOf(packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}

		///@} IBattleCommand Interface


		struct Packet		// 24
		{
			public int gearBurstId;						// 4
			public int life;							// 4
			public int damage;							// 4
			public int consumption;						// 4
			public uint joinerIds;						// 4
			public sbyte multiple;						// 1
			public sbyte attackerId;					// 1
			public byte isReduceAura;					// 1
			public byte dummy;					// 1
		}
		private Packet packet = new Packet();

		// ================================================================
		/**
		 * 消費処理ディスパッチ.
		 */
		private void DispatchConsumption(BattleMaster battleMaster, Monster affecter, Hunter hunter, int damageExp, int consumption)
		{
			switch (damageExp)
			{
			case DamageExpDef.DAMAGE_EXP_50COMBO: // ガードゲージ増加.
				// Only when MonsterCommon is responsible is the shared count raised and a GearUp
				// enqueued with the new total; for example, count 30 plus consumption 20 enqueues
				// 50.
				if (battleMaster.MonsterCommon.IsResponsible)
				{
					battleMaster.Judgment.ChainComboCount += consumption;

					var p = battleMaster.Enqueue<Rpg.Battle.Command.GearUp>();
					p.ChainComboCount = battleMaster.Judgment.ChainComboCount;
				}
				break;
			case DamageExpDef.DAMAGE_EXP_CONSUMPTION_HP: // ダメージ
				// consumption is the damage dealt to the hunter, attributed to the monster.
				battleMaster.JudgeHunterDamage(affecter, hunter, DamageType.Normal, consumption);
				break;
            // Empties all four gear burst gauges.
            case DamageExpDef.DAMAGE_EXP_CONSUMPTION_BURSTGAGE:
                // クールダウン
                hunter.Status.SetBurstGauge(GearType.Weapon, 0);
                hunter.Status.SetBurstGauge(GearType.Helmet, 0);
                hunter.Status.SetBurstGauge(GearType.Armor, 0);
                hunter.Status.SetBurstGauge(GearType.Gauntlet, 0);
                break;
            case DamageExpDef.DAMAGE_EXP_CONSUMPTION_GOLD:
                // Spends consumption coins from the battle-wide sum, then refreshes the bar with
                // the new total.
                BattleContext.Instance.HasCoinSum -= consumption;
                RpgUIManager.resourceBar.UpdateCoins(BattleContext.Instance.HasCoinSum, true);
                break;
			// Other damage types have no cost.
			default:
				break;
			}
		}
	}
}
