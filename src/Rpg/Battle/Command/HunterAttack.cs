/*
 * Network command asking a hunter to perform an attack step, carrying a pair of attack indices,
 * the hunter id and a combo count. Apply records the combo count on the first step. It then starts
 * the attack unless the hunter's current action policy forbids cancelling.
 */
using System;
using System.Runtime.InteropServices;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ハンター攻撃要求.
	 */
	public class HunterAttack : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public Tuple<int, int> BiAttackIndex { get { return new Tuple<int, int>(packet.biAttackIndex1, packet.biAttackIndex2); } set { packet.biAttackIndex1 = value.Value1; packet.biAttackIndex2 = value.Value2; } } 
		/// <summary>
		/// Id and ComboCount travel as sbyte and wrap outside −128..127.
		/// </summary>
		public int Id { get { return packet.id; } set { packet.id = (sbyte)value; } } 
		public int ComboCount { get { return packet.comboCount; } set { packet.comboCount = (sbyte)value; } } 

		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster){

			var hunter = battleMaster.GetBattler(Id) as Hunter;
			if (null != hunter && hunter.Status.IsAlive)
			{
				var s = hunter.Status;
				// Index1 of 0 marks the first hit of a sequence, whose combo count is saved.
				if (0 == BiAttackIndex.Value1)
				{
					// １撃目は計数.
					s.FirstComboCount = ComboCount;
				}
				// With NoCancelAction set the attack is dropped, though the first-hit count above
				// has already been written.
				if (0 == (s.NowActionPolicy & HunterStatus.ActionPolicy.NoCancelAction))
				{
					// Grade is reset to 0 before each new attack action.
					s.AttackGrade = 0;
					hunter.ExecAttackAction(battleMaster, BiAttackIndex);
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster){
			battleMaster.SendData(2000, packet, Marshal.SizeOf(packet));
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


		struct Packet		// 10
		{
			public int biAttackIndex1;		// 4
			public int biAttackIndex2;		// 4
			public sbyte id;				// 1
			public sbyte comboCount;		// 1
		}
		private Packet packet = new Packet();


		///@} データ
	}
}
