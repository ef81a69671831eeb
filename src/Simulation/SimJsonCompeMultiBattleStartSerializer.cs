/*
 * Converts SimJsonCompeMultiBattleStart to and from JSON via SysJsonData. Deserialization reads
 * res, msg, stat, msHost and msPort in turn, copying each only when Verify accepts it, and then
 * runs the empty-object check on the input. Serialization writes the same five keys back.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeMultiBattleStartSerializer
	{
		public static SimJsonCompeMultiBattleStart Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData_ );
		}
		public static string Serialize( SimJsonCompeMultiBattleStart __data )
		{
			return	SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonCompeMultiBattleStart DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonCompeMultiBattleStart retVal_ = new SimJsonCompeMultiBattleStart( );

			// Json取り出し
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "res" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleStart.res", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.res = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "msg" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleStart.msg", ref jsonData_, SysJsonType.String, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.msg = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "stat" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleStart.stat", ref jsonData_, SysJsonType.Long, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.stat = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "msHost" );
			// msHost is read as a string and msPort below as a long; if either check fails, the
			// field stays an empty string or 0.
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleStart.msHost", ref jsonData_, SysJsonType.String, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.msHost = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "msPort" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleStart.msPort", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				// The Verify bounds are the full double range, so they impose no narrower limit: a
				// value such as 70000 passes and is cast to int unchanged.
				retVal_.msPort = ( int )jsonData_.GetLong( );
			}
		}

			SysJsonUtil.VerifyEmptyObject( "SimJsonCompeMultiBattleStart", __jsonData );

			return retVal_;
		}

		/// <summary>
		/// Builds a new dictionary on each call; msPort is widened back to long.
		/// </summary>
		public static SysJsonData SerializeJsonData( SimJsonCompeMultiBattleStart __data )
		{
			SysJsonData retVal_ = SysJsonData.CreateDictionary( );

			retVal_[ "res" ] = ( long )__data.res;
			retVal_[ "msg" ] = __data.msg;
			retVal_[ "stat" ] = ( long )__data.stat;
			retVal_[ "msHost" ] = __data.msHost;
			retVal_[ "msPort" ] = ( long )__data.msPort;

			return retVal_;
		}
	}
}
