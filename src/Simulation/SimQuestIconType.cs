/*
 * None = 0 is the default; Friend is last at 5.
 */
namespace Simulation
{
	public enum SimQuestIconType
	{
		None,
		Normal,
		Gacha,
		WorldPrev,
		WorldNext,
		Friend
	}
}
