/*
 * Holds the tallies of one battle in a single shared instance created by the static constructor:
 * score, drop counts and top rarities, guard and combo statistics, round results, and one combine
 * record per GearType. Reset clears the tallies between battles and sets the remaining continue
 * count from the simulation's battle parameter. Drops recorded by AcquireItem are stored with a 0
 * to 2 level derived from rarity. They are read back as ids by GetItems or enumerated as tuples.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rpg.Battle {

	public class BattleContext : IEnumerable {

		/// <summary>
		/// invokerId is -1 when unset, and joinerIdList starts with capacity 4; Clear restores
		/// both.
		/// </summary>
		public class CombineInfo {
			public int invokerId;
			public List<int> joinerIdList;

			public CombineInfo() {
				joinerIdList = new List<int>( 4 );
				Clear();
			}

			public void Clear() {
				invokerId = -1;
				joinerIdList.Clear();
			}
		}

		public int QuestId { get; set; }
		public int Property { get; set; }
		public int RecoverLifePerHeart { get; set; }
		public float RoundStartTime { get; set; }
		public float NowQuestTime { get; set; }

		public int Score { get; set; }
		public int ClearTime { get; set; }
		public int HasCoinSum { get; set; }

		public int HasGearNum { get; set; }
		public int MaxGearRarity { get; set; }
		public int DispGearLevel { get { return ConvertRarity2Level(MaxGearRarity); } }

		public int HasSoulNum { get; set; }
		public int MaxSoulRarity { get; set; }
		public int DispSoulLevel { get { return ConvertRarity2Level(MaxSoulRarity); } }

		public int HasOrbNum { get; set; }
		public int MaxOrbRarity { get; set; }
		public int DispOrbLevel { get { return ConvertRarity2Level(MaxOrbRarity); } }

		public int HasRecipeNum { get; set; }
		public int MaxRecipeRarity { get; set; }
		public int DispRecipeLevel { get { return ConvertRarity2Level(MaxRecipeRarity); } }

		public int HasMiscNum { get { return dropItemList.Count; } }
		/// <summary>
		/// Largest of the four category levels, so 0 to 2; for example, gear 2 and the rest 0 gives
		/// 2. It does not read dropItemList.
		/// </summary>
		public int DispMiscLevel { get { return Mathf.Max( new[] { DispGearLevel, DispSoulLevel, DispOrbLevel, DispRecipeLevel } ); } }

		public int RemainContinueNum { get; set; }
		public int GuardSuccessNum { get; set; }
		public int JustGuardSuccessNum { get; set; }
		public int GuardFailureNum { get; set; }
		public int CounterSuccessNum { get; set; }
		public int MonsterAttackedNum { get; set; }
		public int MonsterStunNum { get; set; }
		public int JoinedCombineGearBurstNum { get; set; }
		public int MaxApplyDamage { get; set; }
		public int MaxChainComboCount { get; set; }
		public int TotalGiveDamage { get; set; }
		public int TotalTakeDamage { get; set; }

		public int MyOwnRank { get; set; }

		public int DefaultFrameRate { get { return defaultFrameRate; } }

		/// <summary>
		/// Private, so Instance is the only object. It fills every combineInfos slot, so
		/// GetCombineInfo never returns null.
		/// </summary>
		private BattleContext() {
			for ( int i=0; i<combineInfos.Length; ++i )
				combineInfos[i] = new CombineInfo();
		}

		static BattleContext() {
			Instance = new BattleContext();
		}

		public static BattleContext Instance { get; private set; }

		/// <summary>
		/// QuestId, Property, ClearTime, TotalGiveDamage, TotalTakeDamage, weaponId and
		/// rarityEffect are left unchanged by Reset.
		/// </summary>
		public void Reset() {
			RecoverLifePerHeart = 0;
			RoundStartTime = 0;
			NowQuestTime = 0;

			Score = 0;
			HasCoinSum = 0;
			HasGearNum = 0;
			MaxGearRarity = 0;
			HasSoulNum = 0;
			MaxSoulRarity = 0;
			HasOrbNum = 0;
			MaxOrbRarity = 0;
			HasRecipeNum = 0;
			MaxRecipeRarity = 0;

			GuardSuccessNum = 0;
			JustGuardSuccessNum = 0;
			GuardFailureNum = 0;
			CounterSuccessNum = 0;

			MonsterAttackedNum = 0;
			MonsterStunNum = 0;
			JoinedCombineGearBurstNum = 0;
			MaxApplyDamage = 0;
			MaxChainComboCount = 0;
			MyOwnRank = 0;

			dropItemList.Clear();
			roundResultList.Clear();
			foreach ( var a in combineInfos )
				a.Clear();

			// 復帰回数をセット
			var bparam = Simulation.SimParamManager.battleParameter;
			// Integer division truncates, so a cp of 20 gives 2; with no battle parameter loaded
			// the count is 0.
			RemainContinueNum = bparam != null ? bparam.cp / 8 : 0;
		}

		public void AcquireItem( int itemId, int rarity ) {
			dropItemList.Add( new Tuple<int,int>( itemId, ConvertRarity2Level(rarity) ) );
		}

		public void SetRoundResult( int result ) {
			roundResultList.Add( result );
		}

		public CombineInfo GetCombineInfo( GearType gearType ) {
			// The enum value is used directly as the index, and the array has one slot per
			// GearType name, so this relies on the values running from 0 upward.
			int i = (int)gearType;
			return combineInfos[i];
		}

		public int[] GetResults() {
			return roundResultList.ToArray();
		}

		public int[] GetItems() {
			return dropItemList
				.Select( p => p.Value1 )
				.ToArray();
		}

		/// <summary>
		/// Yields each drop as a boxed Tuple of item id and converted level, in the order they were
		/// acquired.
		/// </summary>
		public IEnumerator GetEnumerator() {
			foreach ( var itemInfo in dropItemList )
				yield return itemInfo;
		}

		private int ConvertRarity2Level( int rarity ) {
			// Rarity below RARITY_R gives 0, RARITY_R up to below RARITY_SR gives 1, and RARITY_SR
			// or higher gives 2.
			return rarity < GameDef.RARITY_R ? 0 : rarity < GameDef.RARITY_SR ? 1 : 2;
		}

		public int weaponId;

		public int rarityEffect = 1;

		private List<Tuple<int,int>> dropItemList = new List<Tuple<int,int>>();
		private List<int> roundResultList = new List<int>();
		private CombineInfo[] combineInfos = new CombineInfo[ System.Enum.GetNames( typeof(GearType) ).Length ];
		private int defaultFrameRate = 30;
	}
}
