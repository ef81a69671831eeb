/*
 * Network battle command that applies a monster's capture damage to a hunter. The properties map
 * onto a Packet struct, SendPacket sends it under this command's id, and OnReceive copies incoming
 * bytes back into it and sets IsDirty. Apply or Execute then damages the target, returning early
 * unless the target is a living hunter and the attacker a monster. A target that survives also
 * loses its Quake condition, and the damage effect plays.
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
	 * キャプチャダメージ.
	 */
	public class CaptureDamage : CommandQueue.CommandBase, IBattleCommand
	{
		// ================================================================
		/**
		 * 各値を取得／設定.
		 */
		public int Life { get { return packet.life; } set { packet.life = value; } }
		public int Damage { get { return packet.damage; } set { packet.damage = value; } }
		/// <summary>
		/// Ids are stored as sbyte, so values outside −128..127 wrap when set.
		/// </summary>
		public int AttackerId { get { return packet.attackerId; } set { packet.attackerId = (sbyte)value; } }
		public int TargetId { get { return packet.targetId; } set { packet.targetId = (sbyte)value; } } 

		// ================================================================
		///@name IBattleCommand Interface
		///@{

		public void Apply(BattleMaster battleMaster)
		{
			var hunter = battleMaster.GetBattler(TargetId) as Hunter;
			// Dead targets and battlers that are not hunters are ignored.
			if (null == hunter || (!hunter.Status.IsAlive))
			{
				// ハンターのみ.
				return;
			}

			var monster = battleMaster.GetBattler(AttackerId) as Monster;
			// Capture damage is applied only when the attacker is a monster.
			if (null == monster)
			{
				// モンスターのみ.
				return;
			}

			// ハンターへのダメージ処理
			battleMaster.ApplyHunterDamage(monster, hunter, Life, Damage);

			// ハンターの各条件を更新.
			if (hunter.Status.IsAlive)
			{
				// 発動中の笑いの揺れを解除する.
				hunter.Condition.Deactivate(Hunter.ConditionFactor.Quake);
			}
			
			// ダメージエフェクト
			hunter.Effector.EffDamaged(battleMaster, hunter, Damage);
		}

		/// <summary>
		/// Runs Apply immediately and then marks the command as applied.
		/// </summary>
		public void Execute(BattleMaster battleMaster){

			Apply (battleMaster);
			IsApplied = true;
		}

		public void SendPacket(BattleMaster battleMaster)
		{
			// Sends the whole struct, with its marshalled size, under this command's id.
			battleMaster.SendData(1002, packet, Marshal.SizeOf(packet));
		}

		public void OnReceive(int dataSize, ref IntPtr dataPtr)
		{
			// Rebuilds packet from the received unmanaged buffer and sets IsDirty.
			packet = (Packet)Marshal.PtrToStructure(dataPtr, typeof(Packet));
			IsDirty = true;
		}

		///@} IBattleCommand Interface


		// ================================================================
		///@name データ
		///@{


		struct Packet		// 10
		{
			/// <summary>
			/// Passed with damage to ApplyHunterDamage.
			/// </summary>
			public int life;			// 4
			public int damage;			// 4
			public sbyte attackerId;	// 1
			public sbyte targetId;		// 1
		}
		private Packet packet = new Packet();


		///@} データ
	}
}
