/*
 * Defines the response shape of the tutorial-skip call, its JSON converter, and a dummy server
 * that answers without network access. The converter follows the same pattern as the other SimJson
 * serializers: each key is picked out, verified and assigned, and then the object is checked with
 * VerifyEmptyObject. The dummy server runs as a sequence and completes at once with a default
 * response.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// チュートリアル終了API.
	/// Drarotec Serializer.
	/// </summary>
	public class SimJsonSkipTutorial
	{
		/// <summary>
		/// 結果コード.
		/// </summary>
		public int res;
		
		/// <summary>
		/// ステータスコード.
		/// </summary>
		public int stat;
		
		/// <summary>
		/// 次に受けるべきチュートリアルのID.
		/// </summary>
		public int nextTutorialId;
		
		/// <summary>
		/// エラーメッセージ.
		/// </summary>
		public string msg = string.Empty;
	}
	
	/// <summary>
	/// SimJsonSkipTutorialのSerializer.
	/// </summary>
	public class SimJsonSkipTutorialSerializer
	{
		/// <summary>
		/// SimJsonSkipTutorial のインスタンスを生成.
		/// </summary>
		public static SimJsonSkipTutorial Deserialize( string __jsonText )
		{
			SysJsonData objJson = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( objJson );
		}
		
		/// <summary>
		/// シリアライズ データの取得.
		/// </summary>
		public static string Serialize( SimJsonSkipTutorial __data )
		{
			return SerializeJsonData( __data ).ToString( true );
		}
		
		/// <summary>
		/// CvsStruct からのシリアライズ.
		/// </summary>
		public static SimJsonSkipTutorial DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonSkipTutorial serializer = new SimJsonSkipTutorial();
			SysJsonData objInfo;
			
			objInfo = __jsonData.Pickout( "res" );
			// Only res is verified with the extra true argument; msg, stat and nextTutorialId omit
			// it. Any rejected key leaves its field at 0 or empty.
			if ( SysJsonUtil.Verify( "SimJsonSkipTutorial.res", ref objInfo, SysJsonType.Long, true ) )
				serializer.res = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "msg" );
			if ( SysJsonUtil.Verify( "SimJsonSkipTutorial.msg", ref objInfo, SysJsonType.String ) )
				serializer.msg = objInfo.GetString();
			
			objInfo = __jsonData.Pickout( "stat" );
			if ( SysJsonUtil.Verify( "SimJsonSkipTutorial.stat", ref objInfo, SysJsonType.Long ) )
				serializer.stat = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "nextTutorialId" );
			if ( SysJsonUtil.Verify( "SimJsonSkipTutorial.nextTutorialId", ref objInfo, SysJsonType.Long ) )
				serializer.nextTutorialId = (int)objInfo.GetLong();

			SysJsonUtil.VerifyEmptyObject( "SimJsonSkipTutorial", __jsonData );
			return serializer;
		}
		
		public static SysJsonData SerializeJsonData( SimJsonSkipTutorial __data )
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			// Keys are written in the order DeserializeJsonData reads them: res, msg, stat,
			// nextTutorialId.
			jsonData[ "res" ] = __data.res;
			jsonData[ "msg" ] = __data.msg;
			jsonData[ "stat" ] = __data.stat;
			jsonData[ "nextTutorialId" ] = __data.nextTutorialId;
			return jsonData;
		}
	}

	/// <summary>
	/// チュートリアル終了API用ダミーサーバ.
	/// </summary>
	public class SimSeqDummyServerSkipTutorial : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestSkipTutorial request_;

		public SimSeqDummyServerSkipTutorial( SimSeqHttpRequestSkipTutorial request )
		{
			request_ = request;
		}

		/// <summary>
		/// Completes immediately with a new, all-default result: res, stat and nextTutorialId are 0
		/// and msg is empty. The request's isSuccess compares res with CommonResCode.SUCCESS, so
		/// the outcome depends on that constant.
		/// </summary>
		protected override void cmdEntry()
		{
			SimJsonSkipTutorial result = new SimJsonSkipTutorial();
			Done( result );
		}
	}
}
