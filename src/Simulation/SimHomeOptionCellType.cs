/*
 * Seventeen cells, Information = 0 to Support = 16; Num = 17 counts them.
 */
namespace Simulation
{
	public enum SimHomeOptionCellType
	{
		Information,
		Tutorial,
		SystemTutorial,
		Help,
		Profile,
		Friend,
		ChangePlatform,
		Notice,
		Option,
		Dictionary,
		Invite,
		History,
		License,
		Download,
		Policy,
		Privacy,
		Support,
		Num
	}
}
