/*
 * Makes a living monster either run a given attack action or fall into its base down state. Action
 * and battler id travel in a fixed-layout Packet sent under id 3003, and OnReceive restores it and
 * sets IsDirty.
 */
using Rpg.Battle.State;
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	public class MonsterDownAttack : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int action;

			public sbyte id;

			public byte dummy;
		}

		private MonsterDownAttack.Packet packet = default(MonsterDownAttack.Packet);

		public MonsterDownAttack()
		{
		}

		public int Action
		{
			get
			{
				return this.packet.action;
			}
			set
			{
				this.packet.action = value;
			}
		}

		public int Id
		{
			get
			{
				return (int)this.packet.id;
			}
			set
			{
				this.packet.id = (sbyte)value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			Monster monster = battleMaster.GetBattler((int)this.packet.id) as Monster;
			if (monster != null && monster.Status.IsAlive)
			{
				// A nonzero action runs that attack. Zero means no attack and triggers the down
				// state instead.
				if (this.packet.action != 0)
				{
					monster.ExecAttackAction(battleMaster, this.packet.action);
				}
				else
				{
					// OnDown is set through SetStateSuper with the MonsterState component, and
					// nothing happens when the monster has none.
					MonsterState monsterState = monster.GetComponent<MonsterState>();
					if (monsterState != null)
					{
						monster.SetStateSuper(battleMaster, "OnDown", monsterState, new object[0]);
					}
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(3003, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterDownAttack.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterDownAttack.Packet));
			base.IsDirty = true;
		}
	}
}
