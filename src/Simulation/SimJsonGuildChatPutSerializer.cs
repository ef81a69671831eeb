/*
 * Converts guild chat post results between JSON text, the SysJsonData tree and
 * SimJsonGuildChatPut. Deserialize parses the text and hands the tree to DeserializeJsonData.
 * Serialize builds a dictionary with SerializeJsonData and renders it with ToString.
 */
using System;
using DRAROTEC;

namespace Simulation
{
public class SimJsonGuildChatPutSerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildChatPut Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildChatPut __data)
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildChatPut DeserializeJsonData( SysJsonData __jsonData )
	{
		SimJsonGuildChatPut __t = new SimJsonGuildChatPut();
		SysJsonData __res = __jsonData.Pickout( "res" );
		// res is the only field verified as required. If Verify returns false, res keeps its
		// default of 0. The long value is narrowed to int by an explicit cast.
		if( SysJsonUtil.Verify( "SimJsonGuildChatPut.res", ref __res, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.res = (int)__res.GetLong();
		}

		SysJsonData __msg = __jsonData.Pickout( "msg" );
		// msg and stat are optional, so a missing key leaves an empty string or 0.
		if( SysJsonUtil.Verify( "SimJsonGuildChatPut.msg", ref __msg, SysJsonType.String) )
		{
			__t.msg = __msg.GetString();
		}

		SysJsonData __stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify( "SimJsonGuildChatPut.stat", ref __stat, SysJsonType.Long) )
		{
			__t.stat = (int)__stat.GetLong();
		}

		// This runs last, after every key this type reads has been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildChatPut", __jsonData );
		return __t;
	}
	public static SysJsonData SerializeJsonData( SimJsonGuildChatPut __data )
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// All three keys are always written, including defaults, so Deserialize of this output
		// restores the same values.
		__jsonData[ "res" ] = (SysJsonData)__data.res;
		__jsonData[ "msg" ] = (SysJsonData)__data.msg;
		__jsonData[ "stat" ] = (SysJsonData)__data.stat;
		return __jsonData;
	}
}
}
