/*
 * Network command that delivers a capture's target id and guard flag to the attacking monster.
 * Apply hands both to a living monster through SendMessage. Its ids are full ints rather than
 * sbyte.
 */
using System;
using System.Runtime.InteropServices;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ハンターのキャプチャー要求.
	 */
	public class HunterCapturedRequest : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int AttackerId { get { return packet.attackerId; } set { packet.attackerId = value; } } 
		public int TargetId { get { return packet.targetId; } set { packet.targetId = value; } } 
		public bool IsGuard { get { return 0 != packet.isGuard; } set { packet.isGuard = (value ? (byte)1 : (byte)0); } } 


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var monster = battleMaster.GetBattler(AttackerId) as Monster;
			if (null != monster && monster.Status.IsAlive)
			{
				// SendMessage calls OnCaptureResponse by name with the target id and guard flag
				// packed into one object array, so the receiver must unpack them in that order.
				monster.SendMessage("OnCaptureResponse", new object[]{TargetId, IsGuard});
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2011, packet, Marshal.SizeOf(packet));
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


		struct Packet		// 9
		{
			public int attackerId;		// 4
			public int targetId;		// 4
			/// <summary>
			/// Guard flag as 0 or 1.
			/// </summary>
			public byte isGuard;		// 1
		}
		private Packet packet = new Packet();


		///@} データ


	}
}
