/*
 * Snapshots the combine state of one gear type and replays it on the joiners. SetNowJoinList reads
 * the shared BattleContext combine info and packs up to four joiner ids into one uint. SendPacket
 * sends the 8-byte packet with code 2004, and OnReceive restores it. Apply unpacks the ids and
 * sends OnInvokeCombineGearBurst to each joiner that is a Hunter.
 */
using System;
using System.Runtime.InteropServices;
using Simulation;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Gear burst after combine command of hunter.
	/// </summary>
	public class HunterCombineGearBurstClose : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			/// <summary>
			/// Holds one joiner per byte, each stored as id plus one, with the earliest joiner in
			/// the highest used byte.
			/// </summary>
			public uint joinerIds;
			public byte gearType;
			public sbyte invokerId;
			/// <summary>
			/// The number of joiners packed into joinerIds, from 0 to 4.
			/// </summary>
			public sbyte combines;
			public byte dummy;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public uint JoinerIds {
            get { return this.packet.joinerIds; }
        }
		public GearType GearType {
            get { return (GearType)this.packet.gearType; }
        }
		public int InvokerId {
            get { return this.packet.invokerId; }
        }
		public int Combines {
            get { return this.packet.combines; }
        }

		/// <summary>
		/// Set join list.
		/// Put nowtime joined combine list in display list
		/// </summary>
		public void SetNowJoinList(GearType gearType)
		{
			BattleContext.CombineInfo info = BattleContext.Instance.GetCombineInfo(gearType);
			this.packet.gearType = (byte)gearType;
			// The invoker id goes into a signed byte, so it must lie between -128 and 127.
			this.packet.invokerId = (sbyte)info.invokerId;

			int count = 0;
			uint joinerIds = 0;
			// Only the first four joiners fit into the uint, and any joiners after them are
			// dropped.
			for (int i = 0; i < 4; i++)
			{
				if (i >= info.joinerIdList.Count)
				{
					break;
				}
				joinerIds <<= 8;
				// Adding one lets a zero byte mean that no joiner is present. For joiners [0, 2]
				// the loop produces 0x01 and then 0x0103, with a count of 2.
				joinerIds |= (uint)((info.joinerIdList[i] + 1) & 0xff);
				count++;
			}
			packet.joinerIds = joinerIds;
			this.packet.combines = (sbyte)count;
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			GearType gearType = this.GearType;
			uint joinerIds = JoinerIds;
			// Bytes are read from the low end, so joiners come back in reverse order: 0x0103
			// yields id 2 and then id 0.
			for (int i = 0; i < this.Combines; i++)
			{
				int id = (int)(joinerIds & 0xff) - 1;
				joinerIds >>= 8;
				// A zero byte decodes to -1 and is skipped, as is any byte beyond the packed ones.
				if (id < 0)
				{
					continue;
				}
				Battler battler = battleMaster.GetBattler(id);
				Hunter hunter = battler as Hunter;
				if (hunter != null)
				{
					// The message carries the battle master, the hunter, the gear type and this
					// command.
					hunter.SendMessage("OnInvokeCombineGearBurst", new object[]{ battleMaster, hunter, gearType, this });
				}
			}
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2004, this.packet, Marshal.SizeOf(this.packet));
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
