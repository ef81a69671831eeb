/*
 * Holds a battle monster's converted data and answers runtime queries about its action sequences.
 * OrderAttackData keeps the param, order and judge arrays built from a profile. Sequence lookups
 * clamp an out-of-range order id to table 0. Counts wrap to 0 at the end of a list, and a missing
 * restart point becomes 0. HasAffectAttack scans trap and hit affects for a given affect id. The
 * extension method reads a hit by index and returns null past the end.
 */
using System;
using Rpg.Battle.Data;

namespace Rpg.Battle.Data
{
	using Simulation;
	using DRAROTEC;

	/// <summary>
	/// Groups one placed monster's position id with its battle data, base data, attack data and
	/// effect trigger.
	/// </summary>
	public class MonsterProfile
	{
		/// <summary>
		/// ワールド上の箱UVをキーにした場所ID。
		/// </summary>
		public int posId;

		/// <summary>
		/// プロフィール情報。
		/// </summary>
		public SimJsonBattleMonsterData monsterData;

		/// <summary>
		/// プロフィール情報。
		/// </summary>
		public SimJsonMonsterBaseData baseData;

		/// <summary>
		/// 攻撃パラメータ保持オブジェクト。
		/// </summary>
		public OrderAttackData orderAttackData;

		/// <summary>
		/// エフェクトを付与する場所
		/// </summary>
		public EffectTrigger effectTrigger;
	}

	public class OrderAttackData
	{
		/// <summary>
		/// アクションパラメータ配列。
		/// </summary>
		SimJsonMonsterActionParamData[] actionParams;

		/// <summary>
		/// アクションオーダー配列。
		/// </summary>
		SimJsonMonsterActionOrderData[] actionOrders;

		/// <summary>
		/// 行動判定（コンディション）データ配列。
		/// </summary>
		SimJsonMonsterActionJudgeData[] actionJudges;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="actionParams">アクションパラメータ配列。</param>
		/// <param name="actionOrders">アクションオーダー配列。</param>
		/// <param name="actionJudges">アクション行動判定配列。</param>
		public OrderAttackData(
			SimJsonMonsterActionParamData[] actionParams,
			SimJsonMonsterActionJudgeData[] actionJudges, 
			SimJsonMonsterActionOrderData[] actionOrders)
		{
			// The constructor takes judges before orders, which differs from the field order, so
			// callers must pass arguments in that order.
			this.actionParams = actionParams;
			this.actionJudges = actionJudges;
			this.actionOrders = actionOrders;
		}

		public SimJsonMonsterActionJudgeData[] ActionJudges
		{
			get { return actionJudges; }
		}

		/// <summary>
		/// アクションパラメータを返します。
		/// </summary>
		/// <param name="actionType">特定のアクションタイプ。</param>
		/// <returns>アクションパラメータ。</returns>
		public SimJsonMonsterActionParamData GetActionParam(int actionType)
		{
			// Returns null when no parameter has the given actionType.
			return Array.Find(actionParams, p => p.actionType == actionType);
		}

		/// <summary>
		/// アクションオーダーパラメータを返します。
		/// 参照可能な配列の長さを超えた場合は、null を返します。
		/// </summary>
		/// <param name="id">オーダーID。</param>
		/// <param name="count">配列のインデックス。</param>
		/// <returns>オーダーパラメータ。</returns>
		public SimJsonMonsterActionOrderParamData GetActionOrderParam(int id, int count)
		{
			SimJsonMonsterActionOrderParamData[] orders = GetActionOrderParams(id);
			// An index past either end yields null rather than throwing.
			return (count >= 0 && count < orders.Length) ? orders[count] : null;
		}

		/// <summary>
		/// 次のカウントを返します。
		/// 参照可能な配列の長さを超えた場合は、0 を返します。
		/// </summary>
		/// <param name="id">オーダーID。</param>
		/// <param name="prev">前回のカウント。</param>
		/// <returns>次のカウント位置。</returns>
		public int GetNextCount(int id, int prev)
		{
			SimJsonMonsterActionOrderParamData[] orders = GetActionOrderParams(id);
			// Advances and wraps. For example, with three orders, prev 2 becomes 3, and 0 is
			// returned.
			int result = (++prev);
			return (result < orders.Length) ? result : 0;
		}

		/// <summary>
		/// リスタートポイントを返します。
		/// 参照可能な配列の長さを超えた場合は、0 を返します。
		/// </summary>
		/// <param name="id">オーダーID。</param>
		/// <returns>リスタートポイント。</returns>
		public int GetRestartPoint(int id)
		{
			SimJsonMonsterActionOrderParamData[] orders = GetActionOrderParams(id);
			// The first order flagged as a restart point wins. With none flagged, the list
			// restarts at 0.
			int index = Array.FindIndex(orders, order => order.restartPoint);
			return (index >= 0) ? index : 0;
		}

		/// <summary>
		/// Returns true as soon as any action's trap affect or any of its hit affects contains an
		/// entry with the given affectId. The scan order therefore only affects speed.
		/// </summary>
		public bool HasAffectAttack(int affectId)
		{
			AffectBaseData affectBaseData = AffectBaseData.Instance;
			if (this.actionParams != null)
			{
				foreach (var param in this.actionParams)
				{
					SimJsonMonsterAffectData affectData = affectBaseData.GetAffectData(param.trapAffect);
					if (affectData != null)
					{
						foreach (var affect in affectData.affects)
						{
							if (affect.parameter.affectId == affectId)
							{
								return true;
							}
						}
					}
				
					// hitInfos is iterated directly and must be non-null. ConvertActionParams
					// always supplies at least an empty array.
					foreach(var hitInfo in param.hitInfos)
					{
						affectData = AffectBaseData.Instance.GetAffectData(hitInfo.affectRef);
						if (affectData != null)
						{
							foreach (var affect in affectData.affects)
							{
								if (affect.parameter.affectId == affectId)
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// アクションオーダーパラメータ配列を返します。
		/// </summary>
		/// <param name="id">オーダーID。</param>
		/// <returns>オーダーパラメータ配列。</returns>
		private SimJsonMonsterActionOrderParamData[] GetActionOrderParams(int id)
		{
			// Only ids at or above the length fall back to table 0, the default lowLevelSequence.
			// Negative ids are not clamped.
			return actionOrders[(id < actionOrders.Length) ? id : 0].orders;
		}
	}

	public static class OrderAttackDataExtensions
	{
		public static SimJsonMonsterAttackHitInfo GetHitInfo(this SimJsonMonsterActionParamData actionParam, int index)
		{
			// Returns null when index is past the end. The index is not checked against zero.
			return index < actionParam.hitInfos.Length ? actionParam.hitInfos[index] : null;
		}
	}
}
