/*
 * Converts SimJsonEventQuestList objects to and from JSON text through the DRAROTEC.SysJsonData
 * tree. The text methods only wrap the tree methods. Deserialize parses text and hands the tree to
 * DeserializeJsonData, and Serialize builds a tree with SerializeJsonData and turns it into text.
 * Each questData element is converted by SimJsonEventQuestDataSerializer, so nested quest entries
 * follow that class's rules in both directions.
 */
namespace Simulation
{

/**
 * @brief EventQuestList
 */
public class SimJsonEventQuestListSerializer
{

	public SimJsonEventQuestListSerializer()
	{
	}

	/**
	 * @brief JSONテキストから復元
	 */
	public static SimJsonEventQuestList Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}

	/**
	 * @brief JSONテキスト出力
	 */
	public static string Serialize( SimJsonEventQuestList __data )
	{
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/**
	 * @brief JSONから復元
	 */
	public static SimJsonEventQuestList DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		// Any field whose key fails Verify is never assigned, so it keeps the value the new object
		// starts with.
		var data = new SimJsonEventQuestList();
		{
			var jData = __jsonData.Pickout( "res" );
			// Every key is read the same way: Pickout takes the value, Verify checks its type
			// under the given label, and the field is assigned only when Verify returns true. The
			// range bounds are the full double range, so they limit nothing. The fourth argument
			// is false only for msg, stat and hash here.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.res", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				// The cast is unchecked by default, so a long outside int range wraps; for example
				// 4294967297 becomes 1.
				data.res = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.msg", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.msg = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.stat", ref jData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) ) {
				data.stat = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "hash" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.hash", ref jData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) ) {
				data.hash = jData.GetString();
			}
		}
		{
			var jData = __jsonData.Pickout( "questData" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.questData", ref jData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) ) {
				// The array is sized from the list count, so an empty JSON list gives a
				// zero-length array, and the element order of the JSON list is kept.
				data.questData = new SimJsonEventQuestData[jData.Count];
				for ( int i = 0; i < jData.Count; i++ ) {
					// Each element goes through the full quest data deserializer, with its own
					// Verify checks.
					data.questData[i] = SimJsonEventQuestDataSerializer.DeserializeJsonData( jData[i] );
				}
			}
		}
		{
			var jData = __jsonData.Pickout( "goldKey" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.goldKey", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.goldKey = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "platinaKey" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.platinaKey", ref jData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) ) {
				data.platinaKey = (int)jData.GetLong();
			}
		}
		{
			var jData = __jsonData.Pickout( "regionQuest" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.regionQuest", ref jData, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue ) ) {
				data.regionQuest = jData.GetBool();
			}
		}
		{
			var jData = __jsonData.Pickout( "rankingEvent" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonEventQuestList.rankingEvent", ref jData, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue ) ) {
				data.rankingEvent = jData.GetBool();
			}
		}
		// Runs after every known key has been picked out, under the type name that prefixes the
		// labels above.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonEventQuestList", __jsonData );
		return data;
	}

	/**
	 * @brief JSONに変換
	 */
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonEventQuestList __data )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// Keys are written in the order res, msg, stat, then the rest; ints are widened to long to
		// match the GetLong reads.
		jsonData["res"] = (long)__data.res;
		jsonData["msg"] = __data.msg;
		jsonData["stat"] = (long)__data.stat;
		jsonData["hash"] = __data.hash;
		// A null questData throws NullReferenceException here; an empty array makes no Add call
		// for questData.
		foreach ( var v in __data.questData ) {
			jsonData["questData"].Add( SimJsonEventQuestDataSerializer.SerializeJsonData( v ) );
		}
		jsonData["goldKey"] = (long)__data.goldKey;
		jsonData["platinaKey"] = (long)__data.platinaKey;
		jsonData["regionQuest"] = __data.regionQuest;
		jsonData["rankingEvent"] = __data.rankingEvent;
		return jsonData;
	}

}

} // namespace Simulation
