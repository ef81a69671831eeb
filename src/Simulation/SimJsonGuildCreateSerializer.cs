/*
 * Converts guild creation results between JSON text, the SysJsonData tree and SimJsonGuildCreate.
 * Text is parsed by SysJsonData.CreateFromJsonText and mapped by DeserializeJsonData. The reverse
 * path builds a dictionary in SerializeJsonData and renders it to text.
 */
using System;
using DRAROTEC;

namespace Simulation
{
public class SimJsonGuildCreateSerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildCreate Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildCreate __data)
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildCreate DeserializeJsonData( SysJsonData __jsonData )
	{
		SimJsonGuildCreate __t = new SimJsonGuildCreate();
		SysJsonData __res = __jsonData.Pickout( "res" );
		// Only res is marked required. When Verify returns false the field stays 0, and the long
		// read from JSON is cast down to int.
		if( SysJsonUtil.Verify( "SimJsonGuildCreate.res", ref __res, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.res = (int)__res.GetLong();
		}

		SysJsonData __msg = __jsonData.Pickout( "msg" );
		// If the msg or stat key is absent, these optional fields keep an empty string and 0.
		if( SysJsonUtil.Verify( "SimJsonGuildCreate.msg", ref __msg, SysJsonType.String) )
		{
			__t.msg = __msg.GetString();
		}

		SysJsonData __stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify( "SimJsonGuildCreate.stat", ref __stat, SysJsonType.Long) )
		{
			__t.stat = (int)__stat.GetLong();
		}

		// This is called after res, msg and stat have all been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildCreate", __jsonData );
		return __t;
	}
	public static SysJsonData SerializeJsonData( SimJsonGuildCreate __data )
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// Every field is written whether or not it was set, so the output always has exactly these
		// three keys.
		__jsonData[ "res" ] = (SysJsonData)__data.res;
		__jsonData[ "msg" ] = (SysJsonData)__data.msg;
		__jsonData[ "stat" ] = (SysJsonData)__data.stat;
		return __jsonData;
	}
}
}
