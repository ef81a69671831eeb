/*
 * Converts SimJsonBattleMonsterSet to and from JSON with DRAROTEC.SysJsonData, handing each
 * monster entry to SimJsonBattleMonsterDataSerializer. The text methods wrap the tree methods:
 * they either parse and then read, or build and then render. Reading takes the monster list first,
 * then isBoss, and finishes with VerifyEmptyObject. Writing emits the same two keys in the same
 * order.
 */
namespace Simulation
{
    public class SimJsonBattleMonsterSetSerializer
    {
        public static SimJsonBattleMonsterSet Deserialize( string __jsonText )
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
            return DeserializeJsonData( jsonData );
        }
        
        public static string Serialize( SimJsonBattleMonsterSet __data )
        {
            DRAROTEC.SysJsonData jsonData = SerializeJsonData( __data );
            return jsonData.ToString( true, true );
        }
        
        public static SimJsonBattleMonsterSet DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            SimJsonBattleMonsterSet data = new SimJsonBattleMonsterSet();
            
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "monster" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterSet.monster", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    // The array is sized to the list's Count, so a list of three entries yields
                    // three deserialized monsters at indices 0 to 2. If Verify fails, the empty
                    // default array stays.
                    data.monster = new SimJsonBattleMonsterData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.monster[i] = SimJsonBattleMonsterDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "isBoss" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterSet.isBoss", ref jsonData, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue ) )
                {
                    data.isBoss = jsonData.GetBool();
                }
            }
            DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonBattleMonsterSet", __jsonData );
            return data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonBattleMonsterSet __data )
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // monster must not be null, because foreach over null throws. An empty array never
            // touches the monster key, so no list is written for it.
            foreach ( SimJsonBattleMonsterData data in __data.monster )
            {
                jsonData["monster"].Add( SimJsonBattleMonsterDataSerializer.SerializeJsonData( data ) );
            }
            jsonData["isBoss"] = __data.isBoss;
            return jsonData;
        }
    }
}
