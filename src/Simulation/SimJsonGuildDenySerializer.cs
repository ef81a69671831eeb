/*
 * Maps guild deny results between JSON text, SysJsonData and SimJsonGuildDeny. Deserialize parses
 * the text first and then delegates to DeserializeJsonData. Serialize goes the other way, from
 * SerializeJsonData's dictionary to text.
 */
using System;
using DRAROTEC;

namespace Simulation
{
public class SimJsonGuildDenySerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildDeny Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildDeny __data)
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildDeny DeserializeJsonData( SysJsonData __jsonData )
	{
		SimJsonGuildDeny __t = new SimJsonGuildDeny();
		SysJsonData __res = __jsonData.Pickout( "res" );
		// res is verified as a required Long. A false result from Verify leaves it at 0, and the
		// value is cast from long to int.
		if( SysJsonUtil.Verify( "SimJsonGuildDeny.res", ref __res, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.res = (int)__res.GetLong();
		}

		SysJsonData __msg = __jsonData.Pickout( "msg" );
		// msg and stat are optional, so an absent key leaves an empty string and 0.
		if( SysJsonUtil.Verify( "SimJsonGuildDeny.msg", ref __msg, SysJsonType.String) )
		{
			__t.msg = __msg.GetString();
		}

		SysJsonData __stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify( "SimJsonGuildDeny.stat", ref __stat, SysJsonType.Long) )
		{
			__t.stat = (int)__stat.GetLong();
		}

		// The empty-object check comes after all three keys have been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildDeny", __jsonData );
		return __t;
	}
	public static SysJsonData SerializeJsonData( SimJsonGuildDeny __data )
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// All three keys are always emitted, so a round trip keeps every field.
		__jsonData[ "res" ] = (SysJsonData)__data.res;
		__jsonData[ "msg" ] = (SysJsonData)__data.msg;
		__jsonData[ "stat" ] = (SysJsonData)__data.stat;
		return __jsonData;
	}
}
}
