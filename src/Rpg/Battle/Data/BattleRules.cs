/*
 * Holds the battle tuning values as one LocalDatabase table, reached through a singleton that is
 * created on first read and then cached. Most fields start with defaults; the graded holding
 * multipliers and the dagger special heart rules are read through getters that clamp the index
 * into the array. The editor-only JSON import fills the table from the first row of the "rules"
 * sheet, then sets the npc counter rules and the dagger special heart rules from their own sheets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace Rpg.Battle.Data
{
	public class BattleRules : LocalDatabase.Table
	{
		private static BattleRules instance;
		public static BattleRules Instance
		{
			get {
				if (instance == null) {
					// Runs only while the static field is still null, so every later read returns
					// this same table.
					instance = LocalDatabase.CreateTable<BattleRules>();
				}
				return instance;
			}
		}

		[System.Serializable]
		public class HeartRule {
			public int[] pattern;
		}
		[System.Serializable]
		public class CounterRule {
			public int remainHP;
			public int counterRate;
		}
		[System.Serializable]
		public class TimeBonusRule {
			public int id;
			public string icon;
			public string gauge;
		}

		public string fieldName;
		public int maxParticleNum;
		public int hunterPoisonDamageMax;
		public int monsterPoisonDamageMax;
		public int hunterDamageTakenCap = 99999;
		public int monsterDamageTakenCap = 99999;
		public int heartChanceX = 20;
		public int heartChanceY = 1;
		public int heartChanceZ = 200;
		public int needComboCountForSpAttack = 3;
		public float calcDamageMagicNumberAlpha = 10.0f;
		public float calcDamageMagicNumberBeta = 1.0f;
		public float calcDamageMagicNumberGamma = 0.1f;
		public int hunterRecoverHPRate = 30;
		public int holdingMaxCount = 3;
		/// <summary>
		/// Each of the three holding arrays holds one value per holding grade and is read through
		/// its getter below, never indexed directly.
		/// </summary>
		public int[] holdingDamageMultiply = { 100, 200, 400, 700 };
		public int[] holdingStunMultiply = { 100, 200, 400, 700 };
		public int[] holdingAngryMultiply = { 100, 200, 400, 700 };
		public float captureLimitTime = 3.0f;
		public int capturedDamage = 10;
		public float justGuardAcceptTime = 0.2f;
		public int needComboCountForCombineGearBurst = 50;
		public float chantTimeForCombineGearBurst = 5.0f;
		public int counterDamageRate = 100;
		public int counterStunRate = 100;
		public int counterAngryRate = 100;
		public int[] counterHeartRateByAlives = { 100, 100, 100, 100 };
		public int[] npcJustGuardLimit;
		public int[] npcNormalGuardLimit;
		public int[] plyJGSuccess;
		public int[] plyNGSuccess;
		public int[] plyGuardFailure;
		public float defaultStunTime = 5.0f;
		public int stunGaugeMax = 10000;
		public float defaultAngryTime = 5.0f;
		public int angryGaugeMax = 10000;
		public int reduceAngryGaugePer = 100;
		public CounterRule[] npcCounterRules;
		public int scorePerGuard = 7;
		public int scorePerJustGuard = 10;
		public int scoreRevise1 = 100;
		public int scoreRevise2 = 1000;
		public int scoreRevise3 = 100;
		public int scoreRevise4 = 1000;
		public float heartParamAlpha = 0.005f;
		public float heartParamBeta = 0.01f;
		public float heartParamGamma = 0.1f;
		public float dispMyHunterDamageSize = 1.0f;
		public float dispOtherHunterDamageSize = 0.5f;
		public float dispFinishHunterDamageSize = 5.0f;
		public int dropCoinLv2 = 1000;
		public int dropCoinLv3 = 3000;
		public TimeBonusRule[] timeBonusRules;
		public float finishTimeScale = 0.4f;
		public float finishDuration = 1f;
		public int alertIntervalEscapeMonster = 10;
		public HeartRule[] daggerSpHeartRules;
		public int npcBiAttackMin = 4;

		public int GetHoldingDamageMultiply(int grade)
		{
			// Out-of-range grades use the nearest end of the array. With the default four entries,
			// grade -1 gives 100 and grade 9 gives 700. The array must hold at least one entry.
			int index = Mathf.Clamp(grade, 0, holdingDamageMultiply.Length-1);
			return holdingDamageMultiply[index];
		}

		public int GetHoldingStunMultiply(int grade)
		{
			// Same clamping as GetHoldingDamageMultiply, applied to the stun array.
			int index = Mathf.Clamp(grade, 0, holdingStunMultiply.Length-1);
			return holdingStunMultiply[index];
		}

		public int GetHoldingAngryMultiply(int grade)
		{
			// Same clamping as GetHoldingDamageMultiply, applied to the angry array.
			int index = Mathf.Clamp(grade, 0, holdingAngryMultiply.Length-1);
			return holdingAngryMultiply[index];
		}

		public HeartRule GetDaggerSpHeartRule(int comboCount)
		{
			// An empty rule list returns null. Otherwise a combo count past the end uses the last
			// rule, so with three rules a count of 10 reads rule 2.
			if (daggerSpHeartRules.Length > 0) {
				comboCount = Mathf.Clamp(comboCount, 0, daggerSpHeartRules.Length-1);
				return daggerSpHeartRules[comboCount];
			}
			return null;
		}

		public TimeBonusRule GetTimeBonusRule(int id)
		{
			// Linear search: when ids repeat, the first matching entry wins, and null means no
			// rule has that id.
			foreach (var v in timeBonusRules) {
				if (v.id == id) {
					return v;
				}
			}
			return null;
		}

		/// <summary>
		/// The Conditional attribute removes calls to this method from builds where UNITY_EDITOR is
		/// not defined. Only the first sheet's "Datas" node is read.
		/// </summary>
		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void ImportBattleRulesFromJson(string path)
		{
			var table = LocalDatabase.CreateTable<BattleRules>();
			var sr = new StreamReader(path);
			var json = sr.ReadToEnd();
			var sysjson = DRAROTEC.SysJsonData.CreateFromJsonText(json);
			var datas = sysjson.dictionary["Sheets"].list[0].dictionary["Datas"];
			JsonUtils.Load(table, JsonUtils.FindTable(datas, "rules").list[0]);
			// Assigned after the bulk load, so this import decides the final value of
			// npcCounterRules.
			table.npcCounterRules = JsonUtils.Import<CounterRule[]>(JsonUtils.FindTable(datas, "npcCounterRules"));

			List<HeartRule> heartRuleRows = new List<HeartRule>();
			// Only the "pattern" column of each row is used. Row order becomes the combo-count
			// index that GetDaggerSpHeartRule reads.
			foreach (var heartRuleRow in JsonUtils.FindTable(datas, "daggerSpHeartRules").list) {
				heartRuleRows.Add(new HeartRule {
					pattern = JsonUtils.Import<int[]>(heartRuleRow.dictionary["pattern"])
				});
			}
			table.daggerSpHeartRules = heartRuleRows.ToArray();
		}
	}
}
