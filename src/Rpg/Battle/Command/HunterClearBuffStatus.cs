/*
 * Network command that cancels hunter buff state. The factor field either names one factor or
 * holds −1 for all buffs or −2 for all debuffs. Apply uses it to pick Clear, ClearUp or ClearDown
 * on a living target's BuffStatusSet.
 */
using System;
using System.Runtime.InteropServices;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ハンターのバフステータス強制解除.
	 */
	public class HunterClearBuffStatus : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public Hunter.BuffStatusFactor Factor { get { return (Hunter.BuffStatusFactor)packet.factor; } set { packet.factor = (short)value; } }
        /// <summary>
        /// Setting true writes the sentinel into factor, overwriting any single factor; setting
        /// false leaves factor unchanged.
        /// </summary>
        public bool IsAllUpFactor { get { return packet.factor == -1; } set { if (value) { packet.factor = -1; } } } 
        public bool IsAllDownFactor { get { return packet.factor == -2; } set { if (value) { packet.factor = -2; } } } 
		public int AffecterId { get { return packet.affecterId; } set { packet.affecterId = (sbyte)value; } } 
		public int TargetId { get { return packet.targetId; } set { packet.targetId = (sbyte)value; } } 


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var hunter = battleMaster.GetBattler(TargetId) as Hunter;
			if (null != hunter && hunter.Status.IsAlive)
			{
				// Sentinels are checked before the single factor, so −1 and −2 never reach Clear.
				if (IsAllUpFactor)
				{
					hunter.BuffStatus.ClearUp();
				}
				else if (IsAllDownFactor)
				{
					hunter.BuffStatus.ClearDown();
				}
				else
				{
					// Clear ignores a factor that has no slot in the set.
					hunter.BuffStatus.Clear(Factor);
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1012, packet, Marshal.SizeOf(packet));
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
			/// <summary>
			/// Either a factor value or a −1/−2 sentinel.
			/// </summary>
			public short factor;		// 2
			public sbyte affecterId;	// 1
			public sbyte targetId;		// 1
		}
		private Packet packet = new Packet();


		///@} データ


	}
}
