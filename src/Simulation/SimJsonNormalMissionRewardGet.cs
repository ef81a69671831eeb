/*
 * Holds the reply to a normal-mission reward request: res, msg and stat, the updated
 * normal-mission data, the rereaseMenu id list, a scenario string and nextTutorialId. Every
 * reference field starts non-null.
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
	
	public class SimJsonNormalMissionRewardGet
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public Simulation.SimJsonNormalMissionData normalMission = new Simulation.SimJsonNormalMissionData();
		public int[] rereaseMenu = new int[0];
		public string scenario = string.Empty;
		public int nextTutorialId;
	}
}
