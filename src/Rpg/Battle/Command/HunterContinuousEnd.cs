using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Continuous end command of hunter.
	/// </summary>
	public class HunterContinuousEnd : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public sbyte id;
			public byte dummy;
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

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
            Hunter hunter = battleMaster.GetBattler(this.Id) as Hunter;
            if (hunter != null && hunter.Status.IsAlive)
            {
                HunterStatus status = hunter.Status;
                // The end is refused during an action that can't be cancelled, just as begin and
                // continue are.
                if ((status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    hunter.SetState(battleMaster, "OnContinuousEnd");
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			// Record id 2010 closes the sequence opened by 2008.
			battleMaster.SendData(2010, this.packet, Marshal.SizeOf(this.packet));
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
