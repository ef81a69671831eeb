/*
 * Dummy-server handler for GetGuildData that replies with a new SimJsonGetGuildData, so res and
 * stat are 0 and msg and the building list are empty.
 */
using UnityEngine;

namespace Simulation
{

/// ダミーサーバー用のGetGuildData API動作クラス
public class SimSeqDummyServerGetGuildData : DRAROTEC.SimSeqHttpDummyServerBase {

	// リクエストデータ
	private SimSeqHttpRequestGetGuildData	request_;

	/// 送信パラメータを指定する.
	public SimSeqDummyServerGetGuildData( SimSeqHttpRequestGetGuildData request ) {
		request_ = request;
	}

	/// 開始
	protected override void cmdEntry() {

		// 結果生成
		SimJsonGetGuildData json = new SimJsonGetGuildData();
		// ダミー用レスポンス作成失敗

		// 完了
		Done( json );
	}
}

} // Simulation
