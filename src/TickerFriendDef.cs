/// <summary>
/// Three integer constants, 1 to 3, naming distinct ticker kinds.
/// </summary>
public class TickerFriendDef
{
	public const int GACHA = 1;

	public const int HRUP = 2;

	public const int QUEST = 3;
}
