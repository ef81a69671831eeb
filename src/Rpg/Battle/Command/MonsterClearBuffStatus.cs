/*
 * Removes buff/debuff factors from a living monster: every up factor, every down factor, or one
 * named factor. The factor short carries both the enum value and the sentinels -1 (all up) and -2
 * (all down). The packet goes out under id 1013, and OnReceive restores it and sets IsDirty.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterClearBuffStatus : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public short factor;

			public sbyte affecterId;

			public sbyte targetId;
		}

		private MonsterClearBuffStatus.Packet packet = default(MonsterClearBuffStatus.Packet);

		public MonsterClearBuffStatus()
		{
		}

		public Monster.BuffStatusFactor Factor
		{
			get
			{
				return (Monster.BuffStatusFactor)this.packet.factor;
			}
			set
			{
				this.packet.factor = (short)value;
			}
		}

		/// <summary>
		/// Setting false does nothing, so the sentinel can only be dropped by assigning Factor or
		/// the other flag. The last setter called wins.
		/// </summary>
		public bool IsAllUpFactor
		{
			get
			{
				return this.packet.factor == -1;
			}
			set
			{
				if (value)
				{
					this.packet.factor = -1;
				}
			}
		}

		public bool IsAllDownFactor
		{
			get
			{
				return this.packet.factor == -2;
			}
			set
			{
				if (value)
				{
					this.packet.factor = -2;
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
				// The all-up sentinel is checked first, then all-down. Any other value, including
				// other negatives, is cast to a factor and cleared individually.
				if (this.IsAllUpFactor)
				{
					monster.BuffStatus.ClearUp();
				}
				else if (this.IsAllDownFactor)
				{
					monster.BuffStatus.ClearDown();
				}
				else
				{
					monster.BuffStatus.Clear(this.Factor);
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1013, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterClearBuffStatus.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterClearBuffStatus.Packet));
			base.IsDirty = true;
		}
	}
}
