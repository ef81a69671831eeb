/*
 * Issues the GearIsNewOff request, which posts no fields, and turns its JSON reply into a
 * SimJsonGearIsNewOff. The reply comes either from the real server through Deserialize or from a
 * dummy server sequence through cmdDummyServer. Both paths store it in __jsonResult, which the
 * three Get overrides read, returning -1 or an empty string while it is still null.
 */
using UnityEngine;

namespace Simulation
{

/// GearIsNewOff API発行クラス
public class SimSeqHttpRequestGearIsNewOff : SimSeqHttpRequestBase {

	// 結果表示用
	private SimJsonGearIsNewOff			__jsonResult;		// 結果データ

	// HTTPリクエスト
	private DRAROTEC.SysCommandRequest		request_;

	/// コンストラクタ
	public SimSeqHttpRequestGearIsNewOff() {
	}

	// 結果取得用
	public SimJsonGearIsNewOff	jsonResult	  { get { return __jsonResult;	} }

	// URL に含まれるドメインから後ろの部分.
	protected override string    url { get { return "/socialsv/game/equip/GearIsNewOff.do"; } }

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
				// client_wait is a static on the manager, so the last reply that carries it sets
				// the wait for later requests. A reply without it leaves the old value.
				SimSeqHttpRequestManager.client_wait = jnum.intValue;
			}
		}
		__jsonResult = SimJsonGearIsNewOffSerializer.DeserializeJsonData( jdata );
		return __jsonResult;
	}

	// ダミーサーバーの利用
	// オーバーライドすれば独自のものが使える.
	protected override void		cmdDummyServer() {
		// phase drives this method in two steps: phase 0 starts the dummy sequence, and phase 1
		// collects its result.
		switch( phase ){
		case 0:
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGearIsNewOff( this ) ) );
			++phase;
			break;

		case 1:
			// The as cast yields null if the dummy result is of another type, and GetResCode then
			// reports -1.
			__jsonResult = lastRequest.result as SimJsonGearIsNewOff;
			Done( __jsonResult );
			break;
		}
	}

	/// 返答resを得る.
	protected override int	 GetResCode() {
		// Null means no reply has been stored yet, and -1 stands for that.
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
