/*
 * Holds one option entry, a string key paired with an int value. SimJsonOptionGet carries an array
 * of these in param_array.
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
	
	public class SimJsonOptionData
	{
		public string key = string.Empty;
		public int val;
	}
}
