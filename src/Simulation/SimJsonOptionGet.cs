/*
 * Holds the reply for reading options: res, msg, stat and param_array, an array of
 * SimJsonOptionData key and value entries that starts empty.
 */
namespace Simulation
{
	// クライアント用のクラスの作成ルール
	// シリアライズ/デシリアライズする必要があるデータにはSimprefixをつけます
	
	//-------------------------------------------------------------
	// ダミーサーバ用のクラスの作成ルール
	// シミュレートセクションの要求に対応するクラスに対して必要
	// クラス名にDummyServerを入れてください
	// 対象 DRAROTEC.SimSeqHttpDummyServerBase を継承させます
	//-------------------------------------------------------------
	
	public class SimJsonOptionGet
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public Simulation.SimJsonOptionData[] param_array = new Simulation.SimJsonOptionData[0];
	}
}
