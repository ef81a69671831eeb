/*
 * Starts a hunter's gear burst in one of three ways. The 4-byte packed packet holds the hunter id,
 * an invoker id, the gear type and the invoke kind, and SendPacket sends it with code 2002. Apply
 * maps Normal to OnGearBurst and Combine to OnCombineGearBurst. Join first consults the shared
 * BattleContext combine info for the gear type.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Gear burst command of hunter.
	/// </summary>
	public class HunterGearBurst : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public sbyte id;
			public sbyte invokerId;
			public byte gearType;
			public byte invoke;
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
		public int InvokerId {
			get { return this.packet.invokerId; }
			set { this.packet.invokerId = (sbyte)value; }
		}
		public GearType GearType {
			get { return (GearType)this.packet.gearType; }
			set { this.packet.gearType = (byte)value; }
		}
		public GearBurstInvokeType Invoke {
			get { return (GearBurstInvokeType)this.packet.invoke; }
			set { this.packet.invoke = (byte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
            Hunter hunter = battleMaster.GetBattler(this.Id) as Hunter;
            if (hunter != null && hunter.Status.IsAlive)
            {
                // No NoCancelAction check is made here, and Invoke values other than the three
                // listed change nothing.
                switch (this.Invoke)
                {
                case GearBurstInvokeType.Normal:
                    hunter.SetState(battleMaster, "OnGearBurst", this.GearType);
                    break;
                case GearBurstInvokeType.Combine:
                    hunter.SetState(battleMaster, "OnCombineGearBurst", this.GearType);
                    break;
                case GearBurstInvokeType.Join:
                    BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(this.GearType);
                    // A joiner enters the combine burst only if the invoker recorded for this gear
                    // type, which HunterCombineGearBurstEntry.Apply writes, matches the packet's
                    // invoker. For example, a recorded invoker of 2 and a packet invoker of 3 send
                    // the hunter to OnIdle.
                    if (combineInfo.invokerId == this.InvokerId)
                    {
                        hunter.SetState(battleMaster, "OnCombineGearBurst", this.GearType);
                    }
                    else
                    {
                        hunter.SetState(battleMaster, "OnIdle");
                    }
                    break;
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2002, this.packet, Marshal.SizeOf(this.packet));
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
