/*
 * Converts the full battle setup record between JSON and SimJsonBattleParameterData.
 * DeserializeJsonData reads questId, the player and monster-set lists, three strings and two
 * further lists, and checks each as required before copying it. List elements go to their own
 * serializers, and monster sets reach down through SimJsonBattleMonsterSetSerializer to the
 * monster-data and parts serializers. SerializeJsonData writes the same keys in the same order,
 * and Serialize renders the result. No state is kept between calls, and the leftover-key check
 * must stay last in DeserializeJsonData.
 */
namespace Simulation
{
    /// <summary>
    /// Has only static methods and no fields, so separate calls share no state.
    /// </summary>
    public class SimJsonBattleParameterDataSerializer
    {
        /// <summary>
        /// This is the text entry point for the whole record; nested records are parsed from the
        /// same tree and are not handed new text.
        /// </summary>
        public static SimJsonBattleParameterData Deserialize( string __jsonText )
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
            return DeserializeJsonData( jsonData );
        }
        
        public static string Serialize( SimJsonBattleParameterData __data )
        {
            DRAROTEC.SysJsonData jsonData = SerializeJsonData( __data );
            return jsonData.ToString( true, true );
        }
        
        /// <summary>
        /// Every field here is required. A value that fails verification leaves the constructor
        /// default in place: an empty array or string.Empty.
        /// </summary>
        public static SimJsonBattleParameterData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // Created first so every block below writes into the same instance, which is returned
            // even when some checks fail.
            SimJsonBattleParameterData data = new SimJsonBattleParameterData();
            
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "questId" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.questId", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    // The long is narrowed to int without a check, so out-of-range quest ids wrap
                    // around.
                    data.questId = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "battlePlayer" );
                // One SimJsonBattlePlayerDataSerializer call is made per list entry, in list
                // order, and an empty list gives a zero-length array.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.battlePlayer", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    data.battlePlayer = new SimJsonBattlePlayerData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.battlePlayer[i] = SimJsonBattlePlayerDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "battleMonsterSet" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.battleMonsterSet", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    data.battleMonsterSet = new SimJsonBattleMonsterSet [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        // Each set needs a monster list and an isBoss flag, and each monster
                        // inside it goes through the full monster-data reader, so a bad field in
                        // one monster is reported two levels below this loop.
                        data.battleMonsterSet[i] = SimJsonBattleMonsterSetSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "bgTexture" );
                // The background and the two music names are separate required strings. A missing
                // one stays string.Empty instead of null.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.bgTexture", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue ) )
                {
                    data.bgTexture = jsonData.GetString();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "bgmNormal" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.bgmNormal", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue ) )
                {
                    data.bgmNormal = jsonData.GetString();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "bgmBoss" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.bgmBoss", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue ) )
                {
                    data.bgmBoss = jsonData.GetString();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "continueAdjust" );
                // continueAdjust and timeBonus are required lists like the first two; their
                // element layout is defined by their own serializers.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.continueAdjust", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    data.continueAdjust = new SimJsonContinueAdjustData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.continueAdjust[i] = SimJsonContinueAdjustDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "timeBonus" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleParameterData.timeBonus", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    data.timeBonus = new SimJsonTimeBonusData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.timeBonus[i] = SimJsonTimeBonusDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            // This is the final check, and it depends on every key above having been picked out
            // first.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonBattleParameterData", __jsonData );
            return data;
        }
        
        /// <summary>
        /// Writes in the same key order as the reader. Every array must be non-null because each
        /// one is walked with foreach.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonBattleParameterData __data )
        {
            // A new dictionary is made on every call. questId is widened to long and the reader
            // narrows it back, so any int value survives a round trip.
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            jsonData["questId"] = (long) __data.questId;
            // jsonData["battlePlayer"] is touched only inside the loop, so an empty array sets
            // nothing under that key; the same holds for every list below.
            foreach ( SimJsonBattlePlayerData data in __data.battlePlayer )
            {
                jsonData["battlePlayer"].Add( SimJsonBattlePlayerDataSerializer.SerializeJsonData( data ) );
            }
            foreach ( SimJsonBattleMonsterSet data in __data.battleMonsterSet )
            {
                jsonData["battleMonsterSet"].Add( SimJsonBattleMonsterSetSerializer.SerializeJsonData( data ) );
            }
            // Strings are assigned as they are; how a null value is stored depends on
            // SysJsonData's assignment.
            jsonData["bgTexture"] = __data.bgTexture;
            jsonData["bgmNormal"] = __data.bgmNormal;
            jsonData["bgmBoss"] = __data.bgmBoss;
            foreach ( SimJsonContinueAdjustData data in __data.continueAdjust )
            {
                jsonData["continueAdjust"].Add( SimJsonContinueAdjustDataSerializer.SerializeJsonData( data ) );
            }
            foreach ( SimJsonTimeBonusData data in __data.timeBonus )
            {
                jsonData["timeBonus"].Add( SimJsonTimeBonusDataSerializer.SerializeJsonData( data ) );
            }
            return jsonData;
        }
    }
}
