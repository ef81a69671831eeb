/*
 * Network command that starts or cancels one hunter buff factor. It carries the factor, direction,
 * value and duration, and Apply forwards them to a living target's BuffStatusSet.Set. There an
 * opposite-direction set on an active effect cancels it rather than replacing it.
 */
using System;
using System.Runtime.InteropServices;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ハンターのバフステータス制御.
	 */
	public class HunterBuffStatus : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int EffectValue { get { return packet.effectValue; } set { packet.effectValue = value; } } 
		public float EffectTime { get { return packet.effectTime; } set { packet.effectTime = value; } } 
		/// <summary>
		/// Factor travels as a short and is cast back to the enum on read.
		/// </summary>
		public Hunter.BuffStatusFactor Factor { get { return (Hunter.BuffStatusFactor)packet.factor; } set { packet.factor = (short)value; } } 
		public int AffecterId { get { return packet.affecterId; } set { packet.affecterId = (sbyte)value; } } 
		public int TargetId { get { return packet.targetId; } set { packet.targetId = (sbyte)value; } } 
		/// <summary>
		/// true for a buff, false for a debuff; sent as a byte 0 or 1.
		/// </summary>
		public bool Status { get { return 0 != packet.status; } set { packet.status = (value ? (byte)1 : (byte)0); } }


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var hunter = battleMaster.GetBattler(TargetId) as Hunter;
			// Dead targets keep their buff state unchanged.
			if (null != hunter && hunter.Status.IsAlive)
			{
				// EffectTime is in seconds that the behaviour counts down; 0 or less ends the
				// effect on its next tick.
				hunter.BuffStatus.Set(Factor, Status, EffectValue, EffectTime);
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(1008, packet, Marshal.SizeOf(packet));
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


		struct Packet		// 14
		{
			public int effectValue;			// 4
			public float effectTime;		// 4
			public short factor;			// 2
			public sbyte affecterId;		// 1
			public sbyte targetId;			// 1
			public byte status;				// 1
			public byte dummy;				// 1
		}
		private Packet packet = new Packet();


		///@} データ


	}
}
