/*
 * Applies damage to a hunter from a source other than a normal attack. The 12-byte packed packet
 * holds the resulting life, damage, affecter and target ids, a reaction state and a damage type;
 * SendPacket sends it with code 1004. Apply passes these values to Hunter.ApplyDamage and then
 * chooses a reaction state. Execute runs Apply and marks the command applied.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Extra damage command of hunter.
	/// </summary>
	public class HunterExtraDamage : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public int life;
			public int damage;
			public sbyte affecterId;
			public sbyte targetId;
			/// <summary>
			/// The state is a signed byte here, unlike the byte state in HunterDamage. Only 0 and 1
			/// are acted on.
			/// </summary>
			public sbyte state;
			public byte damageType;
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
		public int AffecterId {
			get { return this.packet.affecterId; }
			set { this.packet.affecterId = (sbyte)value; }
		}
		public int TargetId {
			get { return this.packet.targetId; }
			set { this.packet.targetId = (sbyte)value; }
		}
		public int State {
			get { return (int)this.packet.state; }
			set { this.packet.state = (sbyte)value; }
		}
		public DamageType DamageType {
			get { return (DamageType)this.packet.damageType; }
			set { this.packet.damageType = (byte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			// Return when hunter is dead.
			Hunter hunter = battleMaster.GetBattler(this.TargetId) as Hunter;
			// A dead target, or one that is not a Hunter, takes no damage.
			if (hunter == null || !hunter.Status.IsAlive)
			{
				return;
			}
			// The affecter is taken as any Battler, not only a Monster, and is not checked before
			// ApplyDamage.
			Battler battler = battleMaster.GetBattler(this.AffecterId);
			hunter.ApplyDamage(battleMaster, battler, this.Life, this.Damage, this.DamageType);
			// The reaction is chosen only if the hunter survived. There is no guard or armor
			// check, so state 0 always knocks a living hunter down.
			if (hunter.Status.IsAlive)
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

		/// <summary>
		/// Execute the specified battleMaster.
		/// </summary>
		public void Execute(BattleMaster battleMaster)
		{
			// Apply runs before IsApplied is set, so the flag is set only once Apply has returned.
			Apply(battleMaster);
			this.IsApplied = true;
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1004, this.packet, Marshal.SizeOf(this.packet));
		}

		/// <summary>
		/// Raises the receive event.
		/// </summary>
		public void OnReceive (int dataSize, ref IntPtr dataPtr)
		{
			this.packet = (Packet)Marshal.PtrToStructure (dataPtr, typeof(Packet));

			this.IsDirty = true;
		}
	}
}
