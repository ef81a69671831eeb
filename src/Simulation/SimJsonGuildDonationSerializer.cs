/*
 * Maps guild donation results between JSON text, SysJsonData and SimJsonGuildDonation. Deserialize
 * turns the text into a tree and passes it to DeserializeJsonData. Serialize renders the
 * dictionary that SerializeJsonData builds.
 */
using System;
using DRAROTEC;

namespace Simulation
{
public class SimJsonGuildDonationSerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildDonation Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildDonation __data)
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildDonation DeserializeJsonData( SysJsonData __jsonData )
	{
		SimJsonGuildDonation __t = new SimJsonGuildDonation();
		SysJsonData __res = __jsonData.Pickout( "res" );
		// res must be present as a Long, since it alone is marked required. When Verify fails, res
		// remains 0; otherwise the long is cast to int.
		if( SysJsonUtil.Verify( "SimJsonGuildDonation.res", ref __res, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.res = (int)__res.GetLong();
		}

		SysJsonData __msg = __jsonData.Pickout( "msg" );
		// msg and stat are optional, so a response without them yields an empty string and 0.
		if( SysJsonUtil.Verify( "SimJsonGuildDonation.msg", ref __msg, SysJsonType.String) )
		{
			__t.msg = __msg.GetString();
		}

		SysJsonData __stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify( "SimJsonGuildDonation.stat", ref __stat, SysJsonType.Long) )
		{
			__t.stat = (int)__stat.GetLong();
		}

		// This is checked only after every key this type reads has been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildDonation", __jsonData );
		return __t;
	}
	public static SysJsonData SerializeJsonData( SimJsonGuildDonation __data )
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// Default values are written too, so the three keys are always present.
		__jsonData[ "res" ] = (SysJsonData)__data.res;
		__jsonData[ "msg" ] = (SysJsonData)__data.msg;
		__jsonData[ "stat" ] = (SysJsonData)__data.stat;
		return __jsonData;
	}
}
}
