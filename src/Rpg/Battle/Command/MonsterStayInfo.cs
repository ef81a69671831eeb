/*
 * Battle command carrying one float stay time. It is either set locally and sent as a packed
 * packet, or filled from received bytes. Apply then copies the value into the shared monster
 * status and starts the leader monster's escape once the time has run out.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class MonsterStayInfo : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
			public float	stayTime;
		};
		private Packet	packet = new Packet();
		
		public float								StayTime { get{ return packet.stayTime;	} set{ packet.stayTime = value;	} }
		
		
		public void Apply(BattleMaster battleMaster) {
			MonsterCommonStatus	stat = battleMaster.MonsterCommon;
			
			stat.StayTime = StayTime;
			// A value such as -0.3 is stored as exactly 0, and the escape state is set only when a
			// leader monster exists.
			if( StayTime <= 0.0f ){
				stat.StayTime = 0.0f;
				// モンスター逃げる
				Monster mon = battleMaster.LeaderMonster;
				if( mon != null ){
					mon.SetState(battleMaster, "OnEscape");
				}
			}
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(1017, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
