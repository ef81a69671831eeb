/*
 * None = 0, then Stamina, Compe, Friend as 1 to 3.
 */
namespace Simulation
{
	public enum SimNoticeSetupType
	{
		None,
		Stamina,
		Compe,
		Friend
	}
}
