/*
 * Network command carrying the chain combo count. GearBurstDamage's consumption step enqueues it
 * with the new total, and Apply pushes that total into the battle master. Its packet is a single
 * int.
 */
using System;
using System.Runtime.InteropServices;
using Rpg.Battle.Data;
using Simulation;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ギア同期（ゲージアップ）.
	 */
	public class GearUp : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int ChainComboCount { get { return packet.chainComboCount; } set { packet.chainComboCount = value; } }


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster){
			
			// Carries the absolute total, not a difference.
			battleMaster.UpdateChainCombo(ChainComboCount, true);
		}

		public void SendPacket(BattleMaster battleMaster){
			// Sends the count under this command's id.
			battleMaster.SendData(4001, packet, Marshal.SizeOf(packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}

		///@} IBattleCommand Interface


		// ================================================================
		///@name データ
		///@{


		struct Packet		// 4
		{
			public int chainComboCount;				// 4

		}
		private Packet packet = new Packet();


		///@} データ


	}
}
