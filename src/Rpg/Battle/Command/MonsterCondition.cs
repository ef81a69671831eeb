/*
 * Carries one condition for one monster. The sender fills a 16-byte struct through the properties
 * and SendPacket sends it under id 1007. The receiver's OnReceive copies the bytes back and sets
 * IsDirty. Apply looks up the target and passes factor, value, option and time to SetCondition.
 * The setters narrow their values, so TargetId 200 is stored as an sbyte and reads back as -56.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Applies a condition to a target monster with value, option and duration.
	/// </summary>
	public class MonsterCondition : CommandQueue.CommandBase, IBattleCommand
	{
		/// <summary>
		/// Three 4-byte fields, a short and two sbytes give 16 bytes; the order is the layout other
		/// players read back.
		/// </summary>
		private struct Packet
		{
			public int effectValue;

			public int optionValue;

			public float effectTime;

			public short factor;

			public sbyte affecterId;

			public sbyte targetId;
		}

		private MonsterCondition.Packet packet = default(MonsterCondition.Packet);

		public MonsterCondition()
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

		public int OptionValue
		{
			get
			{
				return this.packet.optionValue;
			}
			set
			{
				this.packet.optionValue = value;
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

		public Monster.ConditionFactor Factor
		{
			get
			{
				return (Monster.ConditionFactor)this.packet.factor;
			}
			set
			{
				// The enum is cast to short, so only factor values that fit in 16 bits survive the
				// round trip.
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

		public void Apply(BattleMaster battleMaster)
		{
			// An unknown id or a battler that is not a Monster yields null through the as cast,
			// and nothing is applied.
			Monster monster = battleMaster.GetBattler((int)this.packet.targetId) as Monster;
			// Stricter than MonsterAttack: conditions are refused from escape phase 2 on, while
			// attacks still run in phase 1.
			if (monster != null && monster.Status.IsAlive && (int)monster.Status.CommonStatus.NowEscapePhase < 2)
			{
				// The affecter id travels in the packet but is not passed on here.
				monster.SetCondition(this.Factor, this.EffectValue, this.OptionValue, this.EffectTime);
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1007, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			// The struct is read from the buffer without checking dataSize.
			this.packet = (MonsterCondition.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterCondition.Packet));
			base.IsDirty = true;
		}
	}
}
