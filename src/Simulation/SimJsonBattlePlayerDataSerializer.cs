/*
 * Turns one battle player's JSON object into a SimJsonBattlePlayerData and back. The text entry
 * points parse or print through DRAROTEC.SysJsonData and hand off to the tree-level pair, which
 * handle the eight fields in the same key order. In both directions the degreeData and hunter
 * objects are passed to their own serializers. DeserializeJsonData makes every Pickout call before
 * the final VerifyEmptyObject call, so the two must stay in that order.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// Converts battle player data between JSON text, the DRAROTEC.SysJsonData tree and
	/// SimJsonBattlePlayerData. Every method is static.
	/// </summary>
	public class SimJsonBattlePlayerDataSerializer
	{

		public SimJsonBattlePlayerDataSerializer()
		{
		}

		/// <summary>
		/// Parsing and field mapping are split so that callers already holding a parsed tree can
		/// call DeserializeJsonData directly.
		/// </summary>
		public static SimJsonBattlePlayerData Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData );
		}

		public static string Serialize( SimJsonBattlePlayerData __data )
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}

		public static SimJsonBattlePlayerData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
		{
			// A field whose Verify call returns false keeps the value SimJsonBattlePlayerData
			// gives it on construction.
			SimJsonBattlePlayerData data = new SimJsonBattlePlayerData (  );
			//int
			DRAROTEC.SysJsonData child_0 = __jsonData.Pickout( "userSpid" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.userSpid", ref child_0, DRAROTEC.SysJsonType.Long, false ) ){
				// The long is narrowed with a cast; in the default unchecked context only the low
				// 32 bits are kept, so 4294967297 becomes 1.
				data.userSpid = (int)child_0.GetLong();
			}
			//bool
			DRAROTEC.SysJsonData child_1 = __jsonData.Pickout( "isNpc" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.isNpc", ref child_1, DRAROTEC.SysJsonType.Bool, true ) ){
				data.isNpc = child_1.GetBool();
			}
			//int
			DRAROTEC.SysJsonData child_2 = __jsonData.Pickout( "userId" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.userId", ref child_2, DRAROTEC.SysJsonType.Long, true ) ){
				data.userId = (int)child_2.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_3 = __jsonData.Pickout( "name" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.name", ref child_3, DRAROTEC.SysJsonType.String, true ) ){
				data.name = child_3.GetString();
			}
			//object
			DRAROTEC.SysJsonData child_4 = __jsonData.Pickout( "degreeData" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.degreeData", ref child_4, DRAROTEC.SysJsonType.Dictionary, true )){
				// Only a value that passes the Dictionary check reaches the nested serializer;
				// otherwise degreeData keeps its default.
				data.degreeData = SimJsonDegreeDataSerializer.DeserializeJsonData( child_4 );
			}
			//string
			DRAROTEC.SysJsonData child_5 = __jsonData.Pickout( "degree" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.degree", ref child_5, DRAROTEC.SysJsonType.String, false ) ){
				data.degree = child_5.GetString();
			}
			//string
			DRAROTEC.SysJsonData child_6 = __jsonData.Pickout( "battleComment" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.battleComment", ref child_6, DRAROTEC.SysJsonType.String, false ) ){
				data.battleComment = child_6.GetString();
			}
			//object
			DRAROTEC.SysJsonData child_7 = __jsonData.Pickout( "hunter" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.hunter", ref child_7, DRAROTEC.SysJsonType.Dictionary, true )){
				data.hunter = SimJsonHunterDataSerializer.DeserializeJsonData( child_7 );
			}
			//bool
			DRAROTEC.SysJsonData child_8 = __jsonData.Pickout( "isNpcGearBurst" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattlePlayerData.isNpcGearBurst", ref child_8, DRAROTEC.SysJsonType.Bool, true ) ){
				data.isNpcGearBurst = child_8.GetBool();
			}
			// Called once all eight keys have been picked out, so it sees the object as those
			// calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonBattlePlayerData", __jsonData );
			return data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonBattlePlayerData __data )
		{
			DRAROTEC.SysJsonData jsonData =  DRAROTEC.SysJsonData.CreateDictionary(  );
			// Ints are widened to long to match the Long type the reader checks for; widening
			// never loses a value.
			jsonData["userSpid"] = (long)__data.userSpid;   
			jsonData["isNpc"] = __data.isNpc;   
			jsonData["userId"] = (long)__data.userId;   
			jsonData["name"] = __data.name;   
			// The nested records are stored as the objects their serializers build.
			jsonData["degreeData"] = SimJsonDegreeDataSerializer.SerializeJsonData( __data.degreeData );	
			jsonData["degree"] = __data.degree;   
			jsonData["battleComment"] = __data.battleComment;   
			jsonData["hunter"] = SimJsonHunterDataSerializer.SerializeJsonData( __data.hunter );	
			jsonData["isNpcGearBurst"] = __data.isNpcGearBurst;   
 
			return jsonData;
		}
	}
}
