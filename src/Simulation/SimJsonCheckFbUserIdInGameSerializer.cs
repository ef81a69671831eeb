/*
 * Reads and writes the in-game Facebook user check response: three status fields, then account,
 * uuid, name, level and lastLoginTime. The string entry points parse or print and hand the tree to
 * DeserializeJsonData or SerializeJsonData. Those two visit the keys in one shared order,
 * narrowing or widening the integers on the way.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonCheckFbUserIdInGameSerializer
	{

		public SimJsonCheckFbUserIdInGameSerializer()
		{
		}

		public static SimJsonCheckFbUserIdInGame Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData );
		}

		public static string Serialize( SimJsonCheckFbUserIdInGame __data )
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}

		public static SimJsonCheckFbUserIdInGame DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
		{
			// A field whose check fails keeps its initial value, an empty string for text fields
			// and zero for numbers.
			SimJsonCheckFbUserIdInGame data = new SimJsonCheckFbUserIdInGame (  );
			//int
			DRAROTEC.SysJsonData child_0 = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.res", ref child_0, DRAROTEC.SysJsonType.Long, true ) ){
				// res, stat and level arrive as JSON longs and are cut to int with an unchecked
				// cast, so 2147483648 reads back as -2147483648.
				data.res = (int)child_0.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_1 = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.msg", ref child_1, DRAROTEC.SysJsonType.String, false ) ){
				data.msg = child_1.GetString();
			}
			//int
			DRAROTEC.SysJsonData child_2 = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.stat", ref child_2, DRAROTEC.SysJsonType.Long, false ) ){
				data.stat = (int)child_2.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_3 = __jsonData.Pickout( "account" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.account", ref child_3, DRAROTEC.SysJsonType.String, true ) ){
				data.account = child_3.GetString();
			}
			//string
			DRAROTEC.SysJsonData child_4 = __jsonData.Pickout( "uuid" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.uuid", ref child_4, DRAROTEC.SysJsonType.String, true ) ){
				data.uuid = child_4.GetString();
			}
			//string
			DRAROTEC.SysJsonData child_5 = __jsonData.Pickout( "name" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.name", ref child_5, DRAROTEC.SysJsonType.String, true ) ){
				data.name = child_5.GetString();
			}
			//int
			DRAROTEC.SysJsonData child_6 = __jsonData.Pickout( "level" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.level", ref child_6, DRAROTEC.SysJsonType.Long, true ) ){
				data.level = (int)child_6.GetLong();
			}
			//long
			DRAROTEC.SysJsonData child_7 = __jsonData.Pickout( "lastLoginTime" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserIdInGame.lastLoginTime", ref child_7, DRAROTEC.SysJsonType.Long, true ) ){
				// lastLoginTime is a long on both sides, so unlike level it needs no cast and
				// keeps its full range.
				data.lastLoginTime = child_7.GetLong();
			}
			// Follows every Pickout, so it judges the object after all eight keys have been taken.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonCheckFbUserIdInGame", __jsonData );
			return data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonCheckFbUserIdInGame __data )
		{
			DRAROTEC.SysJsonData jsonData =  DRAROTEC.SysJsonData.CreateDictionary(  );
			// Integer fields are written as long so the reader's Long check accepts them;
			// lastLoginTime is already a long.
			jsonData["res"] = (long)__data.res;   
			jsonData["msg"] = __data.msg;   
			jsonData["stat"] = (long)__data.stat;   
			jsonData["account"] = __data.account;   
			jsonData["uuid"] = __data.uuid;   
			jsonData["name"] = __data.name;   
			jsonData["level"] = (long)__data.level;   
			jsonData["lastLoginTime"] = __data.lastLoginTime;   
 
			return jsonData;
		}
	}
}
