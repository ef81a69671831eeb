/*
 * Revives a hunter. The 2-byte packed packet holds the hunter id, and SendPacket sends it with
 * code 1019. Apply works on the hunter whether it is alive or dead. It plays the comeback effect,
 * restores control if the hunter is in the OnDead state, and then calls Rebirth.
 */
using System;
using System.Runtime.InteropServices;
using Rpg.Battle.Data;

namespace Rpg.Battle.Command
{
	/// <summary>
	/// Rebirth command of hunter.
	/// </summary>
	public class HunterRebirth : CommandQueue.CommandBase, IBattleCommand
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Packet
		{
			public sbyte id;
			public byte dummy;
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

		/// <summary>
		/// Apply the specified battleMaster.
		/// </summary>
		public void Apply(BattleMaster battleMaster)
		{
			Hunter hunter = battleMaster.GetBattler(this.Id) as Hunter;
			// Unlike the other hunter commands here, this one does not filter out dead hunters.
			if (hunter != null)
			{
				EffectBaseData effectBaseData = EffectBaseData.Instance;
				EffectSpec effectSpecLive = effectBaseData.GetEffectSpec(BattlerType.Hunter, "EF_HN_COMEBACK");
				EffectSpec effectSpecDead = effectBaseData.GetEffectSpec(BattlerType.Hunter, "EF_HN_COMEBACK");

				// The effect spec is chosen by alive status before Rebirth runs, so the choice
				// reflects the hunter's state when the command arrives.
				if (hunter.Status.IsAlive)
				{
					battleMaster.Effector.CreateEffect(battleMaster, hunter, effectSpecLive, true);
				}
				else
				{
					battleMaster.Effector.CreateEffect(battleMaster, hunter, effectSpecDead, true);
				}
				// The state check compares by string. A hunter in any other state keeps its
				// current activity and state.
				if (hunter.NowState.Equals("OnDead"))
				{
					hunter.SetActivity(battleMaster, "ControlAction");
					// The activity is switched before the idle state is set, and both steps happen
					// before Rebirth.
					hunter.SetState(battleMaster, "OnIdle");
				}
				hunter.Rebirth();
			}
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1019, this.packet, Marshal.SizeOf(this.packet));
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
