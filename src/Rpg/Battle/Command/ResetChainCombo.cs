/*
 * Battle command with no payload: sending it transmits an empty packed struct, receiving it only
 * marks the command dirty, and applying it resets the chain combo on the battle master.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class ResetChainCombo : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
		};
		private Packet		packet = new Packet();
		
		
		public void Apply(BattleMaster battleMaster) {
			battleMaster.ResetChainCombo();
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(4000, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
