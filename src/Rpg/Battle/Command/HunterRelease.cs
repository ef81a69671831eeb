/*
 * Releases a hunter's attack at a given grade. The 2-byte packed packet holds the hunter id and a
 * grade, and SendPacket sends it with code 2007. Apply stores the grade on the hunter's status,
 * then starts OnAttack with the attack index already held in that status.
 */
using System;
using System.Runtime.InteropServices;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Normal attack command of hunter.
	/// </summary>
	public class HunterRelease : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public sbyte id;
			public sbyte grade;
		}

		// Member variable
		private Packet packet = new Packet();

		/// <summary>
		/// Properties.
		/// </summary>
		public int Id {
			get { return this.packet.id; }
			set { this.packet.id = (sbyte)value; }
		}
		public int Grade {
			get { return this.packet.grade; }
			set { this.packet.grade = (sbyte)value; }
		}

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
            Hunter hunter = battleMaster.GetBattler(this.Id) as Hunter;
            if (hunter != null && hunter.Status.IsAlive)
            {
                HunterStatus status = hunter.Status;
                if ((status.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction) == 0)
                {
                    // Unlike the combo count in HunterHolding, the grade is stored only when the
                    // action may be canceled.
                    status.AttackGrade = this.Grade;
                    // The index comes from the hunter's own status rather than from this packet,
                    // which carries none.
                    hunter.SetState(battleMaster, "OnAttack", status.BiAttackIndex);
                }
            }
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2007, this.packet, Marshal.SizeOf(this.packet));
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
