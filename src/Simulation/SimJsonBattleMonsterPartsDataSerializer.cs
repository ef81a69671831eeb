/*
 * Converts SimJsonBattleMonsterPartsData to and from JSON through DRAROTEC.SysJsonData. The string
 * methods only wrap the tree methods: Deserialize parses the text and then calls
 * DeserializeJsonData, and Serialize builds the tree with SerializeJsonData and then renders it.
 * Reading handles the five integer keys one at a time, each in its own block, and ends with
 * VerifyEmptyObject on the same tree. Writing emits the same five keys as longs, so serialized
 * output carries exactly the keys the reader asks for.
 */
namespace Simulation
{
    public class SimJsonBattleMonsterPartsDataSerializer
    {
        public static SimJsonBattleMonsterPartsData Deserialize( string __jsonText )
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
            return DeserializeJsonData( jsonData );
        }
        
        public static string Serialize( SimJsonBattleMonsterPartsData __data )
        {
            DRAROTEC.SysJsonData jsonData = SerializeJsonData( __data );
            return jsonData.ToString( true, true );
        }
        
        public static SimJsonBattleMonsterPartsData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            SimJsonBattleMonsterPartsData data = new SimJsonBattleMonsterPartsData();
            
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "partsType" );
                // A field is set only when Verify returns true for a Long value, and otherwise it
                // keeps its default of 0. The same pattern repeats for the four defence keys
                // below.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterPartsData.partsType", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.partsType = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceTrust" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterPartsData.defenceTrust", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceTrust = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceCut" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterPartsData.defenceCut", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceCut = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceBlow" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterPartsData.defenceBlow", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceBlow = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceArrow" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterPartsData.defenceArrow", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceArrow = (int) jsonData.GetLong();
                }
            }
            // This runs only after all five keys have been requested with Pickout, so it checks
            // the tree in whatever state those calls leave it.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonBattleMonsterPartsData", __jsonData );
            return data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonBattleMonsterPartsData __data )
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // Each int is widened to long to match the Long type the reader verifies, so any int
            // value round-trips unchanged.
            jsonData["partsType"] = (long) __data.partsType;
            jsonData["defenceTrust"] = (long) __data.defenceTrust;
            jsonData["defenceCut"] = (long) __data.defenceCut;
            jsonData["defenceBlow"] = (long) __data.defenceBlow;
            jsonData["defenceArrow"] = (long) __data.defenceArrow;
            return jsonData;
        }
    }
}
