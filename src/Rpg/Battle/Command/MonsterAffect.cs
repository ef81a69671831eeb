/*
 * Applies a data-driven affect set to a monster, choosing one target or all monsters from the
 * packet's target type. Properties write straight into a fixed-layout Packet struct, which
 * SendPacket marshals to BattleMaster.SendData under id 3001; OnReceive rebuilds the struct from
 * raw memory and sets IsDirty. Apply reads only that struct, so a received command behaves like a
 * locally built one. It also starts one "quake" camera shake when any applied affect entry has
 * affectId 16.
 */
using System;
using System.Runtime.InteropServices;
using Simulation;
using Rpg.Battle.Data;

namespace Rpg.Battle.Command
{
	public class MonsterAffect : CommandQueue.CommandBase, IBattleCommand
	{
		private struct Packet
		{
			public int affectRef;

			/// <summary>
			/// Stored as a short, so values outside -32768..32767 wrap when set: Roulette = 40000
			/// reads back as -25536.
			/// </summary>
			public short roulette;

			/// <summary>
			/// sbyte, so battler ids are limited to -128..127; larger values wrap through the cast
			/// in the setter.
			/// </summary>
			public sbyte affecterId;

			public sbyte affectTarget;
		}

		private MonsterAffect.Packet packet = default(MonsterAffect.Packet);

		public MonsterAffect()
		{
		}

		public int AffectRef
		{
			get
			{
				return this.packet.affectRef;
			}
			set
			{
				this.packet.affectRef = value;
			}
		}

		public int Roulette
		{
			get
			{
				return (int)this.packet.roulette;
			}
			set
			{
				this.packet.roulette = (short)value;
			}
		}

		public int AffecterId
		{
			get
			{
				return (int)this.packet.affecterId;
			}
			set
			{
				this.packet.affecterId = (sbyte)value;
			}
		}

		public int TargetType
		{
			get
			{
				return (int)this.packet.affectTarget;
			}
			set
			{
				this.packet.affectTarget = (sbyte)value;
			}
		}

		public void Apply(BattleMaster battleMaster)
		{
			// The affecter must resolve to a Monster; a hunter id or unknown id makes the whole
			// command do nothing.
			Monster monster = battleMaster.GetBattler((int)this.packet.affecterId) as Monster;
			if (monster == null)
			{
				return;
			}
			SimJsonMonsterAffectData affectData = AffectBaseData.Instance.GetAffectData(this.packet.affectRef);
			if (affectData == null)
			{
				return;
			}
			AffectDispatcher affectDispatcher = battleMaster.AffectDp;
			bool isQuake = false;
			// Only the two listed target types do anything; any other value dispatches no affect
			// and starts no shake.
			switch (this.packet.affectTarget)
			{
			case AffectDef.AFFECT_TARGET_MONSTER:
				foreach (SimJsonMonsterAffectParamData affect in affectData.affects)
				{
					if (affect.parameter.affectId == 16)
					{
						isQuake = true;
					}
					// The monster is passed as both affecter and target, so the affect lands on
					// the caster itself.
					affectDispatcher.Dispatch(battleMaster, monster, monster, (int)this.packet.roulette, affect.parameter, false);
				}
				break;
			case AffectDef.AFFECT_TARGET_MONSTER_ALL:
				foreach (SimJsonMonsterAffectParamData affect in affectData.affects)
				{
					if (affect.parameter.affectId == 16)
					{
						isQuake = true;
					}
					affectDispatcher.DispatchMonsterAll(battleMaster, monster, (int)this.packet.roulette, affect.parameter);
				}
				break;
			}
			// The shake is started once after all entries are dispatched, however many entries
			// carry affectId 16.
			if (isQuake)
			{
				battleMaster.FieldView.StartShake(ShakeCamBaseData.Instance.GetShakeCamSpec("quake"));
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(3001, this.packet, Marshal.SizeOf(this.packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (MonsterAffect.Packet)Marshal.PtrToStructure(dataPtr, typeof(MonsterAffect.Packet));
			base.IsDirty = true;
		}
	}
}
