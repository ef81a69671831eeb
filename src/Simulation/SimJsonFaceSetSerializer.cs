/*
 * Converts a FaceSet result between JSON text and a SimJsonFaceSet holding res, stat, msg and
 * nextTutorialId. Deserialize parses the text and passes the tree to DeserializeJsonData. That
 * method picks out each known key, stores it only when Verify passes, and then checks for leftover
 * keys. Serialize builds a dictionary through SerializeJsonData and renders it as text.
 */
namespace Simulation
{

/**
 * @brief FaceSet
 */
public class SimJsonFaceSet
{
	public int res;
	public int stat;
	public int nextTutorialId;
	public string msg = string.Empty;
}

/**
 * @brief FaceSet
 */
public class SimJsonFaceSetSerializer
{

	public SimJsonFaceSetSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonFaceSet Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonFaceSet __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonFaceSet DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		// A field whose key fails Verify keeps its default here: 0 for the ints and an empty msg.
		var data = new SimJsonFaceSet();
		{
			var jData = __jsonData.Pickout( "res" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceSet.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				// The JSON long is narrowed to int, so a value outside the int range wraps instead
				// of failing.
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceSet.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceSet.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "nextTutorialId" );
			// nextTutorialId uses the false flag, like msg and stat.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceSet.nextTutorialId", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.nextTutorialId = (int)jData.GetLong();
			}
		}
		// Checks for keys other than res, msg, stat and nextTutorialId.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonFaceSet", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonFaceSet __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// Ints are widened to long to match the Long type that DeserializeJsonData checks for on
		// read.
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		// The value is written even when it is 0.
		jsonData["nextTutorialId"] = (long)__data.nextTutorialId;
		return jsonData;
	}

}

} // namespace Simulation
