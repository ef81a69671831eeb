/*
 * Applies extra damage of a given damage type to the leader monster, using packet-supplied life
 * and damage values. Execute applies it at once and sets IsApplied. SendPacket sends the
 * fixed-layout struct under id 1005, and OnReceive restores it and sets IsDirty.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterExtraDamage : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int life;

			public int damage;

			public sbyte affecterId;

			/// <summary>
			/// The DamageType enum is carried as one byte, so only values 0..255 survive the cast.
			/// </summary>
			public byte damageType;
		}

		private MonsterExtraDamage.Packet packet = default(MonsterExtraDamage.Packet);

		public MonsterExtraDamage()
		{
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

		public int AffecterId
		{
			get
			{
				return (int)this.packet.affecterId;
			}
			set
			{
				this.packet.affecterId = (sbyte)value;
			}
		}

		public DamageType DamageType
		{
			get
			{
				return (DamageType)this.packet.damageType;
			}
			set
			{
				this.packet.damageType = (byte)value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			Monster leaderMonster = battleMaster.LeaderMonster;
			// Only the leader monster is damaged, and only while it is alive.
			if (leaderMonster == null || !leaderMonster.Status.IsAlive)
			{
				return;
			}
			// Both the resulting life and the damage are passed, so the receiving side uses the
			// sender's life value.
			leaderMonster.ApplyDamage(battleMaster, this.Life, this.Damage, this.DamageType);
		}

		public void Execute(BattleMaster battleMaster)
		{
			this.Apply(battleMaster);
			this.IsApplied = true;
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1005, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterExtraDamage.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterExtraDamage.Packet));
			base.IsDirty = true;
		}
	}
}
