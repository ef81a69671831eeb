/*
 * Maps the ChangeEquip response between JSON and SimJsonChangeEquip, with the text methods
 * wrapping the tree methods. Reading checks res, msg, stat, the deckData list and nextTutorialId
 * in turn and builds each deck through SimJsonDeckDataSerializer. Writing emits the same keys in
 * the same order.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonChangeEquipSerializer
	{

		public SimJsonChangeEquipSerializer()
		{
		}

		public static SimJsonChangeEquip Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData );
		}

		public static string Serialize( SimJsonChangeEquip __data )
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}

		public static SimJsonChangeEquip DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
		{
			SimJsonChangeEquip data = new SimJsonChangeEquip (  );
			//int
			DRAROTEC.SysJsonData child_0 = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonChangeEquip.res", ref child_0, DRAROTEC.SysJsonType.Long, true ) ){
				// Narrowed with an unchecked long-to-int cast, as are the other integer fields.
				data.res = (int)child_0.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_1 = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonChangeEquip.msg", ref child_1, DRAROTEC.SysJsonType.String, false ) ){
				data.msg = child_1.GetString();
			}
			//int
			DRAROTEC.SysJsonData child_2 = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonChangeEquip.stat", ref child_2, DRAROTEC.SysJsonType.Long, false ) ){
				data.stat = (int)child_2.GetLong();
			}
			//object[]
			DRAROTEC.SysJsonData child_3 = __jsonData.Pickout( "deckData" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonChangeEquip.deckData", ref child_3, DRAROTEC.SysJsonType.List, true ) ){
				// The array is sized from the list count. An empty list gives a zero-length array,
				// and a missing or rejected list keeps the empty default.
				data.deckData = new SimJsonDeckData[child_3.Count];
				for (int i = 0; i < child_3.Count; i++){
					data.deckData[i] = SimJsonDeckDataSerializer.DeserializeJsonData( child_3[i] );
				}
			}
			//int
			DRAROTEC.SysJsonData child_4 = __jsonData.Pickout( "nextTutorialId" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonChangeEquip.nextTutorialId", ref child_4, DRAROTEC.SysJsonType.Long, false ) ){
				data.nextTutorialId = (int)child_4.GetLong();
			}
			// Runs after every key has been picked out, so it must stay last.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonChangeEquip", __jsonData );
			return data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonChangeEquip __data )
		{
			DRAROTEC.SysJsonData jsonData =  DRAROTEC.SysJsonData.CreateDictionary(  );
			jsonData["res"] = (long)__data.res;   
			jsonData["msg"] = __data.msg;   
			jsonData["stat"] = (long)__data.stat;   
			// Each deck is appended to the deckData entry. With no decks the loop body never runs,
			// and a null array makes foreach throw NullReferenceException.
			foreach(SimJsonDeckData __child in __data.deckData){
				jsonData["deckData"].Add( SimJsonDeckDataSerializer.SerializeJsonData( __child ) );	
			}
			jsonData["nextTutorialId"] = (long)__data.nextTutorialId;   
 
			return jsonData;
		}
	}
}
