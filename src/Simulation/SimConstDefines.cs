namespace Simulation
{
	// 模擬戦の定数
	public class SimConstDefines
	{
		// 通信結果コード
		public enum NETWORK_RES_CODE
		{
			// ランキング戦の結果送信が受け付けられない (集計中)
			RESULT_RANKING_SOLO_BATTLE_FAIL_DENY = ResCode.RANKING_EVENT_AGGREGATE,
		}
	}
}
