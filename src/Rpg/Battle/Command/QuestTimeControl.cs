/*
 * Battle command carrying a single float time adjustment, sent as a 4-byte packed packet or filled
 * from received bytes; Apply hands the value to the battle master's quest time adjustment.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class QuestTimeControl : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
			public float	adjustTime;
		};
		private Packet	packet = new Packet();
		
		public float								AdjustTime { get{ return packet.adjustTime;	} set{ packet.adjustTime = value;	} }
		
		
		public void Apply(BattleMaster battleMaster) {
			battleMaster.AdjustQuestTime( AdjustTime );
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(1016, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			// Overwrites the whole packet from the raw buffer and marks the command dirty for the
			// queue.
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
