/*
 * Plays the tutorial scenario for a quest. Quest ids 1 to 9 map to scenario 900000 plus the id,
 * which is played with a top-level TutorialScenarioProcedure attached and waited on, while any
 * other id finishes at once.
 */
using DRAROTEC;
using Simulation;

namespace Rpg.Battle
{
	public class TutorialScenarioSequence : SysSequenceBase
	{
		private BattleMaster			battleMaster_;
		private int						questId_;
		public TutorialScenarioSequence( BattleMaster battleMaster, int questId ) : base( new object[]{} )
		{
			battleMaster_ = battleMaster;
			questId_ = questId;
		}

		//---------------------------
		// フェーズ進行メソッド
		protected override void cmdEntry()
		{
			// シナリオが再生できる場合は、シナリオ用のシーケンスを再生
			int scenarioId = getScenarioId_( questId_ );
			if ( 0 <= scenarioId )
			{
				SimSeqScenario seqScenario = new SimSeqScenario( scenarioId );
				seqScenario.AddProcedure( new TutorialScenarioProcedure( seqScenario.executer, battleMaster_, false ) );

				seqScenario.executer.bgmDontRestore = true;

				WaitSequence( seqScenario );
			}

			Done();
		}

		//-------------------------------
		// クエストIDからシナリオIDの取得
		//-------------------------------
		// クエストIDからシナリオIDを取得する
		// シナリオIDが取得できない場合は-1
		private int getScenarioId_( int questId )
		{
			// For example, quest 3 gives scenario 900003, while quest 0 or 10 gives -1, so
			// cmdEntry skips the scenario.
			if ( 1 <= questId && 9 >= questId )
			{
				return ( 900000 + questId );
			}

			return -1;
		}
	}
}
