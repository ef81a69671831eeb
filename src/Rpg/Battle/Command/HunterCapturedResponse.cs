/*
 * Network command that settles a capture. SetTargetIds packs up to four hunter ids into one uint,
 * one byte each. Apply unpacks them and keeps the living hunters. It then moves the attacking
 * monster into the success, failure or idle state, depending on the monster's current ordered
 * action and the surviving targets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Simulation;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Command
{
	// ================================================================
	/**
	 * ハンターのキャプチャー返答.
	 */
	public class HunterCapturedResponse : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int AttackerId { get { return packet.attackerId; } set { packet.attackerId = (sbyte)value; } }
		/// <summary>
		/// Each id plus one goes into its own byte, with the first id ending in the highest used
		/// byte; for example, {2, 0} gives (3 &lt;&lt; 8) | 1 = 0x301. Ids beyond four are dropped.
		/// </summary>
		public void SetTargetIds(int[] targetIds)
		{
			uint ids = 0;

			// アタックパターンごとの対象は最大で４人
			for (int i = 0; i < Mathf.Min(targetIds.Length, 4); ++i)
			{
				// Shifting before OR-ing leaves the newest id in the lowest byte.
				ids <<= 8;
				// マイナス値を0～254に。255を無視値とする仕様は変えない
				ids |= (uint)((targetIds[i] + 1) & 0xff);
			}
			
			packet.targetIds = ids;
			
		} 


		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var monster = battleMaster.GetBattler(AttackerId) as Monster;
			if (null != monster && monster.Status.IsAlive)
			{
                var s = monster.Status;
                // The current ordered action comes from the order id and count; a null at either
                // lookup leads to idle.
                var actionOrderParam = s.OrderAttackData.GetActionOrderParam(s.OrderAttackId, s.OrderAttackCount);
                var actionParam = (null != actionOrderParam) ? s.OrderAttackData.GetActionParam(actionOrderParam.actionType) : null;
				if (null != actionParam)
				{
					var targetList = new List<Hunter>(4);
					// Reads the lowest byte first, which holds the last id packed; 0x301 yields 0,
					// then 2, then stops.
					uint ids = packet.targetIds;
					for (int i = 0; i < 4; ++i)
					{
						var targetId = ((int)ids & 0xff) - 1;
						ids >>= 8;

						// A zero byte, from unused high bytes or a packed −1, ends the scan.
						if (targetId < 0)
						{
							break;
						}

						var hunter = battleMaster.GetBattler(targetId) as Hunter;
						// Dead ids and ids that are not hunters are skipped without stopping the
						// scan.
						if (null != hunter && hunter.Status.IsAlive)
						{
							targetList.Add(hunter);
						}
					}

					// Any surviving target means success; none means failure with the same action.
					if (0 < targetList.Count)
					{
                        monster.SetState(battleMaster, "OnCaptureSuccess", new object[]{targetList.ToArray(), actionParam});
					}
					else
					{
						// キャプチャー様子見.
                        monster.SetState(battleMaster, "OnCaptureFailure", new object[]{actionParam});
					}
				}
				else
				{
					// アクションNOがなきゃ待機.
					monster.SetState(battleMaster, "OnIdle");
				}
			}
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			battleMaster.SendData(2012, packet, Marshal.SizeOf(packet));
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


		struct Packet		// 6
		{
			/// <summary>
			/// Packed ids, one byte each, as built by SetTargetIds.
			/// </summary>
			public uint targetIds;		// 4
			public sbyte attackerId;	// 1
			public sbyte dummy;			// 1
		}
		private Packet packet = new Packet();


		///@} データ


	}
}
