/*
 * Holds one optional FactorInfo per value of the enum T, indexed by the value's integer, and
 * forwards checks, parameters, messages and updates to each entry's AlterBehaviour. Activate
 * stores the effect and option values on the entry and sets its Check flag. Update asks each
 * behaviour for its new state, passing the entry itself as the parameter, and writes the result
 * back to Check. There are no priority rules between entries, so any number of factors can be set
 * at the same time.
 */
namespace Rpg.Battle // バトルモジュール
{
	/// <summary>
	/// 汎用の条件特殊フラグ操作ユーティリティ
	/// </summary>
	public class ConditionFlagSet<T> where T : struct {

		/// <summary>
		/// 条件情報
		/// </summary>
		public class FactorInfo {
			public AlterBehaviour<T>	behaviour;
			public int					effectValue;
			/// <summary>
			/// Free-form value handed to the behaviour through the entry; MonsterChildGuard reads
			/// it as its BattleEffectNode.
			/// </summary>
			public object				optionValue;

			public FactorInfo(AlterBehaviour<T> behaviour)
			{
				this.behaviour = behaviour;
			}
		}


		/// <summary>
		/// 条件情報配列
		/// </summary>
		private FactorInfo[]	infos;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="infos">条件特殊フラグ</param>
		public ConditionFlagSet(FactorInfo[] infos = null)
		{
			// There is one slot per enum member, indexed by Convert.ToInt32 of the value, so
			// values are expected to run from 0 to count-1 and a larger value throws
			// IndexOutOfRangeException. A later entry with the same factor replaces an earlier
			// one.
			this.infos = new FactorInfo[System.Enum.GetValues(typeof(T)).Length];
			if (infos != null) {
				foreach (var info in infos) {
					this.infos[System.Convert.ToInt32(info.behaviour.Factor)] = info;
				}
			}
		}

		/// <summary>
		/// 条件情報を設定する
		/// </summary>
		/// <param name="info">条件情報</param>
		public void SetCondition(FactorInfo info)
		{
			this.infos[System.Convert.ToInt32(info.behaviour.Factor)] = info;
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
			// A factor with no entry reads as not set, 0 or null instead of throwing.
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.behaviour.Check : false;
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
		public object GetOptionValue(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			return (info != null) ? info.optionValue : null;
		}

		public void Activate(T factor, int effectValue, object optionValue = null)
		{
			// A factor without an entry is ignored silently, so activation only works for entries
			// registered in the constructor or through SetCondition.
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			if (info != null) {
				info.effectValue = effectValue;
				info.optionValue = optionValue;
				info.behaviour.Check = true;
			}
		}

		public void Deactivate(T factor)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			if (info != null) {
				info.behaviour.Check = false;
			}
		}

		public void DeactivateAll()
		{
			foreach (var info in this.infos) {
				if (info != null) {
					info.behaviour.Check = false;
				}
			}
		}

		/// <summary>
		/// メッセージ送信
		/// </summary>
		/// <param name="factor">判定要因</param>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="message">特殊メッセージ</param>
		/// <param name="param">追加情報</param>
		public void SendMessage(T factor, BattleMaster battleMaster, Battler battler, int message, object param = null)
		{
			FactorInfo info = this.infos[System.Convert.ToInt32(factor)];
			if (info != null) {
				info.behaviour.SendMessage(battleMaster, battler, message, param);
			}
		}

		/// <summary>
		/// 汎用の条件特殊フラグ操作ユーティリティ用の更新処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		public void Update(BattleMaster battleMaster, Battler battler)
		{
			foreach (var info in this.infos) {
				if (info == null) {
					continue;
				}
				// The behaviour receives the FactorInfo as its param, which is how it reaches
				// effectValue and optionValue.
				bool newValue = info.behaviour.Update(battleMaster, battler, info);
				if (info.behaviour.Check != newValue) {
					info.behaviour.Check = newValue;
				}
			}
		}
	}
}
