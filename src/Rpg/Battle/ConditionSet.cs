/*
 * Tracks timed condition effects, one FactorInfo per value of the enum T, and uses ComplexPolicy
 * to resolve conflicts whenever an entry is switched on. Activate, Deactivate, DeactivateAll and
 * Update all route state changes through CheckCondition, which may refuse an activation or switch
 * other entries off. Update first updates entries that have NeedUpdate set but Check clear, then
 * all others, and calls CheckCondition only when a behaviour's returned state differs from its
 * Check flag. IsActive and IsInactive also look at NeedUpdate, so an entry can be in neither state
 * while it is changing.
 */
namespace Rpg.Battle // バトルモジュール
{
	/// <summary>
	/// 汎用的な条件特殊フラグ管理クラス
	/// </summary>
	public class ConditionSet<T> where T : struct {

		/// <summary>
		/// 複合時の優先クラス
		/// </summary>
		public enum ComplexPolicy {
			Only = 0,	//!< Only効果(重複不可かつ他の効果を排他する)
			Ok   = 1,	//!< OK効果(重複不可かつ他の効果と共存する)
			Aux1 = 2,	//!< 補助効果1(自身と優劣なく共存する)
			Aux2 = 3,	//!< 補助効果2(自身と優劣なく共存する)
			Aux3 = 4,	//!< 補助効果3(自身と優劣なく共存する)
			Ex1  = 5,	//!< 排他効果1(優先度以下の効果を排他する)
			Ex2  = 6,	//!< 排他効果2(優先度以下の効果を排他する)
			Ex3  = 7,	//!< 排他効果3(優先度以下の効果を排他する)
		};

		/// <summary>
		/// 条件情報
		/// </summary>
		public class FactorInfo {
			public ComplexPolicy	policy;
			public AlterBehaviour<T>	behaviour;
			public int				effectValue;
			public int				optionValue;
			/// <summary>
			/// Starts at -1, and GetRemainTime returns it as stored; Activate overwrites it and
			/// passes 0 when no time is given.
			/// </summary>
			public float			effectTime = -1;

			public FactorInfo(ComplexPolicy policy, AlterBehaviour<T> behaviour)
			{
				this.policy = policy;
				this.behaviour = behaviour;
			}
		}

		/// <summary>
		/// 条件情報配列
		/// </summary>
		private FactorInfo[]	infos;
		/// <summary>
		/// The three lists are allocated once with room for every given entry and cleared on each
		/// use, so Update and CheckCondition reuse them between calls.
		/// </summary>
		private System.Collections.Generic.List<FactorInfo> primaryList;
		private System.Collections.Generic.List<FactorInfo> secondaryList;
		private System.Collections.Generic.List<FactorInfo> exclusiveList;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="infos">条件特殊フラグ</param>
		public ConditionSet(FactorInfo[] infos)
		{
			// The infos argument must not be null here; each entry goes to the slot of its
			// factor's integer value, and a duplicate factor overwrites the earlier entry.
			this.infos = new FactorInfo[System.Enum.GetValues(typeof(T)).Length];
			foreach (var info in infos) {
				this.infos[System.Convert.ToInt32(info.behaviour.Factor)] = info;
			}
			this.primaryList = new System.Collections.Generic.List<FactorInfo>(infos.Length);
			this.secondaryList = new System.Collections.Generic.List<FactorInfo>(infos.Length);
			this.exclusiveList = new System.Collections.Generic.List<FactorInfo>(infos.Length);
		}

		/// <summary>
		/// 判定
		/// </summary>
		/// <param name="factor">判定要因</param>
		/// <returns>
		/// 条件が成立している場合はtrue
		/// </returns>
		public bool Check(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.behaviour.Check : false;
		}

		/// <summary>
		/// 条件が成立しているか判定する
		/// </summary>
		public bool IsActive(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			// IsActive needs Check set and NeedUpdate clear, while IsInactive needs both clear. An
			// entry with NeedUpdate set is therefore neither active nor inactive, and a missing
			// entry counts as inactive.
			return (info != null) ? info.behaviour.Check && !info.behaviour.NeedUpdate : false;
		}

		/// <summary>
		/// 条件が不成立か判定する
		/// </summary>
		public bool IsInactive(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? !(info.behaviour.Check || info.behaviour.NeedUpdate) : true;
		}

		/// <summary>
		/// 条件の残り時間を取得する
		/// </summary>
		/// <param name="factor">判定要因</param>
		/// <returns>
		/// 残り時間
		/// </returns>
		public float GetRemainTime(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.effectTime : 0f;
		}

		/// <summary>
		/// 効果パラメータ取得
		/// </summary>
		/// <param name="factor">判定要因</param>
		/// <returns>
		/// 効果パラメータ
		/// </returns>
		public int GetEffectValue(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.effectValue : 0;
		}

		/// <summary>
		/// オプションパラメータ取得
		/// </summary>
		/// <param name="factor">判定要因</param>
		/// <returns>
		/// オプションパラメータ
		/// </returns>
		public int GetOptionValue(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.optionValue : 0;
		}

		/// <summary>
		/// 条件の成立要因を有効にする
		/// </summary>
		public void Activate(T factor, int effectValue, int optionValue, float effectTime = 0f)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			if (info != null) {
				info.effectValue = effectValue;
				info.optionValue = optionValue;
				info.effectTime = effectTime;
				// The values are stored before CheckCondition runs, so they stay on the entry even
				// when the policy refuses the activation.
				this.CheckCondition(info, true);
			}
		}

		/// <summary>
		/// 条件の成立要因を無効にする
		/// </summary>
		public void Deactivate(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			if (info != null) {
				this.CheckCondition(info, false);
			}
		}

		/// <summary>
		/// 条件の成立要因をすべて無効にする
		/// </summary>
		public void DeactivateAll()
		{
			foreach (var info in this.infos) {
				if (info != null) {
					this.CheckCondition(info, false);
				}
			}
		}

		/// <summary>
		/// 汎用の条件特殊フラグ操作ユーティリティ用の更新処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		public void Update(BattleMaster battleMaster, Battler battler)
		{
			this.primaryList.Clear();
			this.secondaryList.Clear();
			foreach (var info in this.infos) {
				if (info == null) {
					continue;
				}
				// Entries flagged for update but not yet on go first, so their activation is
				// resolved before already-active entries are updated; changes made in the first
				// pass are visible to the second.
				if (info.behaviour.NeedUpdate == true && info.behaviour.Check == false) {
					this.primaryList.Add(info);
				}
				else {
					this.secondaryList.Add(info);
				}
			}
			foreach (var info in this.primaryList) {
				bool newValue = info.behaviour.Update(battleMaster, battler, info);
				if (info.behaviour.Check != newValue) {
					this.CheckCondition(info, newValue);
				}
			}
			foreach (var info in this.secondaryList) {
				bool newValue = info.behaviour.Update(battleMaster, battler, info);
				if (info.behaviour.Check != newValue) {
					this.CheckCondition(info, newValue);
				}
			}
		}

		/// <summary>
		/// 成立条件を確認し、状態を確定させる
		/// </summary>
		/// <param name="info">条件情報</param>
		private void CheckCondition(FactorInfo info, bool check)
		{
			if (check == true) {
				switch (info.policy) {
				// 排他効果
				case ComplexPolicy.Only:
					// Only switches off every other active entry except those with an Aux policy,
					// and it always activates itself.
					foreach (var it in this.infos) {
						if (it == null || it == info) {
							continue;
						}
						if (it.behaviour.Check == false) {
							continue;
						}
						if (ComplexPolicy.Aux1 <= it.policy && it.policy <= ComplexPolicy.Aux3) {
							continue;
						}
						it.behaviour.Check = false;
					}
					break;
				// 共存効果
				case ComplexPolicy.Ok:
					// Ok returns without setting Check when any other active entry has the Only
					// policy; otherwise it activates alongside the others.
					foreach (var it in this.infos) {
						if (it == null || it == info) {
							continue;
						}
						if (it.behaviour.Check == false) {
							continue;
						}
						if (it.policy == ComplexPolicy.Only) {
							return;
						}
					}
					break;
				// 補助効果
				case ComplexPolicy.Aux1:
				case ComplexPolicy.Aux2:
				case ComplexPolicy.Aux3:
					// An Aux entry replaces any other active entry of the same Aux level and
					// coexists with everything else.
					foreach (var it in this.infos) {
						if (it == null || it == info) {
							continue;
						}
						if (it.behaviour.Check == false) {
							continue;
						}
						if (it.policy == info.policy) {
							it.behaviour.Check = false;
						}
					}
					break;
				// 優先規定効果
				default:
					// Ex1 to Ex3 are refused if an Only entry is active or an active Ex entry has
					// a lower policy value; otherwise every active Ex entry with an equal or
					// higher value is switched off. Example: activating Ex2 while Ex3 is on turns
					// Ex3 off, activating it while Ex1 is on leaves Ex2 off, and Ok and Aux
					// entries are not touched.
					this.exclusiveList.Clear();
					foreach (var it in this.infos) {
						if (it == null || it == info) {
							continue;
						}
						if (it.behaviour.Check == false) {
							continue;
						}
						else if (it.policy == ComplexPolicy.Only) {
							return;
						}
						else if (it.policy >= ComplexPolicy.Ex1) {
							if (it.policy < info.policy) {
								return;
							}
							// Entries are collected here and cleared after the loop, so an early
							// return on a later entry leaves every entry as it was.
							this.exclusiveList.Add(it);
						}
					}
					foreach (var it in this.exclusiveList) {
						it.behaviour.Check = false;
					}
					break;
				}
				info.behaviour.Check = true;
			}
			else {
				// Switching an entry off never changes any other entry.
				info.behaviour.Check = false;
			}
		}
	}
}
