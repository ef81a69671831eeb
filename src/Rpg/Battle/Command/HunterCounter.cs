/*
 * Puts a hunter into its counter state. The 10-byte packed packet carries a two-part attack index,
 * the hunter id and a combo count, and SendPacket sends it with code 2001. Apply records the combo
 * count, then starts OnCounter with that index on a living hunter.
 */
using System;
using System.Runtime.InteropServices;
using Simulation;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Counter command of hunter.
	/// </summary>
	public class HunterCounter : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			/// <summary>
			/// The two ints travel separately and are joined into the BiAttackIndex tuple on every
			/// read.
			/// </summary>
			public int biAttackIndex1;
			public int biAttackIndex2;
			public sbyte id; 
			/// <summary>
			/// The combo count is a signed byte, so it must lie between -128 and 127.
			/// </summary>
			public sbyte comboCount;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public Tuple<int, int> BiAttackIndex {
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
                // The combo count is written before the NoCancelAction check, so it is stored even
                // when OnCounter is refused.
                status.FirstComboCount = this.ComboCount;
                if ((status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    // The state receives the attack index taken from the packet, not the one held
                    // in the hunter's status.
                    hunter.SetState(battleMaster, "OnCounter", this.BiAttackIndex);
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2001, this.packet, Marshal.SizeOf(this.packet));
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
