/*
 * Converts SimJsonCompeMultiBattleResult to and from JSON through SysJsonData. For each key it
 * picks out the value, checks it with Verify and copies it only on success, then runs
 * VerifyEmptyObject on the input. The quest result and the competition result are passed to their
 * own serializers in both directions.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeMultiBattleResultSerializer
	{
		public static SimJsonCompeMultiBattleResult Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData_ );
		}
		public static string Serialize( SimJsonCompeMultiBattleResult __data )
		{
			return	SerializeJsonData( __data ).ToString( true, true );
		}
		/// <summary>
		/// Fields whose check fails keep the constructor defaults. For questResult and compeResult
		/// that default is a newly built object, so callers still get an object when Verify returns
		/// false.
		/// </summary>
		public static SimJsonCompeMultiBattleResult DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonCompeMultiBattleResult retVal_ = new SimJsonCompeMultiBattleResult( );

			// Json取り出し
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "res" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleResult.res", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				// Narrowing cast from long; in an unchecked context an out-of-range value wraps,
				// e.g. 4294967297 becomes 1.
				retVal_.res = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "msg" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleResult.msg", ref jsonData_, SysJsonType.String, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.msg = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "stat" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleResult.stat", ref jsonData_, SysJsonType.Long, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.stat = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "questResult" );
			// Both nested results pass false as the fourth Verify argument, as msg and stat do,
			// while res passes true.
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleResult.questResult", ref jsonData_, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.questResult = SimJsonQuestResultDataSerializer.DeserializeJsonData( jsonData_ );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "compeResult" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleResult.compeResult", ref jsonData_, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.compeResult = SimJsonCompeResultDataSerializer.DeserializeJsonData( jsonData_ );
			}
		}

			SysJsonUtil.VerifyEmptyObject( "SimJsonCompeMultiBattleResult", __jsonData );

			return retVal_;
		}

		/// <summary>
		/// Writes all five keys every time, widening ints to long and building the nested objects
		/// with their own serializers.
		/// </summary>
		public static SysJsonData SerializeJsonData( SimJsonCompeMultiBattleResult __data )
		{
			SysJsonData retVal_ = SysJsonData.CreateDictionary( );

			retVal_[ "res" ] = ( long )__data.res;
			retVal_[ "msg" ] = __data.msg;
			retVal_[ "stat" ] = ( long )__data.stat;
			retVal_[ "questResult" ] = SimJsonQuestResultDataSerializer.SerializeJsonData( __data.questResult );
			retVal_[ "compeResult" ] = SimJsonCompeResultDataSerializer.SerializeJsonData( __data.compeResult );

			return retVal_;
		}
	}
}
