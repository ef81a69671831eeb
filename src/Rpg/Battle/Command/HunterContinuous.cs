using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Continuous command of hunter.
	/// </summary>
	public class HunterContinuous : CommandQueue.CommandBase, IBattleCommand
	{
		/// <summary>
		/// The dummy byte pads the record out to two bytes.
		/// </summary>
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
                // While the current action can't be cancelled the request is dropped, not queued,
                // so a continuation that arrives mid-action is lost.
                if ((status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    hunter.SetState(battleMaster, "OnContinuous");
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			// Continuous records use 2008 to begin, 2009 to continue and 2010 to end.
			battleMaster.SendData(2009, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			// No size check is made against dataSize; the pointer has to hold a full Packet.
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
