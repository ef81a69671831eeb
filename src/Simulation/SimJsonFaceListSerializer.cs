/*
 * Defines the FaceList result, a status block plus an int array of faces, and converts it to and
 * from JSON through DRAROTEC.SysJsonData. Deserialize and Serialize wrap DeserializeJsonData and
 * SerializeJsonData, which read or write the keys res, msg, stat and faces.
 */
namespace Simulation
{

/**
 * @brief FaceList
 */
public class SimJsonFaceList
{
	public int res;
	public int stat;
	public string msg = string.Empty;
	/// <summary>
	/// Starts as a zero-length array, so a fresh object serializes with no Add calls for faces
	/// instead of throwing on null.
	/// </summary>
	public int[] faces = new int[0];
}

/**
 * @brief FaceList
 */
public class SimJsonFaceListSerializer
{

	public SimJsonFaceListSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonFaceList Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonFaceList __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonFaceList DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		var data = new SimJsonFaceList();
		{
			var jData = __jsonData.Pickout( "res" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceList.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceList.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceList.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "faces" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFaceList.faces", ref jData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) ) {
				// The array length equals the list count, so an empty list gives zero elements.
				data.faces = new int[jData.Count];
				for ( int i = 0; i < jData.Count; i++ ) {
					// Each element is read with GetLong and cast to int without a per-element
					// Verify, unlike the top-level keys; values beyond int range wrap.
					data.faces[i] = (int)jData[i].GetLong();
				}
			}
		}
		// Called once all four keys have been picked out, under the label SimJsonFaceList.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonFaceList", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonFaceList __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		foreach ( var v in __data.faces ) {
			// Each int is widened to long before it is added, matching the GetLong read on the way
			// back.
			jsonData["faces"].Add( (long)v );
		}
		return jsonData;
	}

}

} // namespace Simulation
