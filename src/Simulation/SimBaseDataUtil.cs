/*
 * Looks up static game base records by id, either from a SimJsonGameBaseData passed in or from the
 * shared SimParamManager.jsonGameBaseData and SimParamManager.jsonQuestBaseDatas. Most lookups are
 * a linear List.Find over one table and give null when no entry matches. Some chain several
 * tables, such as gear id to gear base to monster to gear-complete record. Overloads that take
 * gear, orb or quest instance data read the id off the instance and call the id-based lookups.
 * SimParamManager's tables must be loaded before these methods run, because only
 * GetMonsterAffectData checks jsonGameBaseData for null.
 */
using System.Linq;
using DRAROTEC;

namespace Simulation
{
	//========================================================================
	// void型の処理を拡張メソッド的に使う.
	//========================================================================
	public static class SimJsonGameBaseDataExtension
	{
		// モンスターBaseデータ取得.
		public static SimJsonMonsterBaseData GetMonsterBaseData( this SimJsonGameBaseData baseData, int monsterId )
		{
			// Find gives the first matching entry, so with duplicate ids the earliest one wins,
			// and it gives null when none matches.
			return baseData.monster.Find( p => p.monsterId == monsterId );
		}

		// 装備Baseデータ取得.
		public static SimJsonGearBaseData GetGearBaseData( this SimJsonGameBaseData baseData, int gearId )
		{
			return baseData.gearBase.Find( p => p.id == gearId );
		}

		// モンスターIDを元に、装備CompleteBaseデータ取得.
		public static SimJsonGearCompleteBaseData GetGearCompleteBaseData_MonsterID( this SimJsonGameBaseData baseData, int monsterID )
		{
			SimJsonGearCompleteBaseData data = null;

			// A missing monster leaves data null instead of searching with an unknown
			// gear-complete id.
			var monsterData = baseData.GetMonsterBaseData( monsterID );
			if( monsterData != null ){
				// The id is copied into a local so the Find predicate compares against a fixed
				// value.
				var gearCompleteID = monsterData.gearCompleteId;
				data = baseData.gearCompleteBase.Find( p => p.id == gearCompleteID );
			}

			return data;
		}

		// 装備IDを元に、装備CompleteBaseデータ取得.
		public static SimJsonGearCompleteBaseData GetGearCompleteBaseData_GearID( this SimJsonGameBaseData baseData, int gearId )
		{
			SimJsonGearCompleteBaseData data = null;

			var gearBaseData = baseData.GetGearBaseData( gearId );
			if( gearBaseData != null ){
				// Chain is gear id, then gear base, then its monsterId, then the monster's
				// gearCompleteId, then the complete record; a miss at any step gives null.
				data = baseData.GetGearCompleteBaseData_MonsterID( gearBaseData.monsterId );
			}

			return data;
		}
	}

	//========================================================================
	// Baseデータ取得ラッパー.
	//========================================================================
	public static class SimBaseDataUtil
	{
		// 装備Dataから、装備Baseデータ取得.
		public static SimJsonGearBaseData GetBaseData( this SimJsonGearData gearData )
		{
			return GetGearBaseData( gearData.id );
		}

		// 装備Dataから、武器の種類を取得.
		public static int GetWeponType( this SimJsonGearData gearData )
		{
			// Takes the type of the first gear base that shares this gear's monster and has a type
			// above GEAR_TYPE_W_ALL. First throws InvalidOperationException when no entry
			// qualifies, and GetBaseData is called again for each entry tested.
			var data =
				SimParamManager.jsonGameBaseData.gearBase
					.Where( n => n.monsterId == GetBaseData(gearData).monsterId )
					.Where( n => n.type > GameDef.GEAR_TYPE_W_ALL )
					.First();
			
			return data.type;
		}
		
		// 護石Dataから、護石Baseデータ取得.
		public static SimJsonOrbBaseData GetBaseData( this SimJsonOrbData orbData )
		{
			return GetOrbBaseData( orbData.id );
		}
		
		// 護石Dataから、護石レベルBaseデータ取得.
		public static SimJsonOrbLevelBaseData GetLevelBaseData( this SimJsonOrbData orbData )
		{
			// Resolves the orb id to its base record, then picks the entry whose level matches;
			// null if either step finds nothing.
			return GetOrbLevelBaseData( orbData.id, orbData.level );
		}
		
		// 護石BaseDataから、護石レベルBaseデータ取得.
		public static SimJsonOrbLevelBaseData GetLevelBaseData( this SimJsonOrbBaseData baseData, int level )
		{
			return GetOrbLevelBaseData( baseData, level );
		}

		// クエストDataから、クエストBaseデータ取得.
		public static SimJsonQuestBaseData GetBaseData( this SimJsonQuestData questData )
		{
			return GetQuestBaseData( questData.questId );
		}

		// 装備Dataから、武器解放情報Baseデータ取得.
		public static SimJsonGearBurstBaseData GetGearBurstBaseData( this SimJsonGearData gearData )
		{
			// Unlike the base-data overload, this one gives null when the gear's base record is
			// missing.
			var gearBaseData = GetBaseData( gearData );
			if( gearBaseData == null ){
				return null;
			}

			return gearBaseData.GetGearBurstBaseData();
		}

		// 武器解放情報Baseデータを、取得.
		public static SimJsonGearBurstBaseData GetGearBurstBaseData( this SimJsonGearBaseData gearBaseData )
		{
			// A burst id that matches nothing yields a new empty SimJsonGearBurstBaseData, so this
			// overload never returns null.
			var baseData = GetGearBurstBaseData( gearBaseData.gearBurstId );
			if( baseData == null ){
				baseData = new SimJsonGearBurstBaseData();
			}

			return baseData;
		}

		// 装備Dataから、加護Baseデータを取得.
		public static SimJsonAbilityBaseData GetAbilityBaseData( this SimJsonGearData gearData )
		{
			var gearBaseData = GetBaseData( gearData );
			if( gearBaseData == null ){
				return null;
			}

			return gearBaseData.GetAbilityBaseData( gearData.awakeCount );
		}

		// 装備Baseデータから、加護Baseデータを取得.
		public static SimJsonAbilityBaseData GetAbilityBaseData( this SimJsonGearBaseData gearBaseData, int awakeCount )
		{
			SimJsonAbilityBaseData data = null;

			// 加護無しは存在しない.
			if( awakeCount >= 0 &&
			    awakeCount < gearBaseData.awake.Length ){
				// awakeCount indexes the awake array directly; with three awake entries, counts 0
				// to 2 are looked up, while 3 or -1 skip the lookup and fall through to the
				// placeholder.
				data = GetAbilityBaseData( gearBaseData.awake[ awakeCount ].abilityId );
			}
			
			// データが無い場合は、生成する.
			if( data == null ){
				// The placeholder has empty name and detail strings, so callers can read them
				// without null checks.
				data = new SimJsonAbilityBaseData(){
					name = string.Empty,
					detail = string.Empty,
				};
			}
			
			return data;
		}
		
		// 装備Baseデータから、装備覚醒Baseデータを取得.
		public static SimJsonGearAwakeBaseData GetGearAwakeBaseData( this SimJsonGearBaseData gearBaseData, int awakeCount )
		{
			// Same bounds as GetAbilityBaseData, but an out-of-range count returns null rather
			// than a placeholder.
			if( awakeCount >= 0 &&
			    awakeCount < gearBaseData.awake.Length ){
				return gearBaseData.awake[ awakeCount ];
			}

			return null;
		}

		// モンスターBaseデータ取得.
		public static SimJsonMonsterBaseData GetMonsterBaseData( int monsterId )
		{
			// Same search as the extension method of the same name, but always against the shared
			// SimParamManager data.
			return SimParamManager.jsonGameBaseData.monster.Find( p => p.monsterId == monsterId );
		}
		
		// 装備Baseデータ取得.
		public static SimJsonGearBaseData GetGearBaseData( int gearId )
		{
			return SimParamManager.jsonGameBaseData.gearBase.Find( p => p.id == gearId );
		}
		
		// モンスターIDを元に、装備CompleteBaseデータ取得.
		public static SimJsonGearCompleteBaseData GetGearCompleteBaseData_MonsterID( int monsterId )
		{
			return SimParamManager.jsonGameBaseData.GetGearCompleteBaseData_MonsterID( monsterId );
		}
		
		// 装備IDを元に、装備CompleteBaseデータ取得.
		public static SimJsonGearCompleteBaseData GetGearCompleteBaseData_GearID( int gearId )
		{
			return SimParamManager.jsonGameBaseData.GetGearCompleteBaseData_GearID( gearId );
		}
		
		// 護石Baseデータ取得.
		public static SimJsonOrbBaseData GetOrbBaseData( int orbId )
		{
			return SimParamManager.jsonGameBaseData.orbBase.Find( p => p.id == orbId );
		}
		
		// 護石レベルBaseデータ取得.
		public static SimJsonOrbLevelBaseData GetOrbLevelBaseData( int orbId, int level )
		{
			// A missing orb id gives null from GetOrbBaseData, which the overload below turns into
			// a null result.
			return GetOrbLevelBaseData( GetOrbBaseData(orbId), level );
		}
		
		// 護石レベルBaseデータ取得.
		public static SimJsonOrbLevelBaseData GetOrbLevelBaseData( SimJsonOrbBaseData baseData, int level )
		{
			if( baseData == null ){
				return null;
			}
			
			return baseData.level.Find( p => p.level == level );
		}
		
		// 相棒欠片Baseデータ取得.
		public static SimJsonSoulBaseData GetSoulBaseData( int soulId )
		{
			return SimParamManager.jsonGameBaseData.soulBase.Find( p => p.id == soulId );
		}
		
		// クエストBaseデータ取得.
		public static SimJsonQuestBaseData GetQuestBaseData( int questId )
		{
			SimJsonQuestBaseData questBaseData;
			// Quests come from a dictionary keyed by quest id rather than from a list, so a lookup
			// does not scan; a miss returns null.
			if( SimParamManager.jsonQuestBaseDatas.TryGetValue( questId , out questBaseData ) ) {
				return questBaseData;
			}
			
			return null;
		}

		public static SimJsonGearBurstBaseData GetGearBurstBaseData( int gearBurstId )
		{
			return SimParamManager.jsonGameBaseData.gearBurstBase.Find( p => p.id == gearBurstId );
		}

		public static SimJsonAbilityBaseData GetAbilityBaseData( int awakeId )
		{
			return SimParamManager.jsonGameBaseData.abilityBase.Find( p => p.id == awakeId );
		}

		public static SimJsonMonsterAffectData GetMonsterAffectData( int affectRef )
		{
			// affectRef is an array position, not an id: valid values run from 0 to Length - 1,
			// and anything else, or unloaded data, returns null instead of throwing.
			if( SimParamManager.jsonGameBaseData != null &&
			    affectRef >= 0 &&
			    affectRef < SimParamManager.jsonGameBaseData.monsterAffectBase.Length ){
				return SimParamManager.jsonGameBaseData.monsterAffectBase[ affectRef ];
			}

			return null;
		}
		
		// クエストBaseデータ取得.
		public static SimJsonQuestBaseData GetCompeQuestBaseData( int questId )
		{
			// Scans the separate compeQuestData table, not the dictionary GetQuestBaseData uses,
			// returning the first entry with the quest id or null.
			foreach( var baseData in SimParamManager.jsonGameBaseData.compeQuestData ){
				if( baseData.questId == questId ){
					return baseData;
				}
			}
			
			return null;
		}

		// ハンターランクBaseデータ取得.
		public static SimJsonHunterRankBaseData GetHunterRankBaseData( int hunterRankId )
		{
			return SimParamManager.jsonGameBaseData.hunterRank.Find( p => p.hunterRankId == hunterRankId );
		}
		
		// ティッカーBaseデータ取得.
		public static SimJsonTickerBaseData GetTickerBaseData( int tickerId )
		{
			return SimParamManager.jsonGameBaseData.tickerData.Find( p => p.id == tickerId );
		}

		// 加護効果Baseデータを取得.
		public static SimJsonGearAffectBaseData GetGearAffectBaseData( int affectId )
		{
			return SimParamManager.jsonGameBaseData.gearAffectBaseData.Find( p => p.id == affectId );
		}

		// 注意事項Baseデータ取得.
		public static SimJsonWebBaseData GetWebBaseData( int id )
		{
			return SimParamManager.jsonGameBaseData.webBaseData.Find( p => p.id == id );
		}
		
		// ギルド建物Baseデータ取得.
		public static SimJsonGuildBuildingBaseData GetGuildBuildingBaseData( int id )
		{
			return SimParamManager.jsonGameBaseData.guildBuildingBase.Find( p => p.id == id );
		}

		// 覚醒前アイコンID (GameDef の EVOLUTION_ICON_TYPE)
		public enum preAwakeningIconId
		{
			/// <summary>
			/// Each member takes its value from a GameDef constant, so casting between this enum
			/// and those ints keeps the same numbers.
			/// </summary>
			GearBurst	= GameDef.EVOLUTION_ICON_TYPE_GEARBURST,
			Skill		= GameDef.EVOLUTION_ICON_TYPE_ABILITY,
			Fire		= GameDef.EVOLUTION_ICON_TYPE_FIRE,
			Water		= GameDef.EVOLUTION_ICON_TYPE_WATER,
			Wood		= GameDef.EVOLUTION_ICON_TYPE_WOOD,
			Light		= GameDef.EVOLUTION_ICON_TYPE_LIGHT,
			Dark		= GameDef.EVOLUTION_ICON_TYPE_DARK,
		}
	}
}
