/*
 * Network command that applies a gear burst's side effects. It looks up the gear burst's base data
 * and dispatches up to two configured affects to the chosen targets. Each affect runs when the hit
 * did damage or its condition flag is positive. If none takes effect, the attacker shows a miss
 * plate. The same Roulette value is passed to every dispatch.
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
	 * 合体武装効果処理.
	 */
	public class GearBurstAffect : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int GearBurstId { get { return packet.gearBurstId; } set { packet.gearBurstId = value; } }
		/// <summary>
		/// Roulette is stored as a short, so larger values wrap.
		/// </summary>
		public int Roulette { get { return packet.roulette; } set { packet.roulette = (short)value; } }
		public int AttackerId { get { return packet.attackerId; } set { packet.attackerId = (sbyte)value; } } 
		/// <summary>
		/// Sent as a byte 0 or 1; any nonzero received byte reads as true.
		/// </summary>
		public bool IsDamaged { get { return 0 != packet.isDamaged; } set { packet.isDamaged = (value ? (byte)1 : (byte)0); } } 


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster){
			
			var monster = battleMaster.LeaderMonster;
			// No effects and no miss plate once the leader monster is missing or dead.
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

			var data = SimBaseDataUtil.GetGearBurstBaseData(GearBurstId);
			// An unknown gear burst id does nothing, not even a miss plate.
			if (null != data)
			{
				var affected = false;
				{
					// An affectId of 0 marks an empty slot.
					if (0 != data.affect1.affectId)
					{
						// A condFlag above 0 lets the affect apply even on a miss; for example,
						// IsDamaged false with condFlag1 1 still dispatches affect1.
						if (IsDamaged || 0 < data.condFlag1)
						{
							// The |= keeps any earlier success, so one working affect is enough to
							// suppress the miss plate.
							affected |= DispatchAffect(battleMaster, hunter, data.target1, data.affect1);
						}
					}
				}
				{
					if (0 != data.affect2.affectId)
					{
						if (IsDamaged || 0 < data.condFlag2)
						{
							affected |= DispatchAffect(battleMaster, hunter, data.target2, data.affect2);
						}
					}
				}
				
				// 効果を与えてなければミエ!!
				if (!affected)
				{
					hunter.Effector.ShowGearBurstMissPlate(battleMaster, hunter);
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster){
			battleMaster.SendData(1018, packet, Marshal.SizeOf(packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}

		///@} IBattleCommand Interface


		// ================================================================
		/**
		 * 効果を与える.
		 */
		private bool DispatchAffect(BattleMaster battleMaster, Hunter hunter, int affectTarget, SimJsonAffectParamData affect)
		{
			bool result = false;
			// Unlisted target codes return false and count as no effect.
			switch(affectTarget){
			case AffectDef.AFFECT_TARGET_HUNTER: // 自身。
				result = battleMaster.AffectDp.Dispatch(battleMaster, hunter, hunter, Roulette, affect);
				break;
			case AffectDef.AFFECT_TARGET_HUNTER_ALL:	// 味方全員。
				// Every hunter in HunterList receives the affect; the result is true if any
				// dispatch succeeded.
				foreach(Hunter target in battleMaster.HunterList){
					result |= battleMaster.AffectDp.Dispatch (battleMaster, hunter, target, Roulette, affect);
				}
				break;
			case AffectDef.AFFECT_TARGET_MONSTER:	// リーダーモンスター。
				Monster leaderMonster = battleMaster.LeaderMonster;
				// The leader is fetched again here; Apply has already checked that it is alive.
				result = battleMaster.AffectDp.Dispatch (battleMaster, hunter, leaderMonster, Roulette, affect);
				break;
			case AffectDef.AFFECT_TARGET_MONSTER_ALL:	// モンスター全体。
				result = battleMaster.AffectDp.DispatchMonsterAll (battleMaster, hunter, Roulette, affect);
				break;
			}

			return result;
		}

		// ================================================================
		///@name データ
		///@{


		struct Packet		// 8
		{
			public int gearBurstId;						// 4
			public short roulette;						// 2
			public sbyte attackerId;					// 1
			public byte isDamaged;						// 1
		}
		private Packet packet = new Packet();


		///@} データ


	}
}
