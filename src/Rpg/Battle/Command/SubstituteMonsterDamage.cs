/*
 * Battle command carrying a damage amount and an attacker id in a 6-byte packed packet (4 + 1 +
 * the dummy byte). Apply resolves the attacker as a hunter and passes positive damage to the
 * substitute monster damage handler.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class SubstituteMonsterDamage : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
			public int	damage;
			public sbyte	attackerId;
			public byte	dummy;
		};
		private Packet	packet = new Packet();
		
		public int		Damage { get{ return packet.damage;	} set{ packet.damage = value;	} }
		/// <summary>
		/// Cast to sbyte, so only ids in -128..127 survive the round trip.
		/// </summary>
		public int		AttackerId { get{ return packet.attackerId;	} set{ packet.attackerId = (sbyte)value;	} }
		
		
		public void Apply(BattleMaster battleMaster) {
			Hunter hunter = battleMaster.GetBattler(AttackerId) as Hunter;
			if( hunter == null ){ return; }
			
			if( Damage > 0 ){
				battleMaster.ApplySubstituteMonsterDamage( hunter, Damage );
			}
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(1014, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
