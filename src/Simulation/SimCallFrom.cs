/*
 * Eleven values, Title = 0 through SNSMulti = 10.
 */
namespace Simulation
{
	public enum SimCallFrom
	{
		Title,
		Bootstrap,
		Battle,
		QuestMap,
		Home,
		EventQuest,
		GachaQuest,
		MonsterGuide,
		Competition,
		TutorialBattle,
		SNSMulti
	}
}
