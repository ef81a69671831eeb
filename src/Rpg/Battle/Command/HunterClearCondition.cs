/*
 * Carries a request to remove conditions from a hunter. A 4-byte packed packet holds a factor, an
 * affecter id and a target id. SendPacket sends it with code 1010, and OnReceive fills it back in
 * from a native buffer. Apply then clears a single condition factor on a living target hunter, or
 * every condition when the factor holds the -1 sentinel.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Condition deinstall command of hunter.
	/// </summary>
	public class HunterClearCondition : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			/// <summary>
			/// The factor is stored as a short, so Factor values must fit in 16 bits. The value -1
			/// is reserved for clearing all conditions.
			/// </summary>
			public short factor;
			public sbyte affecterId;
			public sbyte targetId;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public Hunter.ConditionFactor Factor {
			get { return (Hunter.ConditionFactor)this.packet.factor; }
			set { this.packet.factor = (short)value; }
		}
		public bool IsAllFactor {
			// Setting IsAllFactor to false leaves the factor unchanged, so a specific factor has
			// to be assigned through Factor instead.
			get { return this.packet.factor == -1; }
			set { if (value) this.packet.factor = -1; }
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
			// A target that is dead, or that is not a Hunter, is ignored.
			if (hunter != null && hunter.Status.IsAlive)
			{
				// When IsAllFactor is true, DeactivateAll is called and the cast value of Factor
				// is never used.
				if (IsAllFactor)
				{
					hunter.Condition.DeactivateAll();
				}
				else
				{
					hunter.Condition.Deactivate(this.Factor);
				}
			}
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1010, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			// Copies Marshal.SizeOf(Packet) bytes, four here, from dataPtr without reading
			// dataSize, then marks the command dirty.
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
