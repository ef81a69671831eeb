/*
 * Battle command naming a stage. When applied, it knocks out the common monster by setting its
 * life to 0, but only while that monster is alive and the judged current stage equals the carried
 * number.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class StageClear : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
			public sbyte	stageNo;
			/// <summary>
			/// Never read or written here; with Pack = 1 it makes the packet 2 bytes long.
			/// </summary>
			public sbyte	dummy;
		};
		private Packet	packet = new Packet();
		
		/// <summary>
		/// Cast to sbyte, so values outside -128..127 wrap, e.g. 200 is stored as -56.
		/// </summary>
		public int		StageNo { get{ return packet.stageNo;	} set{ packet.stageNo = (sbyte)value;	} }
		
		
		public void Apply(BattleMaster battleMaster) {
			if( battleMaster.MonsterCommon.IsAlive ) {
				if( battleMaster.Judgment.NowStage == StageNo ) {
					battleMaster.MonsterCommon.Life = 0;	// 強制倒れ
				}
			}
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(5000, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
