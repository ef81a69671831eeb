/*
 * Holds the status-effect table: specs lists every effect row, packs groups spec indices under a
 * shared id, and indexDict maps a pack id string to the pack's position. GetAffectData turns a
 * pack index into the simulation's JSON effect data by going from the pack to its spec indices and
 * then to the specs. The Instance singleton loads the table once and builds indexDict. The
 * editor-only import fills specs from a JSON sheet and derives packs from the spec ids.
 */
using System.Linq;
using UnityEngine;

namespace Rpg.Battle.Data
{
	/// <summary>
	/// 状態異常効果の基本データ
	/// </summary>
	public class AffectBaseData : LocalDatabase.Table
	{
		/// <summary>
		/// 状態異常効果のデータリスト
		/// </summary>
		public Simulation.SimJsonMonsterAffectData GetAffectData(int affectRef)
		{
			// Data from SimBaseDataUtil takes precedence, and the local table is used only when it
			// returns null.
			var monsterAffectData = Simulation.SimBaseDataUtil.GetMonsterAffectData(affectRef);
			if (monsterAffectData != null) {
				return monsterAffectData;
			}
			// An unknown pack index gives null here and so an empty affects array rather than
			// null. Example: if packs[2].affectIds is {4, 7}, affectRef 2 yields two entries built
			// from specs[4] and specs[7].
			int[] spec = this.GetAffectSpecIndexes(affectRef);
			int size = (spec != null) ? spec.Length : 0;
			var param = new Simulation.SimJsonMonsterAffectParamData[size];
			for (int i = 0; i < param.Length; i++) {
				AffectSpec info = GetAffectSpec(spec[i]);
				// A spec index out of range leaves a null slot in the array instead of shortening
				// it.
				if (info != null) {
					param[i] = new Simulation.SimJsonMonsterAffectParamData {
						guard = (int)info.guard,
						condFlag = (int)info.condFlag,
						parameter = new Simulation.SimJsonAffectParamData {
							affectId = (int)info.affect,
							affectRate = info.rate,
							affectTime = info.affectTime,
							affectValue = info.affectValue1,
							affectOption = info.affectValue2,
						},
					};
				}
			}
			var result = new Simulation.SimJsonMonsterAffectData {
				affects = param,
			};
			return result;
		}

		/// <summary>
		/// 状態異常効果の種類
		/// </summary>
		public enum Affect {
			Damage = 1,
			Heal = 2,
			Invincible = 3,
			Poison = 4,
			Blind = 5,
			Weak = 6,
			Seal = 7,
			Fear = 8,
			Armor = 9,
			Stun = 10,
			Sleep = 11,
			Flames = 12,
			Freeze = 13,
			Bind = 14,
			Petrify = 15,
			Quake = 16,
			Heat = 17,
			Cold = 18,
			Confusion = 19,
			Shock = 20,
			Angry = 21,
			Struggle = 22,
			PowerUp = 23,
			PowerDown = 24,
			DefenceUp = 25,
			DefenceDown = 26,
			SpeedUp = 27,
			SpeedDown = 28,
			CriticalUp = 29,
			CriticalDown = 30,
			AddStunRateUp = 31,
			AddStunRateDown = 32,
			FirePowerUp = 33,
			FirePowerDown = 34,
			WaterPowerUp = 35,
			WaterPowerDown = 36,
			WoodPowerUp = 37,
			WoodPowerDown = 38,
			LightPowerUp = 39,
			LightPowerDown = 40,
			DarkPowerUp = 41,
			DarkPowerDown = 42,
			FireToleranceUp = 43,
			FireToleranceDown = 44,
			WaterToleranceUp = 45,
			WaterToleranceDown = 46,
			WoodToleranceUp = 47,
			WoodToleranceDown = 48,
			LightToleranceUp = 49,
			LightToleranceDown = 50,
			DarkToleranceUp = 51,
			DarkToleranceDown = 52,
			PoisonToleranceUp = 53,
			PoisonToleranceDown = 54,
			BlindToleranceUp = 55,
			BlindToleranceDown = 56,
			AngryToleranceUp = 57,
			AngryToleranceDown = 58,
			ShrinkToleranceUp = 59, // 全長縮小に対する耐性
			ShrinkToleranceDown = 60, // 全長縮小に対する耐性
			StruggleToleranceUp = 61,
			StruggleToleranceDown = 62,
			StunToleranceUp = 63,
			StunToleranceDown = 64,
			SleepToleranceUp = 65,
			SleepToleranceDown = 66,
			FlamesToleranceUp = 67,
			FlamesToleranceDown = 68,
			FreezeToleranceUp = 69,
			FreezeToleranceDown = 70,
			BindToleranceUp = 71,
			BindToleranceDown = 72,
			ShockToleranceUp = 73,
			ShockToleranceDown = 74,
			CancelPetrify = 75, // 石化キャンセル効果
			AuraBarrier = 76, // 結界
			AuraDamage = 77, // 不吉オーラ
			AuraHeat = 78, // 熱気オーラ
			AuraCold = 79, // 冷気オーラ
			BreakAuraBarrier = 80, // 対結界
			BreakAuraDamage = 81, // 対不吉オーラ
			BreakAuraHeat = 82, // 対熱気オーラ
			BreakAuraCold = 83, // 対冷気オーラ
			AlterFire = 84, // 火属性に変化
			AlterWater = 85, // 水属性に変化
			AlterWood = 86, // 木属性に変化
			AbsorbHP = 87,	// ダメージをHPで吸収する
			ConditionClearAll = 88,	// 状態異常をリセットする
			BuffUpClearAll = 89,	// 能力UPをリセットする
			BuffDownClearAll = 90,	// 能力DOWNをリセットする
			StruggleOut = 91,	// サボテンタコ効果
			ConditionShield = 92,	// 状態異常を受けない
			WeakToleranceUp = 93,	// 弱体化耐性UP
			WeakToleranceDown = 94,	// 弱体化耐性DOWN
			GearUp = 95,	// ギアゲージUP
			ExtendPoison = 96,	// ポイズンテールの硬質化した毒針のみに当たる毒
			ExtendBlind = 97,	// 大地の眠りのブラインドアイのみに当たる眠気
			ExtendSleep = 98,	// 大地の眠りのスリープボイスのみに当たる眠気
			AlterLight = 99, // 光属性に変化
			AlterDark = 100, // 闇属性に変化
		}

		/// <summary>
		/// ガード可否
		/// </summary>
		public enum AllowGuard {
			Ok = 0,	// 常にガードで軽減できる
			JustGuardOnly = 1,	// ジャストガードだけ軽減できる
			Invalidate = 2,	// ガードでは軽減できない
		}

		/// <summary>
		/// 発動条件
		/// </summary>
		public enum CondFlag {
			OnDamaged = 0,	// ダメージを受けた時に発動
			Always = 1,		// 攻撃が当たったら発動
		}

		/// <summary>
		/// 状態異常効果の種類
		/// </summary>
		[System.Serializable]
		public class AffectSpec {
			public string id;
			public Affect affect;
			public AllowGuard guard;
			public CondFlag condFlag;
			public int rate;
			public float affectTime;
			public int affectValue1;
			public int affectValue2;
		};

		/// <summary>
		/// AffectSpecのID推定パック
		/// </summary>
		[System.Serializable]
		public class AffectPack {
			public string id;
			public int[] affectIds;
		}

		/// <summary>
		/// 自身
		/// </summary>
		private static AffectBaseData instance;

		/// <summary>
		/// パックデータ配列
		/// </summary>
		public AffectPack[]	packs;
		/// <summary>
		/// 状態異常効果の種類
		/// </summary>
		public AffectSpec[]	specs;

		/// <summary>
		/// IDパックからインデックスへ変換するための辞書
		/// </summary>
		private System.Collections.Generic.Dictionary<string, int>	indexDict = new System.Collections.Generic.Dictionary<string, int>();

		/// <summary>
		/// Tableのインタフェース
		/// </summary>
		public static AffectBaseData Instance
		{
			get
			{
				// Created on first access; indexDict is filled only by UpdateIndexDict, so this
				// call is what makes GetAffectPackIndex find packs.
				if (AffectBaseData.instance == null) {
					AffectBaseData.instance = LocalDatabase.CreateTable<AffectBaseData>();
					AffectBaseData.instance.UpdateIndexDict();
				}
				return AffectBaseData.instance;
			}
		}

		/// <summary>
		/// 状態異常効果パラメータの取得
		/// </summary>
		/// <param name="affectId">状態異常効果ID</param>
		/// <returns>
		/// 状態異常効果パラメータの参照を返す
		/// </returns>
		public AffectSpec GetAffectSpec(int affectId)
		{
			// Negative or too-large indices return null instead of throwing; GetAffectSpecIndexes
			// applies the same rule to packs.
			if (affectId < 0 || affectId >= this.specs.Length) {
				return null;
			}
			return this.specs[affectId];
		}

		/// <summary>
		/// 状態異常効果IDパックから状態異常効果IDへ変換する
		/// </summary>
		/// <param name="packId">状態異常効果IDパック</param>
		/// <returns>
		/// 状態異常効果IDのリストを返す
		/// </returns>
		public int[] GetAffectSpecIndexes(int packId)
		{
			if (packId < 0 || packId >= this.packs.Length) {
				return null;
			}
			return this.packs[packId].affectIds;
		}

		/// <summary>
		/// IDパックからインデックスへ変換する
		/// </summary>
		/// <param name="affectId">IDパック</param>
		/// <returns>
		/// IDパックに相当するインデックスを、IDパックが存在しない場合は-1を返す
		/// </returns>
		public int GetAffectPackIndex(string affectId)
		{
			int result = -1;
			if (string.IsNullOrEmpty(affectId) == false) {
				// TryGetValue sets result to 0 on a miss, so it is set back to -1; otherwise an
				// unknown id would read as pack 0.
				if (this.indexDict.TryGetValue(affectId, out result) == false) {
					result = -1;
				}
			}
			return result;
		}

		/// <summary>
		/// JSONからテーブル情報を取り込む
		/// </summary>
		/// <path>
		/// インポートするJSONデータパス
		/// </path>
		[System.Diagnostics.ConditionalAttribute("UNITY_EDITOR")]
		public static void ImportAffectSpecFromJson(string path)
		{
			// シートを展開する
			var table = LocalDatabase.CreateTable<AffectBaseData>();
				// Reads the first sheet's Datas section and imports the table named affectSpec as
				// the spec array. The Conditional attribute drops calls to this method from builds
				// without UNITY_EDITOR.
				System.IO.StreamReader stream = new System.IO.StreamReader(path);
				string jsonText = stream.ReadToEnd();
				var rootData = DRAROTEC.SysJsonData.CreateFromJsonText(jsonText);
				var objects = rootData.dictionary["Sheets"].list[0];
				var table1 = JsonUtils.FindTable(objects.dictionary["Datas"], "affectSpec");
				table.specs = JsonUtils.Import<AffectSpec[]>(table1);
			// Builds one pack per distinct spec id, holding the indices of all specs with that id.
			// Example: spec ids A, B, A give pack A with {0, 2} and pack B with {1}.
			table.packs = table.specs.Select(p => p.id).Distinct().Select(
				p => new AffectPack() { id = p, affectIds = GetAffectSpecIndexes(table.specs, p) }).ToArray();
			table.UpdateIndexDict();
		}

		/// <summary>
		/// テーブルからパックデータから
		/// </summary>
		private void UpdateIndexDict()
		{
			// When packs is null, the dictionary keeps its old contents; a duplicate pack id maps
			// to its last index.
			if (this.packs != null) {
				this.indexDict.Clear();
				for (int i = 0; i < this.packs.Length; i++) {
					var pack = this.packs[i];
					this.indexDict[pack.id] = i;
				}
			}
		}

		/// <summary>
		/// 場合をitx付与IDに含まれる効果へ変換する
		/// </summary>
		/// <param name="specs">効果の配列</param>
		/// <param name="affectId">変換元itxID</param>
		/// <returns>
		/// 変換結果を返す
		/// </returns>
		private static int[] GetAffectSpecIndexes(AffectSpec[] specs, string affectId)
		{
			// Pairs each spec with its position, keeps those whose id equals affectId exactly
			// (case-sensitive) and returns the positions in array order.
			return specs.Select((p, i) => new { p, i }).Where(
				q => (string.Equals(q.p.id, affectId))).Select(
				q => (q.i)).ToArray();
		}
	}
}
