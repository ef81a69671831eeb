/*
 * Normal = 0, QuestClear = 1, WorldClear = 2.
 */
namespace Simulation
{
	public enum SimQuestMapStartType
	{
		Normal,
		QuestClear,
		WorldClear
	}
}
