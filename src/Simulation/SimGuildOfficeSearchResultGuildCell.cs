/*
 * Row of the guild search results. Setup copies one SimJsonGuildData into its labels and gives
 * both buttons the row index, so a press reports which row it came from.
 */
using UnityEngine;

using DRAROTEC;


namespace Simulation
{
/// <summary>
/// GuildOfficeSearchResultGuildCell
/// </summary>
public class SimGuildOfficeSearchResultGuildCell : MonoBehaviour
{

#region єебедебфхеруее
    /// <summary>
    /// mGuildName - вдееппебт╠╫е╨
    /// </summary>
	[SerializeField]
    private UILabel mGuildName = null;

    /// <summary>
    /// mMasterName - ябебеыээвдеепееRlcs
    /// </summary>
	[SerializeField]
    private UILabel mMasterName = null;

    /// <summary>
    /// mJoinSystem - ╝ь╝╦╫Ч╙дещгА
    /// </summary>
	[SerializeField]
    private UILabel mJoinSystem = null;

    /// <summary>
    /// mMemberNum - ч┐щ╛╧ч╕┐хг╚и░дЗ
    /// </summary>
	[SerializeField]
    private UILabel mMemberNum = null;

    /// <summary>
    /// mGuildDetailButton - єебтае╗гиесю╞фегеы╔╫Ї║
    /// </summary>
	[SerializeField]
    private SimUIButton mGuildDetailButton = null;

    /// <summary>
    /// mJoinButton - ╝ь╝╦╫Ч╔╫Ї║
    /// </summary>
	[SerializeField]
    private SimUIButton mJoinButton = null;
#endregion

#region GuildDetailButton Ы╦Ы╦Ы╦
    public SimUIButton GuildDetailButton { get { return mGuildDetailButton; } }
#endregion

#region JoinButton Ы╦Ы╦Ы╦
    public SimUIButton JoinButton { get { return mJoinButton; } }
#endregion

#region Setup Ы╦Ы╦Ы╦
    /// <summary>
    /// Called by the search result view with each guild's index in its data list.
    /// </summary>
    public void Setup(SimJsonGuildData data, int index)
    {
        //-----------------------------------------
        //     єем╠╟еы╔╫Ї║е╟еЈ║╞ёу
        //-----------------------------------------
        mJoinButton.buttonNo = index;
        // The join and detail buttons carry the same index, so callers tell them apart by which
        // button's event fired.
        mGuildDetailButton.buttonNo = index;

        mGuildName.text = data.guildName;
        mMasterName.text = SysTextData.GetText("guild_office_search_result_master_name", new string[] { data.masterName });

        // The text key ends in guildType - 1, so guildType 2 reads the key ending in
        // join_system_type_1.
        mJoinSystem.text = SysTextData.GetText("guild_office_create_guild_join_system_type_" + (data.guildType - 1));

        // Both counts are passed as strings into the text; for example, memberNum 12 and memberMax
        // 30 give the arguments "12" and "30".
        mMemberNum.text = SysTextData.GetText("guild_office_search_result_member_num", new string[] { data.memberNum.ToString(), data.memberMax.ToString() });
    }

#endregion
}
}
