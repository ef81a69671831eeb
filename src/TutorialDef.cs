/// <summary>
/// Integer identifiers in two prefix groups: START_ constants run 1 through 10 and OPTION_
/// constants run 100 through 114, so the two groups never collide. As compile-time constants their
/// values are inlined into callers, so renumbering requires recompiling every user.
/// </summary>
public class TutorialDef
{
	public const int START_HUNTER_TEST = 1;

	public const int START_DATA_DOWNLOAD = 2;

	public const int START_SELECT_FACE = 3;

	public const int START_REGIST_NAME = 4;

	public const int START_SELECT_GEAR = 5;

	public const int START_HOME_1 = 6;

	public const int START_MISSION_CLEAR = 7;

	public const int START_QUEST_BOSS = 8;

	public const int START_GACHA = 9;

	public const int START_HOME_2 = 10;

	public const int OPTION_COMPE = 100;

	public const int OPTION_EQUIP_CHANGE = 101;

	public const int OPTION_GEAR_MERGE = 102;

	public const int OPTION_GEAR_AWAKE = 103;

	public const int OPTION_GEAR_SELL = 104;

	public const int OPTION_ORB_CREATE = 105;

	public const int OPTION_ORB_EQUIP = 106;

	public const int OPTION_ORB_SELL = 107;

	public const int OPTION_SOUL_SELL = 108;

	public const int OPTION_TRADE = 109;

	public const int OPTION_SUGU = 110;

	public const int OPTION_GEAR_QUEST = 111;

	public const int OPTION_GEAR_EVOLVE = 112;

	public const int OPTION_ORB_GROW = 113;

	public const int OPTION_ORB_GROW2 = 114;
}
