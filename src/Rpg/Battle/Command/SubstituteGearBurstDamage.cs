/*
 * Battle command carrying a gear burst id, a damage amount and an attacker id in a 9-byte packed
 * packet (4 + 4 + 1). Applying it routes positive damage from the attacking hunter through the
 * battle master's substitute monster damage handler.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Rpg.Battle.Command {
	public class SubstituteGearBurstDamage : CommandQueue.CommandBase, IBattleCommand {
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet {
			public int	gearBurstId;
			public int	damage;
			public sbyte	attackerId;
		};
		private Packet	packet = new Packet();
		
		public int		GearBurstId { get{ return packet.gearBurstId;	} set{ packet.gearBurstId = value;	} }
		public int		Damage { get{ return packet.damage;	} set{ packet.damage = value;	} }
		public int		AttackerId { get{ return packet.attackerId;	} set{ packet.attackerId = (sbyte)value;	} }
		
		
		public void Apply(BattleMaster battleMaster) {
			// An id with no battler, or a battler that is not a hunter, makes Apply do nothing;
			// zero or negative damage is ignored as well.
			Hunter hunter = battleMaster.GetBattler(AttackerId) as Hunter;
			if( hunter == null ){ return; }
			
			if( Damage > 0 ){
				battleMaster.ApplySubstituteMonsterDamage( hunter, Damage );
			}
		}
		
		public void SendPacket(BattleMaster battleMaster) {
			battleMaster.SendData(1015, packet, Marshal.SizeOf(packet));
		}
		
		public void OnReceive(int dataSize, ref IntPtr dataPtr) {
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}
	}
}
