/*
 * Sets or updates one buff/debuff factor on a living monster. Value, time and on/off flag go into
 * a fixed-layout Packet sent under id 1009, and OnReceive restores it and sets IsDirty.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterBuffStatus : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int effectValue;

			public float effectTime;

			/// <summary>
			/// The BuffStatusFactor enum is carried as a short and cast back on read.
			/// </summary>
			public short factor;

			public sbyte affecterId;

			public sbyte targetId;

			/// <summary>
			/// Booleans are carried as one byte: the setter writes 0 or 1, and the getter treats
			/// any nonzero byte as true.
			/// </summary>
			public byte status;

			public byte dummy;
		}

		private MonsterBuffStatus.Packet packet = default(MonsterBuffStatus.Packet);

		public MonsterBuffStatus()
		{
		}

		public int EffectValue
		{
			get
			{
				return this.packet.effectValue;
			}
			set
			{
				this.packet.effectValue = value;
			}
		}

		public float EffectTime
		{
			get
			{
				return this.packet.effectTime;
			}
			set
			{
				this.packet.effectTime = value;
			}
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

		public bool Status
		{
			get
			{
				return this.packet.status != 0;
			}
			set
			{
				this.packet.status = (byte)((!value) ? 0 : 1);
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			// The target comes from targetId, not affecterId. A target that is missing, not a
			// Monster, or dead is left unchanged.
			Monster monster = battleMaster.GetBattler((int)this.packet.targetId) as Monster;
			if (monster != null && monster.Status.IsAlive)
			{
				// Status is passed through, so the same command can switch a factor on or off.
				monster.BuffStatus.Set(this.Factor, this.Status, this.EffectValue, this.EffectTime);
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1009, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterBuffStatus.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterBuffStatus.Packet));
			base.IsDirty = true;
		}
	}
}
