/*
 * Holds one FactorInfo per enum value of T, indexed by the value's integer, and exposes buff and
 * debuff state built on each slot's behaviour Check flag. Commands call Set and the Clear methods
 * to start or cancel effects. Update runs every behaviour with its own FactorInfo and writes the
 * returned flag back into Check. Slots with no configured behaviour stay null and are skipped by
 * every loop and lookup.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle
{
	// ================================================================
	/**
	 * バフステータスセット.
	 */
	public class BuffStatusSet<T> where T : struct
	{
		// ================================================================
		/**
		 * ファクター情報.
		 */
		public class FactorInfo
		{
			/// <summary>
			/// The behaviour whose Check flag marks this factor as active.
			/// </summary>
			public AlterBehaviour<T> behaviour;
			
			/// <summary>
			/// Magnitude given by Set; the buff behaviours zero it when the effect ends.
			/// </summary>
			public int effectValue;
			
			/// <summary>
			/// true for a buff, false for a debuff.
			/// </summary>
			public bool status;
			
			/// <summary>
			/// Seconds remaining, counted down each tick by the behaviours.
			/// </summary>
			public float effectTime = -1f;
			
			/**
			 * コンストラクタ.
			 */
			public FactorInfo(AlterBehaviour<T> behaviour)
			{
				this.behaviour = behaviour;
			}
		}

		// ================================================================
		/**
		 * コンストラクタ.
		 */
		public BuffStatusSet(FactorInfo[] infos)
		{
			// Sized to the number of enum members; each slot is addressed by its member's integer
			// value.
			this.infos = new FactorInfo[Enum.GetValues(typeof(T)).Length];
			
			foreach (var info in infos)
			{
				// A later info with the same factor overwrites an earlier one.
				this.infos[Convert.ToInt32(info.behaviour.Factor)] = info;
			}
		}

		// ================================================================
		///@name Property
		///@{


		public bool IsStatusUp
		{
			// True if any configured slot is both active and a buff; an empty or all-null set
			// gives false.
			get
			{
				foreach (var info in infos)
				{
					if (null != info && info.behaviour.Check && info.status)
					{
						return true;
					}
				}
				
				return false;
			}
		}

		/// <summary>
		/// Mirror of IsStatusUp for active debuffs.
		/// </summary>
		public bool IsStatusDown
		{
			get
			{
				foreach (var info in infos)
				{
					if (null != info && info.behaviour.Check && (!info.status))
					{
						return true;
					}
				}
				
				return false;
			}
		}

		///@} Property


		// ================================================================
		/**
		 * ステータスを取得.
		 */
		public int GetStatus(T factor)
		{
			// Returns 1 for an active buff, −1 for an active debuff, and 0 for a missing or
			// inactive slot.
			var info = GetInfo(factor);
			if (null == info || (!info.behaviour.Check))
			{
				// none.
				return 0;
			}
			
			return (info.status ? 1 : -1);
		}

		// ================================================================
		/**
		 * 効果値を取得.
		 */
		public int GetEffectValue(T factor)
		{
			var info = GetInfo(factor);
			// Reads the value without checking Check; it is 0 only for a missing slot or after a
			// behaviour has zeroed it.
			return (null == info) ? 0 : info.effectValue;
		}

		// ================================================================
		/**
		 * ステータスを設定.
		 */
		public void Set(T factor, bool status, int effectValue, float effectTime = 0f)
		{
			var info = GetInfo(factor);
			if (null != info)
			{
				// An opposite-direction Set on an active effect cancels it instead of replacing
				// it, so an active buff hit by a debuff leaves the slot off. A same-direction Set,
				// or any Set on an inactive slot, overwrites direction, value and time.
				if (info.behaviour.Check && (info.status != status))
				{
					// 食い違っていたら（強化と弱体が重複したら）解除して見えないようにする.
					info.behaviour.Check = false;
				}
				else
				{
					info.status = status;
					info.effectValue = effectValue;
					info.effectTime = effectTime;
					// 発生.
					info.behaviour.Check = true;
				}
			}
		}

		// ================================================================
		/**
		 * ステータスをクリア.
		 */
		public void Clear(T factor)
		{
			var info = GetInfo(factor);
			if (null != info)
			{
				info.behaviour.Check = false;
			}
		}

		// ================================================================
		/**
		 * 上昇ステータスをクリア.
		 */
		public void ClearUp()
		{
			// Cancels every buff slot by direction alone, whether or not it is active.
			foreach (var info in infos)
			{
				if (null != info && info.status)
				{
					info.behaviour.Check = false;
				}
			}
		}

		// ================================================================
		/**
		 * 低下ステータスをクリア.
		 */
		public void ClearDown()
		{
			foreach (var info in infos)
			{
				if (null != info && (!info.status))
				{
					info.behaviour.Check = false;
				}
			}
		}

		// ================================================================
		/**
		 * 全てのステータスをクリア.
		 */
		public void ClearAll()
		{
			foreach (var info in infos)
			{
				if (null != info)
				{
					info.behaviour.Check = false;
				}
			}
		}

		// ================================================================
		/**
		 * 全てのタイマーをリセット.
		 */
		public void ResetAll()
		{
			foreach (var info in infos)
			{
				if (null != info)
				{
					// Reset belongs to each behaviour; this only fans it out to every configured
					// slot.
					info.behaviour.Reset();
				}
			}
		}

		// ================================================================
		/**
		 * 更新.
		 */
		public void Update(BattleMaster battleMaster, Battler battler)
		{
			foreach (var info in infos)
			{
				if (null != info)
				{
					// Passing the FactorInfo itself as param is how the behaviours reach their
					// timer and value.
					var check = info.behaviour.Update(battleMaster, battler, info);
					// Check is written back only when the behaviour's result differs from it.
					if (info.behaviour.Check != check)
					{
						info.behaviour.Check = check;
					}
				}
			}
		}


		private FactorInfo GetInfo(T factor)
		{
			var index = Convert.ToInt32(factor);
			// Out-of-range integers, including negatives, yield null rather than an index error.
			return (0 <= index && index < infos.Length) ? infos[index] : null;
		}

		private FactorInfo[] infos;
	}
}
