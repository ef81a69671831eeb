/*
 * Turns a hunter's guard on or off. The 2-byte packed packet holds the hunter id and a guard flag,
 * and SendPacket sends it with code 2005. Apply compares the request with the hunter's current
 * guard status and changes state only when the two differ.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Guard command of hunter.
	/// </summary>
	public class HunterGuard : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public sbyte id;
			public byte isGuard;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public int Id {
			get { return this.packet.id; }
			set { this.packet.id = (sbyte)value; }
		}
		public bool IsGuard {
			get { return this.packet.isGuard != 0; }
			// The flag is stored as 1 or 0, and any nonzero received byte reads as true.
			set { this.packet.isGuard = value ? (byte)1 : (byte)0; }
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
                // Raising a guard needs an action policy without NoCancelAction. OnGuard is set
                // only if the hunter is not already guarding.
                if (this.IsGuard && (status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    if (!status.IsGuard)
                    {
                        hunter.SetState(battleMaster, "OnGuard");
                    }
                }
                else if (status.IsGuard)
                {
                    hunter.SetState(battleMaster, "OnUnguard");
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2005, this.packet, Marshal.SizeOf(this.packet));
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
