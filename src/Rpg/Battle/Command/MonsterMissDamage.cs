/*
 * Shows a "gear burst invalid" plate on the attacking hunter while the leader monster is alive.
 * The attacker id travels in a two-byte packet sent under id 1020, and OnReceive restores it and
 * sets IsDirty.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterMissDamage : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public sbyte attackerId;

			public byte dummy;
		}

		private MonsterMissDamage.Packet packet = default(MonsterMissDamage.Packet);

		public MonsterMissDamage()
		{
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

		public void Apply(BattleMaster battleMaster)
		{
			Monster leaderMonster = battleMaster.LeaderMonster;
			if (leaderMonster == null || !leaderMonster.Status.IsAlive)
			{
				return;
			}
			// The attacker must resolve to a Hunter; otherwise no plate is shown.
			Hunter hunter = battleMaster.GetBattler((int)this.packet.attackerId) as Hunter;
			if (hunter == null)
			{
				return;
			}
			hunter.Effector.ShowGearBurstInvalidPlate(battleMaster, hunter);
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1020, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterMissDamage.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterMissDamage.Packet));
			base.IsDirty = true;
		}
	}
}
