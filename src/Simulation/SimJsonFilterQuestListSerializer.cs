/*
 * Defines FilterQuest entries, each a quest id paired with a genre. It also defines the
 * FilterQuestList result, which carries an array of these next to an array of
 * SimJsonQuestGenreList, with a serializer for each type. The list serializer hands each
 * filterQuest element to SimJsonFilterQuestDataSerializer and each questGenreList element to
 * SimJsonQuestGenreListSerializer, in both directions, so the nested rules live in those classes.
 * Each DeserializeJsonData fills the fields whose keys pass Verify and ends with
 * VerifyEmptyObject. Each SerializeJsonData writes every field.
 */
namespace Simulation
{

/**
 * @brief FilterQuestData
 */
public class SimJsonFilterQuestData
{
	public int questId;
	public int questGenre;
}

/**
 * @brief FilterQuestData
 */
public class SimJsonFilterQuestDataSerializer
{

	public SimJsonFilterQuestDataSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonFilterQuestData Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonFilterQuestData __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonFilterQuestData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		var data = new SimJsonFilterQuestData();
		{
			var jData = __jsonData.Pickout( "questId" );
			// Both entry fields pass true as the fourth Verify argument, as do res and the two
			// arrays of the list; in this file only msg and stat pass false.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestData.questId", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				// The cast from long is unchecked, so an id beyond int range wraps rather than
				// failing.
				data.questId = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "questGenre" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestData.questGenre", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.questGenre = (int)jData.GetLong();
			}
		}
		// Runs after questId and questGenre have been picked out, under the label
		// SimJsonFilterQuestData.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonFilterQuestData", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonFilterQuestData __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// Both ints are widened to long, matching the GetLong reads.
		jsonData["questId"] = (long)__data.questId;
		jsonData["questGenre"] = (long)__data.questGenre;
		return jsonData;
	}

}

/**
 * @brief FilterQuestList
 */
public class SimJsonFilterQuestList
{
	public int res;
	public int stat;
	public string msg = string.Empty;
	/// <summary>
	/// Both arrays start empty so that a fresh object serializes without null checks.
	/// </summary>
	public SimJsonFilterQuestData[] filterQuest = new SimJsonFilterQuestData[0];
	public SimJsonQuestGenreList[] questGenreList = new SimJsonQuestGenreList[0];
}

/**
 * @brief FilterQuestList
 */
public class SimJsonFilterQuestListSerializer
{

	public SimJsonFilterQuestListSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonFilterQuestList Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonFilterQuestList __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonFilterQuestList DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		var data = new SimJsonFilterQuestList();
		{
			var jData = __jsonData.Pickout( "res" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestList.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestList.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestList.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "filterQuest" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestList.filterQuest", ref jData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) ) {
				// The array is sized from the list count and each element is built from its own
				// subtree, so the JSON list order is kept and an empty list gives a zero-length
				// array.
				data.filterQuest = new SimJsonFilterQuestData[jData.Count];
				for ( int i = 0; i < jData.Count; i++ ) {
					// Each element goes through the full entry deserializer, including its own
					// VerifyEmptyObject call under the SimJsonFilterQuestData label.
					data.filterQuest[i] = SimJsonFilterQuestDataSerializer.DeserializeJsonData( jData[i] );
				}
			}
		}
		{
			var jData = __jsonData.Pickout( "questGenreList" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonFilterQuestList.questGenreList", ref jData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) ) {
				data.questGenreList = new SimJsonQuestGenreList[jData.Count];
				for ( int i = 0; i < jData.Count; i++ ) {
					// Genre list elements are converted by SimJsonQuestGenreListSerializer, whose
					// rules apply to each nested object.
					data.questGenreList[i] = SimJsonQuestGenreListSerializer.DeserializeJsonData( jData[i] );
				}
			}
		}
		// Runs after all five keys have been picked out, under the label SimJsonFilterQuestList.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonFilterQuestList", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonFilterQuestList __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		// Elements are serialized in array order; a null array throws here, and a null element
		// throws inside SerializeJsonData when its fields are read.
		foreach ( var v in __data.filterQuest ) {
			jsonData["filterQuest"].Add( SimJsonFilterQuestDataSerializer.SerializeJsonData( v ) );
		}
		// Same loop for genre lists, using the genre serializer; an empty array makes no Add call
		// for questGenreList.
		foreach ( var v in __data.questGenreList ) {
			jsonData["questGenreList"].Add( SimJsonQuestGenreListSerializer.SerializeJsonData( v ) );
		}
		return jsonData;
	}

}

} // namespace Simulation
