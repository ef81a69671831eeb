using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Gear burst entry command of hunter.
	/// </summary>
	public class HunterCombineGearBurstEntry : CommandQueue.CommandBase, IBattleCommand
	{
		/// <summary>
		/// Two packed bytes; the gear type has to fit in a byte and the invoker id in an sbyte.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public byte gearType;
			public sbyte invokerId;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public GearType GearType {
            get { return (GearType)this.packet.gearType; }
            set { this.packet.gearType = (byte)value; }
        }
		public int InvokerId {
			get { return this.packet.invokerId; }
            set { this.packet.invokerId = (sbyte)value; }
        }

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			GearType gearType = (GearType)this.packet.gearType;
			BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(gearType);
			// This overwrites the shared combine info for the gear type. HunterGearBurst with Join
			// later compares its own invoker id against this value.
			combineInfo.invokerId = this.InvokerId;
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			// Record id 2003 on the wire; it has to stay different from the Close record's 2004.
			battleMaster.SendData(2003, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
