/*
 * Keeps a clear-condition command in a 4-byte struct. The sender fills it through the properties
 * and SendPacket sends it under id 1011. The receiver's OnReceive copies the bytes back and sets
 * IsDirty. Apply then clears every condition or one condition on the target monster.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Clears one condition or, with the -1 sentinel, every condition on a living target monster.
	/// </summary>
	public class MonsterClearCondition : CommandQueue.CommandBase, IBattleCommand
	{
		/// <summary>
		/// Field order and sizes form the wire layout: a short and two sbytes give 4 bytes, which
		/// Marshal.SizeOf reports when sending.
		/// </summary>
		private struct Packet
		{
			public short factor;

			public sbyte affecterId;

			public sbyte targetId;
		}

		private MonsterClearCondition.Packet packet = default(MonsterClearCondition.Packet);

		public MonsterClearCondition()
		{
		}

		public Monster.ConditionFactor Factor
		{
			get
			{
				return (Monster.ConditionFactor)this.packet.factor;
			}
			set
			{
				this.packet.factor = (short)value;
			}
		}

		/// <summary>
		/// Reads the same factor field as Factor, so a later Factor assignment overwrites the -1
		/// sentinel.
		/// </summary>
		public bool IsAllFactor
		{
			get
			{
				return this.packet.factor == -1;
			}
			set
			{
				// Setting false does nothing; the factor keeps whatever value it had.
				if (value)
				{
					this.packet.factor = -1;
				}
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

		public int TargetId
		{
			get
			{
				return (int)this.packet.targetId;
			}
			set
			{
				this.packet.targetId = (sbyte)value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			Monster monster = battleMaster.GetBattler((int)this.packet.targetId) as Monster;
			if (monster != null && monster.Status.IsAlive)
			{
				// The sentinel is tested first, so a factor value of -1 always clears every
				// condition.
				if (this.IsAllFactor)
				{
					monster.Condition.DeactivateAll();
				}
				else
				{
					monster.Condition.Deactivate(this.Factor);
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1011, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterClearCondition.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterClearCondition.Packet));
			base.IsDirty = true;
		}
	}
}
