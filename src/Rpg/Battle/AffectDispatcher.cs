/*
 * Routes battle affects from data, keyed by an integer affect ID, to static handlers that act on a
 * hunter or a monster target. The constructor fills two lookup tables, one per target kind, and
 * each entry pairs an ID with a handler and an enum value passed on as optionParam. Dispatch picks
 * the table from the target's static type, drops dead or invincible targets and unknown IDs, then
 * calls the handler. Most handlers roll the shared roulette value against affectRate through
 * battleMaster.Judgment unless isForce is set. Many of them then enqueue a Command on
 * battleMaster, but only on the side whose status is responsible. The returned bool reports
 * whether the affect landed, whether or not a command was queued.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Rpg.Battle {
	/// <summary>
	/// Holds no state beyond the two handler tables, and every handler is static, so an instance
	/// serves only as the ID lookup and the Dispatch entry points.
	/// </summary>
	public class AffectDispatcher {
		/// <summary>
		/// Signature shared by the hunter-target handlers in hunterHandlerDict. optionParam carries
		/// the table entry's extra value so one method can serve many IDs, and isForce lets a
		/// caller that has already rolled skip the handler's own roll.
		/// </summary>
		public delegate bool HunterAffectHandler(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulrtte,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce);

		/// <summary>
		/// One table entry: the handler plus the int form of an enum value (a hunter condition or
		/// buff factor) that the handler casts back. Entries that do not set optionParam pass 0.
		/// </summary>
		public class HunterAffectInfo {
			public int optionParam;
			public HunterAffectHandler handler;
		}

		/// <summary>
		/// Maps affect IDs to hunter handlers; it is built once in the constructor and only read
		/// afterwards. IDs are sparse and do not share meanings with monsterHandlerDict; for
		/// example ID 6 is Weak here but Blind for monsters.
		/// </summary>
		private Dictionary<int, HunterAffectInfo> hunterHandlerDict;
		public AffectDispatcher() {
			// Each ID picks both the handler and the factor it acts on, so a new affect usually
			// needs only a new entry that reuses an existing handler with another optionParam.
			// Example: affectId 27 resolves to AffectHunterBuffStatusUp with optionParam Speed,
			// which becomes a HunterBuffStatus command with Factor Speed and Status true. A
			// collection initializer calls Add, which throws on a duplicate key, so each ID may
			// appear only once per table.
			hunterHandlerDict = new Dictionary<int, HunterAffectInfo>() {
				// ダメージ
				{ 1, new HunterAffectInfo() { handler = AffectHunterDamage }},
				// 回復
				{ 2, new HunterAffectInfo() { handler = AffectHunterHeal }},

				// 状態異常
				{ 4, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Poison, handler = AffectHunterCondition }},
				{ 5, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Blind, handler = AffectHunterCondition }},
				{ 6, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Weak, handler = AffectHunterCondition }},
				{ 7, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Stun, handler = AffectHunterCondition }},
				{ 8, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Flames, handler = AffectHunterCondition }},
				{ 9, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Freeze, handler = AffectHunterCondition }},
				{ 10, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Bind, handler = AffectHunterCondition }},
				{ 11, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Petrify, handler = AffectHunterCondition }},
				{ 12, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Heat, handler = AffectHunterCondition }},
				{ 13, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Cold, handler = AffectHunterCondition }},
				{ 14, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Confusion, handler = AffectHunterCondition }},
				{ 15, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Shock, handler = AffectHunterCondition }},

				// 状態異常付与
				{ 96, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Flames, handler = AffectHunterExtendCondition }},
				{ 97, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Freeze, handler = AffectHunterExtendCondition }},
				{ 98, new HunterAffectInfo() { optionParam = (int)Hunter.ConditionFactor.Bind, handler = AffectHunterExtendCondition }},
				// 状態異常解除
				{ 88, new HunterAffectInfo() { handler = AffectHunterClearConditionAll }},

				// ステータス上昇
				{ 23, new HunterAffectInfo() { handler = AffectHunterBuffStatusUp }},
				{ 25, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Defence, handler = AffectHunterBuffStatusUp }},
				{ 27, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Speed, handler = AffectHunterBuffStatusUp }},
				{ 29, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Critical, handler = AffectHunterBuffStatusUp }},
				{ 31, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.AddStunRate, handler = AffectHunterBuffStatusUp }},
				{ 33, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.FirePower, handler = AffectHunterBuffStatusUp }},
				{ 35, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WaterPower, handler = AffectHunterBuffStatusUp }},
				{ 37, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WoodPower, handler = AffectHunterBuffStatusUp }},
				{ 39, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.LightPower, handler = AffectHunterBuffStatusUp }},
				{ 41, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.DarkPower, handler = AffectHunterBuffStatusUp }},
				{ 43, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.FireTolerance, handler = AffectHunterBuffStatusUp }},
				{ 45, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WaterTolerance, handler = AffectHunterBuffStatusUp }},
				{ 47, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WoodTolerance, handler = AffectHunterBuffStatusUp }},
				{ 49, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.LightTolerance, handler = AffectHunterBuffStatusUp }},
				{ 51, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.DarkTolerance, handler = AffectHunterBuffStatusUp }},
				// ステータス低下
				{ 24, new HunterAffectInfo() { handler = AffectHunterBuffStatusDown }},
				{ 26, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Defence, handler = AffectHunterBuffStatusDown }},
				{ 28, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Speed, handler = AffectHunterBuffStatusDown }},
				{ 30, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.Critical, handler = AffectHunterBuffStatusDown }},
				{ 32, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.AddStunRate, handler = AffectHunterBuffStatusDown }},
				{ 34, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.FirePower, handler = AffectHunterBuffStatusDown }},
				{ 36, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WaterPower, handler = AffectHunterBuffStatusDown }},
				{ 38, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WoodPower, handler = AffectHunterBuffStatusDown }},
				{ 40, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.LightPower, handler = AffectHunterBuffStatusDown }},
				{ 42, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.DarkPower, handler = AffectHunterBuffStatusDown }},
				{ 44, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.FireTolerance, handler = AffectHunterBuffStatusDown }},
				{ 46, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WaterTolerance, handler = AffectHunterBuffStatusDown }},
				{ 48, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.WoodTolerance, handler = AffectHunterBuffStatusDown }},
				{ 50, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.LightTolerance, handler = AffectHunterBuffStatusDown }},
				{ 52, new HunterAffectInfo() { optionParam = (int)Hunter.BuffStatusFactor.DarkTolerance, handler = AffectHunterBuffStatusDown }},
				// ステータス上昇／解除
				{ 89, new HunterAffectInfo() { handler = AffectHunterClearBuffStatusUpAll }},
				// ステータス低下／解除
				{ 90, new HunterAffectInfo() { handler = AffectHunterClearBuffStatusDownAll }},

				// 溜めギアＵＰ
				{ 95, new HunterAffectInfo() { handler = AffectHunterGearUp }},
			};

			// The monster table is assigned in the same constructor even though its field is
			// declared further down, so both lookups are ready once construction finishes. Several
			// IDs reach the same handler and factor through different entries, such as 10 and 76,
			// which both apply Flames through AffectMonsterCondition. IDs 80 to 83 clear the
			// conditions that 76 to 79 apply.
			monsterHandlerDict = new Dictionary<int, MonsterAffectInfo>() {
				// ダメージ
				{ 1, new MonsterAffectInfo() { handler = AffectMonsterDamage }},
				// 回復
				{ 2, new MonsterAffectInfo() { handler = AffectMonsterHeal }},

				// 状態異常
				{ 4, new MonsterAffectInfo() { handler = AffectMonsterCondition }},
				{ 5, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Poison, handler = AffectMonsterCondition }},
				{ 6, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Blind, handler = AffectMonsterCondition }},
				{ 21, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Weak, handler = AffectMonsterCondition }},
				{ 9, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Stun, handler = AffectMonsterCondition }},
				{ 22, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Sleep, handler = AffectMonsterCondition }},
				{ 91, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Shock, handler = AffectMonsterCondition }},
				{ 10, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Flames, handler = AffectMonsterCondition }},
				{ 11, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Freeze, handler = AffectMonsterCondition }},
				{ 12, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Bind, handler = AffectMonsterCondition }},
				{ 13, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Angry, handler = AffectMonsterCondition }},
				{ 14, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Struggle, handler = AffectMonsterCondition }},
				{ 20, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.StruggleOut, handler = AffectMonsterCondition }},

				// 状態異常付与
				{ 96, new MonsterAffectInfo() { handler = AffectMonsterExtendCondition }},
				{ 97, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Angry, handler = AffectMonsterExtendCondition }},
				{ 98, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Sleep, handler = AffectMonsterExtendCondition }},
				// 状態異常解除
				{ 88, new MonsterAffectInfo() { handler = AffectMonsterClearConditionAll }},

				// ステータス上昇
				{ 23, new MonsterAffectInfo() { handler = AffectMonsterBuffStatusUp }},
				{ 25, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Defence, handler = AffectMonsterBuffStatusUp }},
				{ 27, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Speed, handler = AffectMonsterBuffStatusUp }},
				{ 29, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Critical, handler = AffectMonsterBuffStatusUp }},
				{ 53, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.PoisonTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 55, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.BlindTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 93, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.WeakTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 57, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.AngryTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 61, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.StruggleTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 63, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.StunTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 65, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.SleepTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 67, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.FlamesTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 69, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.FreezeTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 71, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.BindTolerance, handler = AffectMonsterBuffStatusUp }},
				{ 73, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.ShockTolerance, handler = AffectMonsterBuffStatusUp }},
				// ステータス低下
				{ 24, new MonsterAffectInfo() { handler = AffectMonsterBuffStatusDown }},
				{ 26, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Defence, handler = AffectMonsterBuffStatusDown }},
				{ 28, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Speed, handler = AffectMonsterBuffStatusDown }},
				{ 30, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.Critical, handler = AffectMonsterBuffStatusDown }},
				{ 54, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.PoisonTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 56, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.BlindTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 94, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.WeakTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 58, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.AngryTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 62, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.StruggleTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 64, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.StunTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 66, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.SleepTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 68, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.FlamesTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 70, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.FreezeTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 72, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.BindTolerance, handler = AffectMonsterBuffStatusDown }},
				{ 74, new MonsterAffectInfo() { optionParam = (int)Monster.BuffStatusFactor.ShockTolerance, handler = AffectMonsterBuffStatusDown }},
				// ステータス上昇／解除
				{ 89, new MonsterAffectInfo() { handler = AffectMonsterClearBuffStatusUpAll }},
				// ステータス低下／解除
				{ 90, new MonsterAffectInfo() { handler = AffectMonsterClearBuffStatusDownAll }},

				// 条件状態異常
				{ 76, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Flames, handler = AffectMonsterCondition }},
				{ 77, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Freeze, handler = AffectMonsterCondition }},
				{ 78, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Bind, handler = AffectMonsterCondition }},
				{ 79, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Angry, handler = AffectMonsterCondition }},
				{ 80, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Flames, handler = AffectMonsterClearCondition }},
				{ 81, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Freeze, handler = AffectMonsterClearCondition }},
				{ 82, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Bind, handler = AffectMonsterClearCondition }},
				{ 83, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Angry, handler = AffectMonsterClearCondition }},
				{ 84, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Sleep, handler = AffectMonsterCondition }},
				{ 85, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Stun, handler = AffectMonsterCondition }},
				{ 86, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Struggle, handler = AffectMonsterCondition }},
				{ 99, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.StruggleOut, handler = AffectMonsterCondition }},
				{ 100, new MonsterAffectInfo() { optionParam = (int)Monster.ConditionFactor.Shock, handler = AffectMonsterCondition }},

			};
		}

		/// <summary>
		/// Returns the entry for affectId, or null when the ID has no hunter handler; callers must
		/// check for null before invoking the handler.
		/// </summary>
		public HunterAffectInfo GetHunterAffectInfo(int affectId) {
			HunterAffectInfo affectInfo = null;
			// TryGetValue sets affectInfo to null on a miss, so its bool result can be ignored
			// here.
			hunterHandlerDict.TryGetValue(affectId, out affectInfo);
			return affectInfo;
		}

		/// <summary>
		/// Same lookup against the monster table, with the same rule of returning null on a miss.
		/// </summary>
		public MonsterAffectInfo GetMonsterAffectInfo(int affectId) {
			MonsterAffectInfo affectInfo = null;
			monsterHandlerDict.TryGetValue(affectId, out affectInfo);
			return affectInfo;
		}

		// 狩人対象の波及効果
		public bool Dispatch(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			bool isForce = false) {

			// The guards run before the lookup, so a null affect, a dead target or an unknown ID
			// each yield false without touching any state.
			if(affect == null) {
				return false;
			}
			var status = target.Status;
			if(!status.IsAlive) {
				return false;
			}
			// An invincible hunter blocks only affects whose source is a Monster. Hunter-sourced
			// affects, such as an ally's heal, still pass, and so does a null affecter, because
			// the is test is false for null.
			if(status.IsInvincible && affecter is Monster) {
				return false;
			}

			// An unknown ID returns false instead of throwing, so affect data may carry IDs that
			// mean nothing for hunters.
			var affectInfo = GetHunterAffectInfo(affect.affectId);
			if(affectInfo == null) {
				return false;
			}

			// The entry's optionParam is forwarded alongside the raw affect, and the handler's
			// result becomes Dispatch's result.
			return affectInfo.handler(
				battleMaster,
				affecter,
				target,
				roulette,
				affect,
				affectInfo.optionParam,
				isForce);
		}

		/// <summary>
		/// Monster-side counterpart of HunterAffectHandler. The compiler chooses between the two
		/// Dispatch overloads from the static type of the target argument, Hunter or Monster.
		/// </summary>
		public delegate bool MonsterAffectHandler(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce);

		/// <summary>
		/// Monster table entry. optionParam holds a Monster.ConditionFactor or
		/// Monster.BuffStatusFactor as an int, and it is 0 for entries that leave it unset, such as
		/// IDs 4, 23, 24 and 96.
		/// </summary>
		public class MonsterAffectInfo {
			public int optionParam;
			public MonsterAffectHandler handler;
		}
		/// <summary>
		/// Filled by the constructor above and read only through GetMonsterAffectInfo.
		/// </summary>
		private Dictionary<int, MonsterAffectInfo> monsterHandlerDict;

		// モンスター対象の波及効果
		public bool Dispatch(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			bool isForce = false) {

			if(affect == null) {
				return false;
			}
			var status = target.Status;
			if(!status.IsAlive) {
				return false;
			}
			// Mirrors the hunter rule: an invincible monster blocks only Hunter-sourced affects,
			// so one monster can still buff another.
			if(status.IsInvincible && affecter is Hunter) {
				return false;
			}

			// An ID with no monster entry returns false here.
			var affectInfo = GetMonsterAffectInfo(affect.affectId);
			if(affectInfo == null) {
				return false;
			}

			return affectInfo.handler(
				battleMaster,
				affecter,
				target,
				roulette,
				affect,
				affectInfo.optionParam,
				isForce);
		}

		/// <summary>
		/// Applies one affect to every monster in battleMaster.MonsterList with a single shared
		/// roll instead of one roll per monster.
		/// </summary>
		public bool DispatchMonsterAll(
			BattleMaster battleMaster,
			Battler affecter,
			int roulette,
			Simulation.SimJsonAffectParamData affect) {

			if(affect == null) {
				return false;
			}

			bool r = false;
			var judgment = battleMaster.Judgment;
			// The roll happens once, here. When it fails, no monster is visited and the method
			// returns false.
			if(judgment.DecideWithRoulette(roulette, affect.affectRate)) {
				foreach(var monster in battleMaster.MonsterList) {
					// Passing isForce true makes the rolling handlers skip their own roll, since
					// this method has already rolled. The non-short-circuit |= still calls
					// Dispatch for every remaining monster after one succeeds, and r ends true if
					// any handler returned true. Dispatch's own guards still run for each target,
					// so dead monsters are skipped one by one, and so are invincible ones when the
					// affecter is a hunter.
					r |= Dispatch(
						battleMaster,
						affecter,
						monster,
						roulette,
						affect,
						true);
				}
			}

			// An empty MonsterList leaves r false even when the roll succeeds.
			return r;
		}

		//=========================================================================
		// 波及効果確定処理
		//=========================================================================
		// ダメージ
		public static bool AffectHunterDamage(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {
			return AffectHunterDamage(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		public static bool AffectHunterDamage(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {

			return false;
		}

		// 回復
		public static bool AffectHunterHeal(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Unpacks the raw affect into the rate and the percentage; affectOption and affectTime
			// play no part in a heal.
			return AffectHunterHeal(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				affect.affectValue,
				isForce);
		}

		/// <summary>
		/// Heals by a percentage of the target's maximum life, after the usual chance roll.
		/// </summary>
		public static bool AffectHunterHeal(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			int affectRate,
			int affectValue,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			// With isForce set, the || short-circuits, so DecideWithRoulette is not called at all.
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(r) {
				// affectValue is a percentage of MaxLife. Integer arithmetic multiplies before it
				// divides, and the division truncates toward zero. Example: MaxLife 1234 and
				// affectValue 15 give 18510 / 100 = 185. The product has to fit in an int.
				int healValue = target.Status.MaxLife * affectValue / 100;
				// Unlike the handlers that build commands, the heal goes straight to battleMaster
				// without an IsResponsible check.
				battleMaster.JudgeHunterHeal(
					affecter,
					target,
					healValue);
			}
			return r;
		}

		// 状態異常
		public static bool AffectHunterCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// optionParam from the table entry is cast back to the hunter condition that this ID
			// applies.
			return AffectHunterCondition(
				battleMaster,
				affecter,
				target,
				(Hunter.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Applies a condition to a hunter in a fixed order. The shield flag blocks first, then
		/// comes the chance roll (skipped when forced), then one shield charge is spent, and only
		/// after that is the command queued. A true result means the condition landed, even on a
		/// side that queues nothing.
		/// </summary>
		public static bool AffectHunterCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			Hunter.ConditionFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {

			// The ConditionShield flag blocks the condition before any roll and spends nothing.
			if(target.ConditionFlag.Check(Hunter.ConditionFlagFactor.ConditionShield)) {
				return false;
			}

			if(!isForce) {
				var judgment = battleMaster.Judgment;
				// The as cast yields null when the affecter is a hunter or is null, and the reduce
				// lookup then receives that null monster.
				Monster monsterAffecter = affecter as Monster;

				// The reduce value comes from the hunter's avoid-type abilities for this factor
				// and goes to the roll as its third argument. Forced affects skip both the lookup
				// and the roll.
				var reduce = GetHunterConditionReduce(
					battleMaster,
					target,
					monsterAffecter,
					factor);

				if(!judgment.DecideWithRoulette(roulette, affectRate, reduce)) {
					return false;
				}
			}

			// Shield charges are checked after the roll, so a failed roll never spends one. A roll
			// that succeeds spends exactly one charge, and the condition is reported as not
			// applied. Example: a ConditionShieldCount of 2 absorbs the next two conditions that
			// pass the roll, and later conditions land again.
			if(target.Status.ConditionShieldCount > 0) {
				target.Status.ConditionShieldCount -= 1;
				return false;
			}

			// Only the responsible side queues the HunterCondition command; the other sides still
			// return true.
			if(target.Status.IsResponsible) {
				var command = battleMaster.Enqueue<Command.HunterCondition>();
				// An affect with no affecter is recorded with AffecterId -1.
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				command.EffectValue = affectValue;
				command.OptionValue = affectOption;
				command.EffectTime = affectTime;
			}

			return true;
		}

		// 状態異常付与系
		public static bool AffectHunterExtendCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// The extend path reads only the rate and the duration from the affect; its value and
			// option come from the condition already on the target.
			return AffectHunterExtendCondition(
				battleMaster,
				affecter,
				target,
				(Hunter.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Lengthens a condition the hunter already has instead of applying a new one. roulette,
		/// affectRate and isForce play no part: no roll is made, and the only test is whether the
		/// condition is active.
		/// </summary>
		public static bool AffectHunterExtendCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			Hunter.ConditionFactor factor,
			int roulette,
			int affectRate,
			float affectTime,
			bool isForce) {

			// False when the target lacks the condition, and then nothing is queued.
			bool r = target.Condition.Check(factor);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterCondition>();
				// The re-issued command carries no affecter id.
				command.AffecterId =  -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				command.EffectValue = target.Condition.GetEffectValue(factor);
				command.OptionValue = target.Condition.GetOptionValue(factor);
				// The new duration is the remaining time plus affectTime, and the effect and
				// option values are copied from the active condition. Example: 3.5 remaining plus
				// an affectTime of 5 gives 8.5.
				command.EffectTime = target.Condition.GetRemainTime(factor) + affectTime;
			}

			return r;
		}

		// 状態異常回復
		public static bool AffectHunterClearCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clears the one hunter condition named by optionParam. Value, option and time are
			// passed through, but the worker does not use them.
			return AffectHunterClearCondition(
				battleMaster,
				affecter,
				target,
				(Hunter.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Queues a HunterClearCondition for a single factor after the usual roll; condition
		/// shields play no part here.
		/// </summary>
		public static bool AffectHunterClearCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			Hunter.ConditionFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			// The roll result is returned whether or not this side queues the command.
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterClearCondition>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
			}
			return r;
		}

		public static bool AffectHunterClearConditionAll(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clear-all needs only the rate; the entry's optionParam is not forwarded.
			return AffectHunterClearConditionAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				isForce);
		}

		/// <summary>
		/// Uses the same roll as the single-factor clear, but the command sets IsAllFactor instead
		/// of a Factor.
		/// </summary>
		public static bool AffectHunterClearConditionAll(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			int affectRate,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterClearCondition>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				// Factor is not set here; IsAllFactor asks for every condition instead.
				command.IsAllFactor = true;
			}
			return r;
		}

		// 狩人能力上昇
		public static bool AffectHunterBuffStatusUp(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Up and down share AffectHunterBuffStatus. The up path passes affectValue unchanged,
			// with isUp true.
			return AffectHunterBuffStatus(
				battleMaster,
				affecter,
				target,
				(Hunter.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectTime,
				true,
				isForce);
		}

		// 狩人能力低下
		public static bool AffectHunterBuffStatusDown(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// The down path negates the value and passes isUp false, so a data value of 20 becomes
			// EffectValue -20 with Status false. A negative data value would come out positive
			// while Status stays false.
			return AffectHunterBuffStatus(
				battleMaster,
				affecter,
				target,
				(Hunter.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				-affect.affectValue,
				affect.affectTime,
				false,
				isForce);
		}

		/// <summary>
		/// Rolls, then on the responsible side queues a HunterBuffStatus that carries the factor,
		/// the direction, the signed value and the duration.
		/// </summary>
		public static bool AffectHunterBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			Hunter.BuffStatusFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			float affectTime,
			bool isUp,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				// Status holds the direction flag: true for up, false for down.
				command.Status = isUp;
				command.EffectValue = affectValue;
				command.EffectTime = affectTime;
			}
			return r;
		}

		// 狩人能力解除
		public static bool AffectHunterClearBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Removes the one buff factor given by optionParam; only the rate is read from the
			// affect.
			return AffectHunterClearBuffStatus(
				battleMaster,
				affecter,
				target,
				(Hunter.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				isForce);
		}

		/// <summary>
		/// Queues a HunterClearBuffStatus for one factor after the roll, with neither IsAllUpFactor
		/// nor IsAllDownFactor set.
		/// </summary>
		public static bool AffectHunterClearBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			Hunter.BuffStatusFactor factor,
			int roulette,
			int affectRate,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterClearBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
			}
			return r;
		}

		public static bool AffectHunterClearBuffStatusUpAll(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clears every up buff by passing isUp true to the shared worker.
			return AffectHunterClearBuffStatusAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				true,
				isForce);
		}

		public static bool AffectHunterClearBuffStatusDownAll(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clears every down buff by passing isUp false to the shared worker.
			return AffectHunterClearBuffStatusAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				false,
				isForce);
		}

		/// <summary>
		/// Shared worker for the two clear-all handlers; it follows the same roll and
		/// responsibility rule as the others.
		/// </summary>
		public static bool AffectHunterClearBuffStatusAll(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			int affectRate,
			bool isUp,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.HunterClearBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				// The isUp flag picks which group to clear: true clears every up buff, false clears
				// every down buff. A command never sets both.
				if(isUp) {
					command.IsAllUpFactor = true;
				}
				else {
					command.IsAllDownFactor = true;
				}
			}
			return r;
		}

		public static bool AffectHunterGearUp(
			BattleMaster battleMaster,
			Battler affecter,
			Hunter target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// The target hunter is dropped here. Gear-up acts on the shared combo state in
			// battleMaster.Judgment, and affectValue is the number of gears to add.
			return AffectHunterGearUp(
				battleMaster,
				affecter,
				roulette,
				affect.affectRate,
				affect.affectValue,
				isForce);
		}

		/// <summary>
		/// Raises the chain combo gear by gearUpNum, capped at RpgComboTable.MaxGearCount, by
		/// adding to the combo count instead of setting the gear directly.
		/// </summary>
		public static bool AffectHunterGearUp(
			BattleMaster battleMaster,
			Battler affecter,
			int roulette,
			int affectRate,
			int gearUpNum,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			// Responsibility comes from battleMaster.MonsterCommon, because no target reaches this
			// method. The judgment changes only on the responsible side.
			if(battleMaster.MonsterCommon.IsResponsible && r) {
				// Example: with the current gear at 2, gearUpNum 3 and a cap of 4, next is min(5,
				// 4) = 4.
				int next = Mathf.Min(
					judgment.ChainComboGearCount + gearUpNum,
					RpgComboTable.MaxGearCount);

				// Nothing changes and no command is sent when next does not exceed the current
				// gear, as at the cap or with gearUpNum of 0 or less. The roll result is still
				// returned.
				if(next > judgment.ChainComboGearCount) {
					RpgComboTable prev = RpgComboTable.GetTable(judgment.ChainComboGearCount);
					RpgComboTable table = RpgComboTable.GetTable(next);

					// The gear rises indirectly: the combo count grows by the gap between the
					// comboMin values of the two tables. Example: a comboMin of 10 at gear 2 and
					// 25 at gear 4 adds 15 to ChainComboCount.
					judgment.ChainComboCount += table.comboMin - prev.comboMin;

					// The command carries the absolute combo count after the increase, not the
					// increment.
					var command = battleMaster.Enqueue<Command.GearUp>();
					command.ChainComboCount = judgment.ChainComboCount;
				}
			}
			return r;
		}

		//
		// モンスター対象の波及効果
		//
		// ダメージ
		public static bool AffectMonsterDamage(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {
			return AffectMonsterDamage(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		public static bool AffectMonsterDamage(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {
			return false;
		}

		// 回復
		public static bool AffectMonsterHeal(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Same unpacking as the hunter heal.
			return AffectMonsterHeal(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				affect.affectValue,
				isForce);
		}

		/// <summary>
		/// Heals by a percentage of the target monster's MaxLife. Only the affecter and the amount
		/// are passed on to battleMaster.
		/// </summary>
		public static bool AffectMonsterHeal(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			int affectRate,
			int affectValue,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(r) {
				// Uses the same truncating percentage as the hunter heal: MaxLife 5000 with
				// affectValue 7 gives 350.
				int healValue = target.Status.MaxLife * affectValue / 100;
				battleMaster.JudgeMonsterHeal(
					affecter,
					healValue);
			}
			return r;
		}

		// 状態異常
		public static bool AffectMonsterCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Entries without optionParam, such as ID 4, pass 0 as the condition factor.
			return AffectMonsterCondition(
				battleMaster,
				affecter,
				target,
				(Monster.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Applies a monster condition. Unlike the hunter path there are no shields, and the
		/// monster's tolerance both feeds the roll and shortens the duration.
		/// </summary>
		public static bool AffectMonsterCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			Monster.ConditionFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {

			// The tolerance is computed before the isForce test, so forced affects also get the
			// scaled duration.
			int reduce = GetMonsterConditionReduce(
				target,
				factor);

			var judgment = battleMaster.Judgment;
			// isForce short-circuits the roll, but reduce still applies below.
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate, reduce);
			// Only the responsible side queues the MonsterCondition command.
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterCondition>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				command.EffectValue = affectValue;
				command.OptionValue = affectOption;
				// The duration shrinks by reduce percent: affectTime 10 with reduce 30 gives 10 *
				// 70 * 0.01 = 7. A reduce of 100, which StruggleOut yields for a grounded monster,
				// gives 0, and a reduce above 100 would make the time negative.
				command.EffectTime = affectTime * (100 - reduce) * 0.01f;
			}

			return r;
		}

		// 状態異常付与系
		public static bool AffectMonsterExtendCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Reads only the rate and the time, as the hunter extend does.
			return AffectMonsterExtendCondition(
				battleMaster,
				affecter,
				target,
				(Monster.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Lengthens a condition the monster already has. No roll is made, and tolerance does not
		/// scale the added time.
		/// </summary>
		public static bool AffectMonsterExtendCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			Monster.ConditionFactor factor,
			int roulette,
			int affectRate,
			float affectTime,
			bool isForce) {

			// When the condition is not active, nothing happens and false is returned.
			bool r = target.Condition.Check(factor);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterCondition>();
				command.AffecterId =  -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				command.EffectValue = target.Condition.GetEffectValue(factor);
				command.OptionValue = target.Condition.GetOptionValue(factor);
				// The new duration is the remaining time plus affectTime, with the effect and
				// option values kept from the active condition.
				command.EffectTime = target.Condition.GetRemainTime(factor) + affectTime;
			}

			return r;
		}

		// 状態異常解除
		public static bool AffectMonsterClearCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// IDs 80 to 83 use this to clear the one condition named in optionParam.
			return AffectMonsterClearCondition(
				battleMaster,
				affecter,
				target,
				(Monster.ConditionFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectOption,
				affect.affectTime,
				isForce);
		}

		/// <summary>
		/// Rolls and, on the responsible side, queues a MonsterClearCondition for one factor;
		/// tolerance plays no part.
		/// </summary>
		public static bool AffectMonsterClearCondition(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			Monster.ConditionFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			int affectOption,
			float affectTime,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterClearCondition>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
			}
			return r;
		}

		public static bool AffectMonsterClearConditionAll(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clear-all reads only the rate.
			return AffectMonsterClearConditionAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				isForce);
		}

		/// <summary>
		/// Queues a MonsterClearCondition with IsAllFactor set after a successful roll.
		/// </summary>
		public static bool AffectMonsterClearConditionAll(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			int affectRate,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterClearCondition>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.IsAllFactor = true;
			}
			return r;
		}

		// モンスター能力上昇
		public static bool AffectMonsterBuffStatusUp(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// The up path passes the value unchanged, with isUp true.
			return AffectMonsterBuffStatus(
				battleMaster,
				affecter,
				target,
				(Monster.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				affect.affectValue,
				affect.affectTime,
				true,
				isForce);
		}

		// モンスター能力低下
		public static bool AffectMonsterBuffStatusDown(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// The down path negates the value and passes isUp false, as on the hunter side.
			return AffectMonsterBuffStatus(
				battleMaster,
				affecter,
				target,
				(Monster.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				-affect.affectValue,
				affect.affectTime,
				false,
				isForce);
		}

		/// <summary>
		/// Monster twin of AffectHunterBuffStatus; it queues a MonsterBuffStatus with the same
		/// fields.
		/// </summary>
		public static bool AffectMonsterBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			Monster.BuffStatusFactor factor,
			int roulette,
			int affectRate,
			int affectValue,
			float affectTime,
			bool isUp,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
				command.Status = isUp;
				command.EffectValue = affectValue;
				command.EffectTime = affectTime;
			}
			return r;
		}

		// モンスター能力解除
		public static bool AffectMonsterClearBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// Clears the one monster buff factor named by optionParam.
			return AffectMonsterClearBuffStatus(
				battleMaster,
				affecter,
				target,
				(Monster.BuffStatusFactor)optionParam,
				roulette,
				affect.affectRate,
				isForce);
		}

		/// <summary>
		/// Rolls and queues a MonsterClearBuffStatus for a single factor.
		/// </summary>
		public static bool AffectMonsterClearBuffStatus(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			Monster.BuffStatusFactor factor,
			int roulette,
			int affectRate,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterClearBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				command.Factor = factor;
			}
			return r;
		}

		public static bool AffectMonsterClearBuffStatusUpAll(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// isUp true clears every up buff.
			return AffectMonsterClearBuffStatusAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				true,
				isForce);
		}

		public static bool AffectMonsterClearBuffStatusDownAll(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			Simulation.SimJsonAffectParamData affect,
			int optionParam,
			bool isForce) {

			// isUp false clears every down buff.
			return AffectMonsterClearBuffStatusAll(
				battleMaster,
				affecter,
				target,
				roulette,
				affect.affectRate,
				false,
				isForce);
		}

		/// <summary>
		/// Shared clear-all worker for monsters, with the same roll and responsibility rule.
		/// </summary>
		public static bool AffectMonsterClearBuffStatusAll(
			BattleMaster battleMaster,
			Battler affecter,
			Monster target,
			int roulette,
			int affectRate,
			bool isUp,
			bool isForce) {

			var judgment = battleMaster.Judgment;
			bool r = isForce || judgment.DecideWithRoulette(roulette, affectRate);
			if(target.Status.IsResponsible && r) {
				var command = battleMaster.Enqueue<Command.MonsterClearBuffStatus>();
				command.AffecterId =  affecter != null ? affecter.Id : -1;
				command.TargetId = target.Id;
				// As on the hunter side, exactly one of the two all-flags is set.
				if(isUp) {
					command.IsAllUpFactor = true;
				}
				else {
					command.IsAllDownFactor = true;
				}
			}
			return r;
		}

		/// <summary>
		/// Gets the hunter's avoid-type ability value for a condition by passing the ability key
		/// for that condition. monster is the affecter cast to Monster and may be null.
		/// </summary>
		private static int GetHunterConditionReduce(
			BattleMaster battleMaster,
			Hunter hunter,
			Monster monster,
			Hunter.ConditionFactor factor) {

			switch(factor) {
				case Hunter.ConditionFactor.Poison:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_POISON);
				case Hunter.ConditionFactor.Blind:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_BLIND);
				case Hunter.ConditionFactor.Weak:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_WEAK);
				case Hunter.ConditionFactor.Seal:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_SEAL);
				case Hunter.ConditionFactor.Stun:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_STUN);
				case Hunter.ConditionFactor.Flames:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_FLAMES);
				case Hunter.ConditionFactor.Freeze:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_FREEZE);
				case Hunter.ConditionFactor.Bind:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_BIND);
				case Hunter.ConditionFactor.Petrify:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_PETRIFY);
				case Hunter.ConditionFactor.Heat:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_HEAT);
				case Hunter.ConditionFactor.Cold:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_COLD);
				case Hunter.ConditionFactor.Confusion:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_CONFUSION);
				case Hunter.ConditionFactor.Shock:
					return hunter.Ability.Affect(battleMaster, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_AVOID, AbilityConditionDef.ABILITY_COND_SPELL_SHOCK);
			}

			// Factors without a case get no reduction.
			return 0;
		}

		/// <summary>
		/// Returns the monster's tolerance for a condition. AffectMonsterCondition passes it to the
		/// roll and uses it as a percentage cut to the duration.
		/// </summary>
		private static int GetMonsterConditionReduce(
			Monster monster,
			Monster.ConditionFactor factor) {

			switch(factor) {
				case Monster.ConditionFactor.Poison:
					return monster.PoisonTolerance;
				case Monster.ConditionFactor.Blind:
					return monster.BlindTolerance;
				case Monster.ConditionFactor.Weak:
					return monster.WeakTolerance;
				case Monster.ConditionFactor.Angry:
					return monster.AngryTolerance;
				case Monster.ConditionFactor.Struggle:
					return monster.StruggleTolerance;
				case Monster.ConditionFactor.StruggleOut:
					// A grounded monster gets 100 against StruggleOut, which brings the duration
					// to zero through the scaling; otherwise the struggle tolerance is used.
					return monster.Status.IsGround ? 100 : monster.StruggleTolerance;
				case Monster.ConditionFactor.Stun:
					return monster.StunTolerance;
				case Monster.ConditionFactor.Sleep:
					return monster.SleepTolerance;
				case Monster.ConditionFactor.Flames:
					return monster.FlamesTolerance;
				case Monster.ConditionFactor.Freeze:
					return monster.FreezeTolerance;
				case Monster.ConditionFactor.Bind:
					return monster.BindTolerance;
				case Monster.ConditionFactor.Shock:
					return monster.ShockTolerance;
			}

			// Factors without a case have no tolerance.
			return 0;
		}

	}
}
