/*
 * Starts a hunter's continuous attack. The 10-byte packed packet carries a two-part attack index,
 * the hunter id and a combo count, and SendPacket sends it with code 2008. Apply records the combo
 * count, then moves a living hunter into OnContinuousBegin with that index.
 */
using System;
using System.Runtime.InteropServices;
using Simulation;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Continuous begin command of hunter.
	/// </summary>
	public class HunterContinuousBegin : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			/// <summary>
			/// biAttackIndex1 and biAttackIndex2 are the two halves that BiAttackIndex exposes
			/// together as one tuple.
			/// </summary>
			public int biAttackIndex1;
			public int biAttackIndex2;
			public sbyte id; 
			public sbyte comboCount;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public Tuple<int, int> BiAttackIndex {
			// Builds a new tuple on every read from the two ints, so changing the returned tuple
			// does not alter the packet.
			get { return new Tuple<int, int>(this.packet.biAttackIndex1, this.packet.biAttackIndex2); }
			set {
				this.packet.biAttackIndex1 = value.Value1;
				this.packet.biAttackIndex2 = value.Value2;
			}
		}
		public int Id {
			get { return this.packet.id; }
			set { this.packet.id = (sbyte)value; }
		}
		public int ComboCount {
			get { return this.packet.comboCount; }
			set { this.packet.comboCount = (sbyte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
            Hunter hunter = battleMaster.GetBattler(this.Id) as Hunter;
            if (hunter != null && hunter.Status.IsAlive)
            {
                HunterStatus status = hunter.Status;
                // The combo count is stored even when the state change below is refused.
                status.FirstComboCount = this.ComboCount;
                // If the current action policy has the NoCancelAction bit, the hunter keeps its
                // action. Any other policy lets the new state start.
                if ((status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    hunter.SetState(battleMaster, "OnContinuousBegin", this.BiAttackIndex);
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2008, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
