/*
 * Counts a battle as a tutorial when its quest id is 1 to 9, the range TutorialScenarioSequence
 * plays; missing parameters or battle data count as not a tutorial.
 */
namespace Rpg.Battle
{
	public class TutorialUtil
	{
		//---------------------------
		// チュートリアル判定
		// チュートリアルのときはtrueを返す
		public static bool IsTutorial()
		{
			if ( Simulation.SimParamManager.battleParameter == null )
				return false;

			if ( Simulation.SimParamManager.battleParameter.battleData == null )
				return false;

			int questId = Simulation.SimParamManager.battleParameter.battleData.questId;
			return ( 1 <= questId && 9 >= questId );
		}

	}
}
