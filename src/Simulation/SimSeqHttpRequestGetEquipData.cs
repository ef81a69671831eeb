/*
 * Issues the GetEquipData request, which posts no fields, and provides a dummy server for it. Real
 * replies pass through Deserialize, which records client_wait in the shared manager, then through
 * SimJsonGetEquipDataSerializer. Dummy mode runs SimSeqDummyServerGetEquipData, which replies with
 * an empty SimJsonGetEquipData: no gear, orbs, souls or recipes, and a tutorial ID of 0. The
 * result is stored in __jsonResult, where the Get overrides read it.
 */
using UnityEngine;

namespace Simulation
{

/// ダミーサーバー用のGetEquipData API動作クラス
public class SimSeqDummyServerGetEquipData : DRAROTEC.SimSeqHttpDummyServerBase {

	// リクエストデータ
	private SimSeqHttpRequestGetEquipData	request_;

	/// 送信パラメータを指定する.
	public SimSeqDummyServerGetEquipData( SimSeqHttpRequestGetEquipData request ) {
		// The request is kept as request_, and cmdEntry does not read it.
		request_ = request;
	}

	/// 開始
	protected override void cmdEntry() {

		// 結果生成
		SimJsonGetEquipData json = new SimJsonGetEquipData();
		// ダミー用レスポンス作成失敗

		// 完了
		Done( json );
	}
}


/// GetEquipData API発行クラス
public class SimSeqHttpRequestGetEquipData : SimSeqHttpRequestBase {

	// 結果表示用
	private SimJsonGetEquipData			__jsonResult;		// 結果データ

	// HTTPリクエスト
	private DRAROTEC.SysCommandRequest		request_;

	/// コンストラクタ
	public SimSeqHttpRequestGetEquipData() {
	}

	// 結果取得用
	public SimJsonGetEquipData	jsonResult	  { get { return __jsonResult;	} }

	// URL に含まれるドメインから後ろの部分.
	protected override string    url { get { return "/socialsv/game/equip/GetEquipData.do"; } }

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
		// The full equipment lists are built here, so a large inventory is converted in one call.
		__jsonResult = SimJsonGetEquipDataSerializer.DeserializeJsonData( jdata );
		return __jsonResult;
	}

	// ダミーサーバーの利用
	// オーバーライドすれば独自のものが使える.
	protected override void		cmdDummyServer() {
		switch( phase ){
		case 0:
			// Phase 0 starts the dummy sequence and waits; the increment makes the next call
			// collect the result.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGetEquipData( this ) ) );
			++phase;
			break;

		case 1:
			// A result of another type becomes null through the as cast, and the Get overrides
			// then return -1 or an empty string.
			__jsonResult = lastRequest.result as SimJsonGetEquipData;
			Done( __jsonResult );
			break;
		}
	}

	/// 返答resを得る.
	protected override int	 GetResCode() {
		// -1 marks a request that has no stored reply yet.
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
