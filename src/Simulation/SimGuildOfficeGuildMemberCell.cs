/*
 * Row of the guild detail member list. It exposes its labels and detail button to callers, and
 * Setup numbers the row and fills every label. The detail button's number is the row index, which
 * the window uses to find the pressed cell.
 */
using UnityEngine;

using DRAROTEC;


namespace Simulation
{
/// <summary>
/// GuildOfficeGuildMemberCell
/// </summary>
public class SimGuildOfficeGuildMemberCell : SimUICell
{
#region єебтгфЯе╘едбг╝
    /// <summary>
    /// mPlayerName - хеехеые╟гс╝еы
    /// </summary>
	[SerializeField]
    private UILabel mPlayerName = null;

    /// <summary>
    /// mLevel - ебтгфЯе╘едбг╝е╣
    /// </summary>
	[SerializeField]
    private UILabel mLevel = null;

    /// <summary>
    /// mDonationPoint - ╞ъема╘эг╚е╩едеы╟гё╝е╟гжеэем╕Ц╗╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mDonationPoint = null;

    /// <summary>
    /// mEventPoint - я╝ем┼└.йВт╔hjп╜Аw▓з color=cyan>╩ЁЗ╛проТп╛
    /// </summary>
	[SerializeField]
    private UILabel mEventPoint = null;

    /// <summary>
    /// mPosition - и╩шмапБ╝
    /// </summary>
	[SerializeField]
    private UILabel mPosition = null;

    /// <summary>
    /// mMemberDetailButton - ребтгфЯе╘╞фегеы╔╫Ї║
    /// </summary>
	[SerializeField]
    private SimUIButton mMemberDetailButton = null;

    /// <summary>
    /// mNumber - ╞╖╝┐╬               
    /// </summary>
	[SerializeField]
    private UILabel mNumber = null;


#endregion



#region mPlayerName - хеехеые╟гс╝еы
#endregion

#region mLevel - ебтгфЯе╘едбг╝е╣
#endregion

#region mDonationPoint - ╞ъема╘эг╚е╩едеы╟гё╝е╟гжеэем╕Ц╗╙дещгБ
#endregion

#region mEventPoint - я╝ем┼└.йВт╔hjп╜Аw▓з color=cyan>╩ЁЗ╛проТп╛
#endregion

#region mPosition - и╩шмапБ╝
#endregion

#region mMemberDetailButton - ребтгфЯе╘╞фегеы╔╫Ї║
#endregion

#region PlayerName Ы╦Ы╦Ы╦
    /// <summary>
    /// Read-only accessors over the serialized widgets. The window subscribes to
    /// MemberDetailButton.onClick through the view's cell list.
    /// </summary>
    public UILabel PlayerName { get { return mPlayerName; } }
#endregion


#region Level Ы╦Ы╦Ы╦
    public UILabel Level { get { return mLevel; } }
#endregion

#region DonationPoint Ы╦Ы╦Ы╦
    public UILabel DonationPoint { get { return mDonationPoint; } }
#endregion

#region EventPoint Ы╦Ы╦Ы╦
    public UILabel EventPoint { get { return mEventPoint; } }
#endregion

#region Position Ы╦Ы╦Ы╦
    public UILabel Position { get { return mPosition; } }
#endregion

#region MemberDetailButton Ы╦Ы╦Ы╦
    public SimUIButton MemberDetailButton { get { return mMemberDetailButton; } }
#endregion

#region Setup Ы╦Ы╦Ы╦
    /// <summary>
    /// Called once per row by the view's cmdScrollView, with the row index starting at zero.
    /// </summary>
    public void Setup(int index)
    {
        //-----------------------------------------
        //     єем╠╟еы╔╫Ї║е╟еЈ║╞ёу
        //-----------------------------------------
        mMemberDetailButton.buttonNo = index;

        // The display number is index + 1, so index 0 shows 1. The name below is built from this
        // same text, so the row at index 4 is named hogehoge5.
        mNumber.text = (index + 1).ToString();

        mPlayerName.text = "hogehoge" + mNumber.text;
        // Level, donation points, event points and position all use fixed arguments, so rows
        // differ only in number and name. Each text comes from SysTextData with its key and a
        // one-element argument array.
        mLevel.text = SysTextData.GetText("guild_office_guild_detail_member_level", new string[] { "10" });
        mDonationPoint.text = SysTextData.GetText("guild_office_guild_detail_member_donation_point", new string[] { "1200" }); 
        mEventPoint.text    = SysTextData.GetText("guild_office_guild_detail_member_event_point"   , new string[] { "1500" }); 

        mPosition.text = SysTextData.GetText("guild_office_guild_detail_member_position", new string[] { "Master" });
    }

#endregion
}
}
