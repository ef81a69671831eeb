
/*
 * Holds static guild office state shared across windows. TransitionTypeInfo reads and writes one
 * static transition value that starts at NONE; the guild detail window sets it to GUILD_CREATE
 * after a completed join.
 */
namespace Simulation
{
/* єем║УукЛ╝Ь/╠гЗ╛╫чы╦лег╔╫ -yes-
 */

/// <summary>
/// єегеЙе°еъбб╞юс
/// </summary>
public class SimGuildOfficeManager
{
    public enum TransitionType
    {
        NONE = 0,

        GUILD_CREATE,
        GUILD_SEARCH,  // єebтгфЯе╘║ҐжАевСА
        FRIEND_SEARCH, // єь╝е╘║ҐжАевСА


    }

    /// <summary>
    /// гэјгHјJztьgeзВгФgU кюВЯьеэруег╝╞ю(єнеь0KeyAисы/guid/sid)
    /// </summary>
    private static TransitionType mTransitionType = TransitionType.NONE;




    /// <summary>
    /// єгеюеясги╝м╠Ы╦Ы╦Ы╦
    /// </summary>
    public static TransitionType TransitionTypeInfo
    {
        get { return mTransitionType; }
        set { mTransitionType = value; }
    }


	public const int GUILD_CREATE_COST = 1000;

	private static bool mIsCreateGuild = false;

	private static bool mIsUpdateJoin = false;


}
}
