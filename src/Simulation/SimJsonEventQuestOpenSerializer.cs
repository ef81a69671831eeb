/*
 * Defines the EventQuestOpen result, which has three fields: res, stat and msg. It also converts
 * that result to and from JSON. Deserialize parses text and passes the tree to
 * DeserializeJsonData, which fills only the fields whose keys pass Verify. Serialize goes through
 * SerializeJsonData, which writes all three keys.
 */
namespace Simulation
{

/**
 * @brief EventQuestOpen
 */
public class SimJsonEventQuestOpen
{
	public int res;
	public int stat;
	/// <summary>
	/// Starts as an empty string, so a reply whose msg fails Verify still leaves a non-null
	/// message.
	/// </summary>
	public string msg = string.Empty;
}

/**
 * @brief EventQuestOpen
 */
public class SimJsonEventQuestOpenSerializer
{

	public SimJsonEventQuestOpenSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonEventQuestOpen Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonEventQuestOpen __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonEventQuestOpen DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		var data = new SimJsonEventQuestOpen();
		{
			var jData = __jsonData.Pickout( "res" );
			// Only res passes true as the fourth Verify argument; msg and stat pass false.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestOpen.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestOpen.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestOpen.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		// Called after res, msg and stat have all been picked out, under the label
		// SimJsonEventQuestOpen.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonEventQuestOpen", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonEventQuestOpen __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// res and stat are widened to long, matching the GetLong reads in DeserializeJsonData.
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		return jsonData;
	}

}

} // namespace Simulation
