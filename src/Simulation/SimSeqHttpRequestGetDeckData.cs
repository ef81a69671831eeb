/*
 * Provides the GetDeckData request and a dummy server that builds a reply from local player data.
 * The request posts no fields and parses real replies through SimJsonGetDeckDataSerializer. In
 * dummy mode it runs SimSeqDummyServerGetDeckData in phase 0 and picks up the result in phase 1.
 * The dummy reply holds five decks built from the hunter in SimParamManager.jsonPlayerData, with
 * res and stat left at 0.
 */
using UnityEngine;

namespace Simulation
{

/// ダミーサーバー用のGetDeckData API動作クラス
public class SimSeqDummyServerGetDeckData : DRAROTEC.SimSeqHttpDummyServerBase {

	// リクエストデータ
	private SimSeqHttpRequestGetDeckData	request_;

	/// 送信パラメータを指定する.
	public SimSeqDummyServerGetDeckData( SimSeqHttpRequestGetDeckData request ) {
		request_ = request;
	}

	/// 開始
	protected override void cmdEntry() {

		// 結果生成
		SimJsonGetDeckData json = new SimJsonGetDeckData();


		// Reads the hunter when cmdEntry runs, so the player data has to be loaded before this
		// dummy request starts.
		SimJsonHunterData	bHunterModel	= SimParamManager.jsonPlayerData.hunter;
		// All three entries are the same object reference, so a change made through one slot shows
		// in the other two.
		SimJsonHunterData[] bHunters		= new SimJsonHunterData[]{
					bHunterModel,
					bHunterModel,
					bHunterModel,
		};


		// Five decks with IDs 1 to 5 share the one bHunters array, so replacing an element through
		// one deck's hunterData changes it for every deck.
		json.deckData = new SimJsonDeckData[]{
					new SimJsonDeckData() {
						deckId = 1,
						hunterData = bHunters,
					},
					new SimJsonDeckData() {
						deckId = 2,
						hunterData = bHunters,
					},
					new SimJsonDeckData() {
						deckId = 3,
						hunterData = bHunters,
					},
					new SimJsonDeckData() {
						deckId = 4,
						hunterData = bHunters,
					},
					new SimJsonDeckData() {
						deckId = 5,
						hunterData = bHunters,
					},
		};

		// 完了
		Done( json );
	}
}


/// GetDeckData API発行クラス
public class SimSeqHttpRequestGetDeckData : SimSeqHttpRequestBase {

	// 結果表示用
	private SimJsonGetDeckData			__jsonResult;		// 結果データ

	// HTTPリクエスト
	private DRAROTEC.SysCommandRequest		request_;

	/// コンストラクタ
	public SimSeqHttpRequestGetDeckData() {
	}

	// 結果取得用
	public SimJsonGetDeckData	jsonResult	  { get { return __jsonResult;	} }

	// URL に含まれるドメインから後ろの部分.
	protected override string    url { get { return "/socialsv/game/GetDeckData.do"; } }

	// POST のフィールドデータを作成
	protected override void		setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
	}

	// レスポンスを構造体に変換する
	protected override object	Deserialize( string __jsonText ) {
		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		// サーバーのWAIT時間を設定
		{
			DRAROTEC.SysJsonData jnum = jdata.Find( "client_wait" );
			if( jnum != null ){
				SimSeqHttpRequestManager.client_wait = jnum.intValue;
			}
		}
		// Real replies are parsed by the same serializer whose output shape the dummy imitates.
		__jsonResult = SimJsonGetDeckDataSerializer.DeserializeJsonData( jdata );
		return __jsonResult;
	}

	// ダミーサーバーの利用
	// オーバーライドすれば独自のものが使える.
	protected override void		cmdDummyServer() {
		switch( phase ){
		case 0:
			// Phase 0 hands this request to the dummy handler, waits on its sequence and moves on
			// to phase 1.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGetDeckData( this ) ) );
			++phase;
			break;

		case 1:
			// The five-deck object from the dummy is stored as the result; a result of another
			// type becomes null.
			__jsonResult = lastRequest.result as SimJsonGetDeckData;
			Done( __jsonResult );
			break;
		}
	}

	/// 返答resを得る.
	protected override int	 GetResCode() {
		if( __jsonResult == null ){
			return -1;
		}
		return __jsonResult.res;
	}

	/// エラーメッセージ
	protected override string	GetErrorMessage() {
		if( __jsonResult == null ){
			return string.Empty;
		}
		return __jsonResult.msg;
	}

	/// ステータスを得る
	protected override int	 GetResStatus() {
		if( __jsonResult == null ){
			return -1;
		}
		return __jsonResult.stat;
	}
}

} // Simulation
