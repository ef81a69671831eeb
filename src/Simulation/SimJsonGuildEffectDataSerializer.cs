/*
 * Converts guild level buff data (guildId, atk, exp, hp, crt) between JSON text, SysJsonData and
 * SimJsonGuildEffectData. Deserialize parses the text and hands the tree to DeserializeJsonData.
 * Serialize renders the dictionary from SerializeJsonData.
 */
using DRAROTEC;

namespace Simulation
{
public class SimJsonGuildEffectDataSerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildEffectData Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildEffectData __data)
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildEffectData DeserializeJsonData( SysJsonData __jsonData )
	{
		SimJsonGuildEffectData __t = new SimJsonGuildEffectData();
		SysJsonData guildId = __jsonData.Pickout( "guildId" );
		// Unlike the result types, all five keys here are verified as required Longs. Each is
		// narrowed from long to int, and any key that fails Verify keeps 0. For example,
		// {"guildId":7,"atk":5,"exp":0,"hp":12,"crt":3} fills guildId 7, atk 5, exp 0, hp 12 and
		// crt 3.
		if( SysJsonUtil.Verify( "SimJsonGuildEffectData.guildId", ref guildId, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.guildId = (int)guildId.GetLong();
		}

		SysJsonData atk = __jsonData.Pickout( "atk" );
		if( SysJsonUtil.Verify( "SimJsonGuildEffectData.atk", ref atk, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.atk = (int)atk.GetLong();
		}

		SysJsonData exp = __jsonData.Pickout( "exp" );
		if( SysJsonUtil.Verify( "SimJsonGuildEffectData.exp", ref exp, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.exp = (int)exp.GetLong();
		}

		SysJsonData hp = __jsonData.Pickout( "hp" );
		if( SysJsonUtil.Verify( "SimJsonGuildEffectData.hp", ref hp, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.hp = (int)hp.GetLong();
		}

		SysJsonData crt = __jsonData.Pickout( "crt" );
		if( SysJsonUtil.Verify( "SimJsonGuildEffectData.crt", ref crt, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.crt = (int)crt.GetLong();
		}

		// This runs after all five keys have been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildEffectData", __jsonData );
		return __t;
	}
	public static SysJsonData SerializeJsonData( SimJsonGuildEffectData __data )
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// All five fields are written on every call, so a serialized object passes the required
		// checks when it is read back.
		__jsonData[ "guildId" ] = (SysJsonData)__data.guildId;
		__jsonData[ "atk" ] = (SysJsonData)__data.atk;
		__jsonData[ "exp" ] = (SysJsonData)__data.exp;
		__jsonData[ "hp" ] = (SysJsonData)__data.hp;
		__jsonData[ "crt" ] = (SysJsonData)__data.crt;
		return __jsonData;
	}
}
}
