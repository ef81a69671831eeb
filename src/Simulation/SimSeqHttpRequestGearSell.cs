/*
 * Issues the GearSell request and provides a dummy server for it. The request posts a target only
 * if that property was assigned, and its reply carries the gold and medal gained. Real replies go
 * through Deserialize and SimJsonGearSellSerializer. Dummy mode runs SimSeqDummyServerGearSell in
 * phase 0 and takes its result in phase 1; that dummy result is an empty SimJsonGearSell with
 * every number at 0.
 */
using UnityEngine;

namespace Simulation
{

/// ダミーサーバー用のGearSell API動作クラス
public class SimSeqDummyServerGearSell : DRAROTEC.SimSeqHttpDummyServerBase {

	// リクエストデータ
	private SimSeqHttpRequestGearSell	request_;

	/// 送信パラメータを指定する.
	public SimSeqDummyServerGearSell( SimSeqHttpRequestGearSell request ) {
		// The request is kept as request_, and cmdEntry does not read it, so the reply does not
		// depend on the posted target.
		request_ = request;
	}

	/// 開始
	protected override void cmdEntry() {

		// 結果生成
		SimJsonGearSell json = new SimJsonGearSell();
		// ダミー用レスポンス作成失敗

		// 完了
		Done( json );
	}
}


/// GearSell API発行クラス
public class SimSeqHttpRequestGearSell : SimSeqHttpRequestBase {

	// フィールドパラメータ
	private string							__target;
	/// <summary>
	/// Becomes true on the first assignment to target and is never cleared, so a reused request
	/// keeps posting it.
	/// </summary>
	private bool							__target__set;

	// 結果表示用
	private SimJsonGearSell			__jsonResult;		// 結果データ

	// HTTPリクエスト
	private DRAROTEC.SysCommandRequest		request_;

	/// コンストラクタ
	public SimSeqHttpRequestGearSell() {
	}

	// パラメータ取得,設定用
	public string	target	  { get{ return __target;	} set{ __target = value;	__target__set = true;	} }

	// 結果取得用
	public SimJsonGearSell	jsonResult	  { get { return __jsonResult;	} }

	// URL に含まれるドメインから後ろの部分.
	protected override string    url { get { return "/socialsv/game/equip/GearSell.do"; } }

	// POST のフィールドデータを作成
	protected override void		setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		// Without this flag check, an unset target would not be posted at all.
		if( __target__set ){
			httpRequest.AddField( "target", __target.ToString() );
		}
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
		// Deserialize sets __jsonResult here, so the Get overrides read this reply from now on.
		__jsonResult = SimJsonGearSellSerializer.DeserializeJsonData( jdata );
		return __jsonResult;
	}

	// ダミーサーバーの利用
	// オーバーライドすれば独自のものが使える.
	protected override void		cmdDummyServer() {
		switch( phase ){
		case 0:
			// Same two-phase hand-off as the other requests: start and wait here, then collect in
			// case 1.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGearSell( this ) ) );
			++phase;
			break;

		case 1:
			__jsonResult = lastRequest.result as SimJsonGearSell;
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
