/*
 * Holds one normal mission: an id, the isClear and isGet flags, title and content text, a
 * category, a nested reward, progress against progressBase, and the transition values. The strings
 * and the reward start non-null, so a fresh instance can be serialized without further setup.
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
	
	public class SimJsonNormalMissionItemData
	{
		public int missionId;
		public bool isClear;
		public bool isGet;
		public string title = string.Empty;
		public int category;
		public Simulation.SimJsonRewardData reward = new Simulation.SimJsonRewardData();
		public int progress;
		public int progressBase;
		public string content = string.Empty;
		public int transition;
		public int transitionParam;
	}
}
