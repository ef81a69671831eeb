/*
 * Orders a monster to run an attack with a packet-supplied random seed, so every side that applies
 * the command rolls from the same seed. The attack is either an entry in the monster's
 * order-attack table (OrderAttackId >= 0) or a direct action number (TemporaryAction, which forces
 * the id to -1). Properties write into a fixed-layout Packet sent under id 3000. OnReceive
 * restores the struct and sets IsDirty.
 */
using Simulation;
using System;
using System.Runtime.InteropServices;
using DRAROTEC;

namespace Rpg.Battle.Command
{
	public class MonsterAttack : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int orderAttackId;

			public int orderAttackCount;

			public uint heartChance;

			public sbyte id;

			public byte dummy;

			/// <summary>
			/// ushort, so seeds are limited to 0..65535; RandSeed = 70000 is stored as 4464.
			/// </summary>
			public ushort randSeed;
		}

		private MonsterAttack.Packet packet = default(MonsterAttack.Packet);

		public MonsterAttack()
		{
		}

		public int OrderAttackId
		{
			get
			{
				return this.packet.orderAttackId;
			}
			set
			{
				this.packet.orderAttackId = value;
			}
		}

		public int OrderAttackCount
		{
			get
			{
				return this.packet.orderAttackCount;
			}
			set
			{
				this.packet.orderAttackCount = value;
			}
		}

		/// <summary>
		/// Setting this marks the packet as a direct action by forcing orderAttackId to -1 and
		/// reusing orderAttackCount for the action number. Setting OrderAttackId afterwards turns
		/// it back into a table lookup.
		/// </summary>
		public int TemporaryAction
		{
			get
			{
				return this.packet.orderAttackCount;
			}
			set
			{
				this.packet.orderAttackId = -1;
				this.packet.orderAttackCount = value;
			}
		}

		public uint HeartChance
		{
			get
			{
				return this.packet.heartChance;
			}
			set
			{
				this.packet.heartChance = value;
			}
		}

		public int Id
		{
			get
			{
				return (int)this.packet.id;
			}
			set
			{
				this.packet.id = (sbyte)value;
			}
		}

		public int RandSeed
		{
			get
			{
				return (int)this.packet.randSeed;
			}
			set
			{
				this.packet.randSeed = (ushort)value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			Monster monster = battleMaster.GetBattler((int)this.packet.id) as Monster;
			if (monster != null)
			{
				MonsterStatus status = monster.Status;
				// Dead monsters and monsters with an escape phase above 1 ignore the order, and
				// the seed is left untouched.
				if (status.IsAlive && (int)status.CommonStatus.NowEscapePhase <= 1)
				{
					// The seed is set before ExecAttackAction so any judgment rolls during the
					// attack use it.
					battleMaster.Judgment.RandSeed = (int)this.packet.randSeed;
					SysDebug.Log("RandSeed : " + this.RandSeed, new object[0]);
					if (this.OrderAttackId < 0)
					{
						monster.ExecAttackAction(battleMaster, this.OrderAttackCount);
					}
					else
					{
						// The order fields are copied onto the status before the lookup, so the
						// monster keeps them after this command.
						status.OrderAttackId = this.OrderAttackId;
						status.OrderAttackCount = this.OrderAttackCount;
						status.HeartChance = this.HeartChance;
						SimJsonMonsterActionOrderParamData actionOrderParam = status.OrderAttackData.GetActionOrderParam(this.OrderAttackId, this.OrderAttackCount);
						// A missing table entry falls back to action 0, not to skipping the
						// attack.
						monster.ExecAttackAction(battleMaster, (actionOrderParam != null) ? actionOrderParam.actionType : 0);
					}
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(3000, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterAttack.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterAttack.Packet));
			base.IsDirty = true;
		}
	}
}
