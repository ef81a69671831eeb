/*
 * Holds the reply that lists face choices: res, msg, stat and the int array faces. faces starts
 * empty, so serializing a fresh instance appends no ids.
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
	
	public class SimJsonOptionFaceList
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public int[] faces = new int[0];
	}
}
