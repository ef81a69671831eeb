/*
 * Carries one condition to set on a hunter. The 16-byte packed packet holds an effect value, an
 * option value, an effect time, a factor, an affecter id and a target id. SendPacket sends it with
 * code 1006, and OnReceive refills it. Apply hands all of these fields to the target hunter's
 * SetCondition.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Condition command of hunter.
	/// </summary>
	public class HunterCondition : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public int effectValue;
			public int optionValue;
			public float effectTime;
			/// <summary>
			/// The factor is stored as a short, so the enum value must fit in 16 bits.
			/// </summary>
			public short factor;
			/// <summary>
			/// The ids are signed bytes, so ids outside -128..127 do not survive the casts in the
			/// setters.
			/// </summary>
			public sbyte affecterId;
			public sbyte targetId;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public int EffectValue {
			get { return this.packet.effectValue; }
			set { this.packet.effectValue = value; }
		}
		public int OptionValue {
			get { return this.packet.optionValue; }
			set { this.packet.optionValue = value; }
		}
		public float EffectTime {
			get { return this.packet.effectTime; }
			set { this.packet.effectTime = value; }
		}
		public Hunter.ConditionFactor Factor {
			get { return (Hunter.ConditionFactor)this.packet.factor; }
			set { this.packet.factor = (short)value; }
		}
		public int AffecterId {
			get { return this.packet.affecterId; }
			set { this.packet.affecterId = (sbyte)value; }
		}
		public int TargetId {
			get { return this.packet.targetId; }
			set { this.packet.targetId = (sbyte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			Hunter hunter = battleMaster.GetBattler(this.TargetId) as Hunter;
			// Nothing happens when the target is dead or is not a Hunter.
			if (hunter != null && hunter.Status.IsAlive)
			{
				// The affecter is looked up as a Monster. If that id is not a Monster, the cast
				// yields null, and null is what SetCondition receives.
				Monster monster = battleMaster.GetBattler(this.AffecterId) as Monster;
				hunter.SetCondition(battleMaster, monster, this.Factor, this.EffectValue, this.OptionValue, this.EffectTime);
			}
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1006, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			// Replaces every field at once from the native buffer and then flags the command as
			// dirty.
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
