/*
 * Defines the FbInvite result, holding invite counts and a list of invited ids, and converts it to
 * and from JSON. DeserializeJsonData reads res, msg, stat, inviteCount, beforeInviteCount and
 * invitedFbId, each through Pickout and Verify, and then calls VerifyEmptyObject.
 * SerializeJsonData writes the same keys. The text methods Deserialize and Serialize only wrap
 * these tree methods.
 */
namespace Simulation
{

/**
 * @brief FbInvite
 */
public class SimJsonFbInvite
{
	public int res;
	public int stat;
	public int inviteCount;
	public int beforeInviteCount;
	public string msg = string.Empty;
	/// <summary>
	/// Starts as a zero-length array so that SerializeJsonData can loop over it on a fresh object.
	/// </summary>
	public string[] invitedFbId = new string[0];
}

/**
 * @brief FbInvite
 */
public class SimJsonFbInviteSerializer
{

	public SimJsonFbInviteSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonFbInvite Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonFbInvite __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonFbInvite DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		var data = new SimJsonFbInvite();
		{
			var jData = __jsonData.Pickout( "res" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "inviteCount" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.inviteCount", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				// A count that fails Verify leaves the field at 0, which looks the same as a
				// reported zero.
				data.inviteCount = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "beforeInviteCount" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.beforeInviteCount", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.beforeInviteCount = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "invitedFbId" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFbInvite.invitedFbId", ref jData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) ) {
				// The array is sized from the list count, so an empty list gives zero ids.
				data.invitedFbId = new string[jData.Count];
				for ( int i = 0; i < jData.Count; i++ ) {
					// Elements are read with GetString directly; no per-element type check is made
					// here.
					data.invitedFbId[i] = jData[i].GetString();
				}
			}
		}
		// Runs after all six keys have been picked out, under the label SimJsonFbInvite.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonFbInvite", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonFbInvite __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		// Counts are widened to long, matching the GetLong reads on the way back.
		jsonData["inviteCount"] = (long)__data.inviteCount;
		jsonData["beforeInviteCount"] = (long)__data.beforeInviteCount;
		foreach ( var v in __data.invitedFbId ) {
			// Strings are added with no cast; an empty array makes no Add call for invitedFbId.
			jsonData["invitedFbId"].Add( v );
		}
		return jsonData;
	}

}

} // namespace Simulation
