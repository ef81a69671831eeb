/*
 * Issues the GearMerge request and provides a dummy server for it. The request posts target and
 * sacrifice, each only if its property was assigned. Real replies pass through Deserialize, which
 * records any client_wait, then through SimJsonGearMergeSerializer. In dummy mode, cmdDummyServer
 * runs SimSeqDummyServerGearMerge, whose reply is an empty SimJsonGearMerge with res and stat 0,
 * and picks it up in phase 1. The Get overrides read the stored result, with fallbacks while it is
 * null.
 */
using UnityEngine;

namespace Simulation
{

/// ダミーサーバー用のGearMerge API動作クラス
public class SimSeqDummyServerGearMerge : DRAROTEC.SimSeqHttpDummyServerBase {

	// リクエストデータ
	private SimSeqHttpRequestGearMerge	request_;

	/// 送信パラメータを指定する.
	public SimSeqDummyServerGearMerge( SimSeqHttpRequestGearMerge request ) {
		request_ = request;
	}

	/// 開始
	protected override void cmdEntry() {

		// 結果生成
		SimJsonGearMerge json = new SimJsonGearMerge();
		// ダミー用レスポンス作成失敗

		// 完了
		Done( json );
	}
}


/// GearMerge API発行クラス
public class SimSeqHttpRequestGearMerge : SimSeqHttpRequestBase {

	// フィールドパラメータ
	private long							__target;
	/// <summary>
	/// Set-flags for the two parameters: a parameter is posted only after its property setter has
	/// run, so an unset target is left out instead of being sent as 0.
	/// </summary>
	private bool							__target__set;
	private string							__sacrifice;
	private bool							__sacrifice__set;

	// 結果表示用
	private SimJsonGearMerge			__jsonResult;		// 結果データ

	// HTTPリクエスト
	private DRAROTEC.SysCommandRequest		request_;

	/// コンストラクタ
	public SimSeqHttpRequestGearMerge() {
	}

	// パラメータ取得,設定用
	public long	target	  { get{ return __target;	} set{ __target = value;	__target__set = true;	} }
	/// <summary>
	/// Assigning either property, even to its current value, marks it as set for setupField_.
	/// </summary>
	public string	sacrifice	  { get{ return __sacrifice;	} set{ __sacrifice = value;	__sacrifice__set = true;	} }

	// 結果取得用
	public SimJsonGearMerge	jsonResult	  { get { return __jsonResult;	} }

	// URL に含まれるドメインから後ろの部分.
	protected override string    url { get { return "/socialsv/game/equip/GearMerge.do"; } }

	// POST のフィールドデータを作成
	protected override void		setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		// Fields go in as target, then sacrifice, and each only when its flag is true.
		if( __target__set ){
			httpRequest.AddField( "target", __target.ToString() );
		}
		if( __sacrifice__set ){
			httpRequest.AddField( "sacrifice", __sacrifice.ToString() );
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
		// The whole reply, client_wait key included, is then converted into the result object.
		__jsonResult = SimJsonGearMergeSerializer.DeserializeJsonData( jdata );
		return __jsonResult;
	}

	// ダミーサーバーの利用
	// オーバーライドすれば独自のものが使える.
	protected override void		cmdDummyServer() {
		switch( phase ){
		case 0:
			// Phase 0 creates the dummy handler with this request, waits on its sequence and
			// advances, so the next call takes phase 1.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGearMerge( this ) ) );
			++phase;
			break;

		case 1:
			// The result is only read here, after the dummy sequence has finished.
			__jsonResult = lastRequest.result as SimJsonGearMerge;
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
