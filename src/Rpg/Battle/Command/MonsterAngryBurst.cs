/*
 * Turns the leader monster angry for a given time. AngryTime travels in a one-float packet sent
 * under id 3004, and OnReceive restores it and sets IsDirty.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterAngryBurst : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public float angryTime;
		}

		private MonsterAngryBurst.Packet packet = default(MonsterAngryBurst.Packet);

		public MonsterAngryBurst()
		{
		}

		public float AngryTime
		{
			get
			{
				return this.packet.angryTime;
			}
			set
			{
				this.packet.angryTime = value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			// Acts on LeaderMonster, not on a battler id, and does nothing when there is no
			// leader.
			Monster leaderMonster = battleMaster.LeaderMonster;
			if (leaderMonster != null)
			{
				MonsterStatus status = leaderMonster.Status;
				// Assignment replaces every other capability bit, leaving only Attack and
				// AttackInput. The policy line below ORs in RestartAction and keeps existing
				// policy bits.
				status.NowCapability = (MonsterStatus.Capability.Attack | MonsterStatus.Capability.AttackInput);
				status.NowActionPolicy |= MonsterStatus.ActionPolicy.RestartAction;
				leaderMonster.Condition.Activate(Monster.ConditionFactor.Angry, 0, 0, this.AngryTime);
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(3004, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterAngryBurst.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterAngryBurst.Packet));
			base.IsDirty = true;
		}
	}
}
