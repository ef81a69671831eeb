/*
 * Applies a monster's hit on a hunter. The 34-byte packed packet carries the resulting life,
 * damage, attack number, counter index, affect reference, roulette value, attacker and target ids,
 * five hit flags and a reaction state; SendPacket sends it with code 1000. Apply checks that the
 * target is a living Hunter and the attacker a Monster. It then runs DispatchHunterDamage for the
 * hit itself and DispatchHunterAffect for the affects tied to the attack. Execute is Apply
 * followed by marking the command applied.
 */
using System;
using System.Runtime.InteropServices;
using Simulation;
using Rpg.Battle.Data;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Damage command of hunter.
	/// </summary>
	public class HunterDamage : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public int life;
			public int damage;
			public int attackNo;
			public int counterIndex1;
			public int counterIndex2;
			public int affectRef;
			public short roulette;
			public sbyte attackerId;
			public sbyte targetId;
			/// <summary>
			/// Each flag is a byte holding 0 or 1, and the getters treat any nonzero byte as true.
			/// </summary>
			public byte isDamaged;
			public byte isCritical;
			public byte isArmor;
			public byte isGuard;
			public byte isJustGuard;
			/// <summary>
			/// Gives the reaction after an unguarded, unarmored hit: 0 knocks the hunter down, 1
			/// plays the damaged reaction, and any other value leaves the state alone.
			/// </summary>
			public byte state;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public int Life {
			get { return this.packet.life; }
			set { this.packet.life = value; }
		}
		public int Damage {
			get { return this.packet.damage; }
			set { this.packet.damage = value; }
		}
		public int AttackNo {
			get { return this.packet.attackNo; }
			set { this.packet.attackNo = value; }
		}
		public Tuple<int, int> CounterIndex {
			get { return new Tuple<int, int>(this.packet.counterIndex1, this.packet.counterIndex2); }
			set {
				this.packet.counterIndex1 = value.Value1;
				this.packet.counterIndex2 = value.Value2;
			}
		}
		public int AffectRef {
			get { return this.packet.affectRef; }
			set { this.packet.affectRef = value; }
		}
		public int Roulette {
			get { return this.packet.roulette; }
			set { this.packet.roulette = (short)value; }
		}
		public int AttackerId {
			get { return this.packet.attackerId; }
			set { this.packet.attackerId = (sbyte)value; }
		}
		public int TargetId {
			get { return this.packet.targetId; }
			set { this.packet.targetId = (sbyte)value; }
		}
		public bool IsDamaged {
			get { return this.packet.isDamaged != 0; }
			set { this.packet.isDamaged = value ? (byte)1 : (byte)0; }
		}
		public bool IsCritical {
			get { return this.packet.isCritical != 0; }
			set { this.packet.isCritical = value ? (byte)1 : (byte)0; }
		}
		public bool IsArmor {
			get { return this.packet.isArmor != 0; }
			set { this.packet.isArmor = value ? (byte)1 : (byte)0; }
		}
		public bool IsGuard {
			get { return this.packet.isGuard != 0; }
			set { this.packet.isGuard = value ? (byte)1 : (byte)0; }
		}
		public bool IsJustGuard {
			get { return this.packet.isJustGuard != 0; }
			set { this.packet.isJustGuard = value ? (byte)1 : (byte)0; }
		}
		public int State {
			get { return (int)this.packet.state; }
			set { this.packet.state = (byte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			// Return when hunter is dead.
			Hunter hunter = battleMaster.GetBattler(this.TargetId) as Hunter;
			if (hunter == null || !hunter.Status.IsAlive)
			{
				return;
			}

			Monster monster = battleMaster.GetBattler(this.AttackerId) as Monster;
			// Both early returns happen before the monster is notified, so in these cases it
			// receives no attack response and no affects are dispatched.
			if (monster == null)
			{
				return;
			}
			
			// Dispatch hunt damage.
			DispatchHunterDamage(battleMaster, hunter, monster);

			// Dispatch affect.
			DispatchHunterAffect(battleMaster, hunter, monster);
		}

		/// <summary>
		/// Execute the specified battleMaster.
		/// </summary>
		public void Execute(BattleMaster battleMaster)
		{
			Apply(battleMaster);
			this.IsApplied = true;
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1000, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}

		/// <summary>
		/// Dispatchs the hunt damaged command.
		/// </summary>
		private void DispatchHunterDamage(BattleMaster battleMaster, Hunter hunter, Monster monster)
		{
			var counterIndex = this.CounterIndex;
			// The monster is told the outcome first, even when nothing was damaged. The attack
			// counts as a hit only when IsDamaged is set and Damage is not negative. It counts as
			// guarded when IsGuard is set or a counter index is present.
			monster.NotifyAttackResponse (this.AttackNo, hunter.Id, this.IsDamaged && this.Damage >= 0, this.IsGuard || !counterIndex.IsNil, this.IsJustGuard);

			// Bypass when not damaged.
			if (this.IsDamaged == false)
			{
				return;
			}

			// Execute counter sequence when hunter is counter.
			if (counterIndex.IsNil == false)
			{
				// When a counter index is present, no damage is applied here. The damage value is
				// passed on to OnCounterAttack together with the index.
				hunter.Effector.EffSuccessCounter(battleMaster, hunter);
				hunter.SetState(battleMaster, "OnCounterAttack", counterIndex, this.Damage);
			}
			else
			{
				// Applies damage.
				if (this.Damage >= 0)
				{
					// Life is the hunter's resulting life, taken directly from the packet.
					battleMaster.ApplyHunterDamage(monster, hunter, this.Life, this.Damage, this.IsGuard, this.IsJustGuard);
					if (hunter.Status.IsAlive)
					{
						// A Quake condition ends whenever the hunter survives an applied hit.
						hunter.Condition.Deactivate(Hunter.ConditionFactor.Quake);
						// Guard takes priority over the state field: a guarded hit always
						// reflects, and an armored unguarded hit leaves the state untouched.
						if (this.IsGuard)
						{
							hunter.SetState(battleMaster, "OnReflect", this.IsJustGuard);
						}
						else if (!this.IsArmor)
						{
							switch (this.State)
							{
							case 0:
								hunter.SetState(battleMaster, "OnDown");
								break;
							case 1:
								hunter.SetState(battleMaster, "OnDamaged");
								break;
							}
						}
					}

					// Disp damage.
					if (this.IsCritical)
					{
						// The hit effects and the damage number play even if this damage killed
						// the hunter.
						hunter.Effector.EffCriticalDamage(battleMaster, hunter);
					}
					else
					{
						hunter.Effector.EffNormalDamage(battleMaster, hunter);
					}
					hunter.Effector.EffDamaged(battleMaster, hunter, this.Damage);
				}
				// Dispatchs miss event.
				else
				{
					// A negative Damage is a miss, so life is not changed.
					hunter.View.DispMiss();
				}
			}
		}

		/// <summary>
		/// Dispatchs the hunt affect command.
		/// </summary>
		private void DispatchHunterAffect(BattleMaster battleMaster, Hunter hunter, Monster monster)
		{
			SimJsonMonsterAffectData affectData = AffectBaseData.Instance.GetAffectData(this.AffectRef);
			// An unknown AffectRef ends the dispatch with no affects and no camera shake.
			if (affectData == null)
			{
				return;
			}
			bool isGuard = this.IsGuard;
			bool isJustGuard = this.IsJustGuard;
            bool isQuakeAttack = false;
			foreach (SimJsonMonsterAffectParamData param in affectData.affects)
			{
                // If this affect is quake attack, ready to shake camera.
                if (param.parameter.affectId == 16)
                {
                    // The quake flag is set before the skip checks below, so the camera still
                    // shakes when this affect itself is skipped.
                    isQuakeAttack = true;
                }

				// If the attack is guard, skip if monster-side information is not guard.
				if (param.guard == 0 && isGuard)
				{
					// An affect with guard 0 is dropped when the hit was guarded, and one with
					// guard 1 is dropped when it was just-guarded.
					continue;
				}
				// If the attack is just-guard, skip if monster-side information is not just-guard.
				if (param.guard == 1 && isJustGuard)
				{
					continue;
				}
				// If it dealt damage, only by monster-side hit-off set.
				if (param.condFlag == 0 && this.Damage < 0)
				{
					// An affect with condFlag 0 needs the attack to connect. For example, with
					// Damage -1 and no guard, every condFlag 0 affect is skipped and the rest are
					// dispatched.
					continue;
				}
				// Each remaining affect is dispatched with the packet's Roulette value, whether or
				// not the hunter survived the damage.
				battleMaster.AffectDp.Dispatch(battleMaster, monster, hunter, this.Roulette, param.parameter, false);
			}

            // Start shake camera at quake attack.
            if (isQuakeAttack)
            {
                // The camera shakes at most once per command, however many quake affects matched.
                battleMaster.FieldView.StartShake(ShakeCamBaseData.Instance.GetShakeCamSpec("quake"));
            }
		}
	}
}
