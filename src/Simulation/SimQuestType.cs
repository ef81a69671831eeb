/*
 * Nests BattleType, whose ARENA value is GameDef.QUEST_TYPE_COMPE.
 */
namespace Simulation
{
	// クエスト種別
	public class SimQuestType
	{
		public enum BattleType
		{
			ARENA = GameDef.QUEST_TYPE_COMPE,
		}
	}
}
