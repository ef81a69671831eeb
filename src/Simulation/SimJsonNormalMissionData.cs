/*
 * Holds a normal-mission list made of nextMissionNo and the mission items. Because mission starts
 * as an empty array, serializing a fresh instance loops over nothing.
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
	
	public class SimJsonNormalMissionData
	{
		public int nextMissionNo;
		public Simulation.SimJsonNormalMissionItemData[] mission = new Simulation.SimJsonNormalMissionItemData[0];
	}
}
