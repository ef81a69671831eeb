/*
 * Converts achievement records, each holding an id, a name and two platform ids, between JSON text
 * and plain objects. Deserialize parses the text into a SysJsonData tree and passes it to
 * DeserializeJsonData. That method picks out each known key, checks its type with
 * SysJsonUtil.Verify and copies the value only when the check passes. Serialize builds a
 * dictionary from the four fields and renders it with ToString(true).
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 実績の基本データ.
	/// </summary>
	public class SimJsonSocialAchievementBaseData
	{
		public int uniq_id;
		/// <summary>
		/// The string fields start out empty, so a record without these keys serializes them as
		/// empty strings rather than null.
		/// </summary>
		public string name = string.Empty;
		public string game_center_id = string.Empty;
		public string googleplay_games_id = string.Empty;
	}

	/// <summary>
	/// SimJsonSocialAchievementBaseDataのSerializer.
	/// </summary>
	public class SimJsonSocialAchievementBaseDataSerializer
	{
		/// <summary>
		/// SimJsonSocialAchievementBaseData のインスタンスを生成.
		/// </summary>
		public static SimJsonSocialAchievementBaseData Deserialize( string __jsonText )
		{
			SysJsonData objJson = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( objJson );
		}
		
		/// <summary>
		/// シリアライズ データの取得.
		/// </summary>
		public static string Serialize( SimJsonSocialAchievementBaseData __data )
		{
			return SerializeJsonData( __data ).ToString( true );
		}
		
		/// <summary>
		/// CvsStruct からのシリアライズ.
		/// </summary>
		public static SimJsonSocialAchievementBaseData DeserializeJsonData( SysJsonData __jsonData )
		{
			// The local named serializer is really the result record, and any field whose check
			// fails keeps its default value.
			SimJsonSocialAchievementBaseData serializer = new SimJsonSocialAchievementBaseData();
			SysJsonData objInfo;
			
			objInfo = __jsonData.Pickout( "uniq_id" );
			// Every field here except name is passed true in the check; how Verify treats that
			// flag is not shown here.
			if ( SysJsonUtil.Verify( "SimJsonSocialAchievementBaseData.uniq_id", ref objInfo, SysJsonType.Long, true ) )
				serializer.uniq_id = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "name" );
			if ( SysJsonUtil.Verify( "SimJsonSocialAchievementBaseData.name", ref objInfo, SysJsonType.String, false ) )
				serializer.name = objInfo.GetString();
			
			objInfo = __jsonData.Pickout( "game_center_id" );
			if ( SysJsonUtil.Verify( "SimJsonSocialAchievementBaseData.game_center_id", ref objInfo, SysJsonType.String, true ) )
				serializer.game_center_id = objInfo.GetString();
			
			objInfo = __jsonData.Pickout( "googleplay_games_id" );
			if ( SysJsonUtil.Verify( "SimJsonSocialAchievementBaseData.googleplay_games_id", ref objInfo, SysJsonType.String, true ) )
				serializer.googleplay_games_id = objInfo.GetString();

			// Reports keys not read above.
			SysJsonUtil.VerifyEmptyObject( "SimJsonSocialAchievementBaseData", __jsonData );
			return serializer;
		}
		
		/// <summary>
		/// Writes all four fields with no checks, so default values such as 0 or empty strings are
		/// output as well.
		/// </summary>
		public static SysJsonData SerializeJsonData( SimJsonSocialAchievementBaseData __data )
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			jsonData[ "uniq_id" ] = __data.uniq_id;
			jsonData[ "name" ] = __data.name;
			jsonData[ "game_center_id" ] = __data.game_center_id;
			jsonData[ "googleplay_games_id" ] = __data.googleplay_games_id;
			return jsonData;
		}
	}
}
