/*
 * Search form dialog with a guild name input and three popup lists for policy, scale and hole
 * level, each paired with a label that shows the current choice. Start attaches change handlers,
 * swaps the popup items for looked-up texts and writes default label texts. The handlers then copy
 * selections into the labels. Policy and scale changes are ignored until the first hole-level
 * change clears the shared mIsInitPulldown flag. Escape sets IsDone, and Destroy must be called to
 * detach the handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// GuildOfficeSearchDialog
/// </summary>
public class SimGuildOfficeSearchDialog : MonoBehaviour
{
#region GuildNameInputInfo
    /// <summary>
    /// Serializable so the widget pair can be assigned in the Unity inspector through the
    /// SerializeField fields below. The other three info classes follow the same pattern, with a
    /// popup list instead of an input.
    /// </summary>
    [System.Serializable]
    private class GuildNameInputInfo
    {
        public UIInput   mInput = null;
        public UILabel  mLabel = null;
    }
#endregion

#region GuildPolicyPulldownInfo
    [System.Serializable]
    private class GuildPolicyPulldownInfo
    {
        public UIPopupList  mPopupList      = null;
        public UILabel      mLabel          = null;
    }
#endregion

#region GuildScalePulldownInfo
    [System.Serializable]
    private class GuildScalePulldownInfo
    {
        public UIPopupList  mPopupList      = null;
        public UILabel      mLabel          = null;
    }
#endregion

#region GuildHoleLevelPulldownInfo
    [System.Serializable]
    private class GuildHoleLevelPulldownInfo
    {
        public UIPopupList  mPopupList      = null;
        public UILabel      mLabel          = null;
    }
#endregion

#region єебедебтае Ц╙дещгАещж/єболео╗е├е╚
    /// <summary>
    /// mGuildNameInputEXT Ц╙дещгБ
    /// </summary>
	[SerializeField]
    private GuildNameInputInfo      mGuildNameInputInfo     = null;

    /// <summary>
    /// mGuildPolicyPulldownInfo Ц╙дещгБ
    /// </summary>
	[SerializeField]
    private GuildPolicyPulldownInfo mGuildPolicyPulldownInfo     = null;

    /// <summary>
    /// mGuildScalePulldownInfo Ц╙дещгБ
    /// </summary>
	[SerializeField]
    private GuildScalePulldownInfo mGuildScalePulldownInfo     = null;

    /// <summary>
    /// mGuildHoleLevelPulldownInfo Ц╙дещгБ
    /// </summary>
	[SerializeField]
    private GuildHoleLevelPulldownInfo mGuildHoleLevelPulldownInfo     = null;

    /// <summary>
    /// mGuildFilterButton яБ╝╔╫ЇЬгБ
    /// </summary>
	[SerializeField]
    private SimUIButton mSearchButton    = null;
#endregion

#region єг╝щеге╝й/ехеше╪е╢е╚е╦
    /// <summary>
    /// mAnime maxX Ьж/ж│г╝М┬Лфтга
    /// </summary>
    [SerializeField]
    private Animation                   mAnime;

#endregion

    /// <summary>
    /// mIsInitPulldown
    /// </summary>
    private bool mIsInitPulldown;

#region mGuildNameInputEXT - Ц╙дещгБ
#endregion

#region mGuildPolicyPulldownInfo - Ц╙дещгБ
#endregion

#region mGuildScalePulldownInfo - Ц╙дещгБ
#endregion

#region mGuildHoleLevelPulldownInfo - Ц╙дещгБ
#endregion

#region mSearchButton - яБ╝╔╫ЇЬгБ
#endregion

#region єейюеы/╞ёу チチチ
    /// <summary>
    /// єейюеы/╞ёу
    /// </summary>
    public string GuildNameValue
    {
        // Reads and writes the input widget's value directly. The label follows it only when the
        // input is submitted.
        get { return mGuildNameInputInfo.mInput.value; }
        set { mGuildNameInputInfo.mInput.value = value; }
    }

#endregion

#region гDгиебеыюеы/╞ёу チチチ
    /// <summary>
    /// гDгиебеыюеы/╞ёу
    /// </summary>
    public string GuildPolicyPulldownValue
    {
        // Passes through to the popup's value. Setting it does not write mLabel here; only
        // OnChangeGuildPolicy does, and only while mIsInitPulldown is false.
        get { return mGuildPolicyPulldownInfo.mPopupList.value; }
        set { mGuildPolicyPulldownInfo.mPopupList.value = value; }
    }

#endregion

#region що╣╕хБebrietyюеы/╞ёу チチチ
    /// <summary>
    /// що╣╕хБebrietyюеы/╞ёу
    /// </summary>
    public string GuildScaleValue
    {
        get { return mGuildScalePulldownInfo.mPopupList.value; }
        set { mGuildScalePulldownInfo.mPopupList.value = value; }
    }

#endregion

#region єебтае╗гиесюеы/╞ёу チチチ
    /// <summary>
    /// єебтае╗гиесюеы/╞ёу
    /// </summary>
    public string GuildHoleLevelPulldownValue
    {
        get { return mGuildHoleLevelPulldownInfo.mPopupList.value; }
        set { mGuildHoleLevelPulldownInfo.mPopupList.value = value; }
    }

#endregion

#region єг╝щеге╝й/^IvIlиЖт╔


    /// <summary>
    /// mAnime maxX Ьж/ж│г╝М┬Лфтга
    /// </summary>
    public Animation Anime { get { return mAnime; } }

#endregion

#region mSearchButton Ы╦Ы╦Ы╦
    public SimUIButton SearchButton { get { return mSearchButton; } }
#endregion

#region IsDone Ы╦Ы╦Ы╦
    /// <summary>
    /// Set to true by Escape in Update and reset to false at the end of Start. It is only a flag;
    /// whatever polls it decides what happens next.
    /// </summary>
    public bool IsDone { get;  set; }
#endregion

#region Ф╬ЁзБ╫
    /// <summary>
    /// Handlers are attached while mIsInitPulldown still has its default false value. The popup
    /// items and default label texts are written next, and the flag is raised only at the end.
    /// </summary>
    public void Start()
    {
        SetEvent();
        // Each popup's items are treated as text keys and replaced by their looked-up texts.
        // GetLocalizePopupList keeps the key itself when no text is found.
        mGuildPolicyPulldownInfo.mPopupList.items = GetLocalizePopupList(mGuildPolicyPulldownInfo.mPopupList.items);
        mGuildScalePulldownInfo.mPopupList.items = GetLocalizePopupList(mGuildScalePulldownInfo.mPopupList.items);
        mGuildHoleLevelPulldownInfo.mPopupList.items = GetLocalizePopupList(mGuildHoleLevelPulldownInfo.mPopupList.items);
        // Default labels are written directly rather than taken from the popups' values, so a
        // label and its popup value can differ until a handler runs.
        mGuildPolicyPulldownInfo.mLabel.text = SysTextData.GetText("guild_office_create_guild_policy_type_1");
        mGuildScalePulldownInfo.mLabel.text = SysTextData.GetText("guild_office_create_guild_join_system_type_1");
        mGuildHoleLevelPulldownInfo.mLabel.text = SysTextData.GetText("guild_office_create_guild_join_system_type_1");
        SetEnableSearchButton();
        // From here until the hole-level handler runs once, policy and scale selections leave
        // their labels unchanged.
        mIsInitPulldown = true;
        IsDone = false;
    }

#endregion

#region ≤ьгЪж­Ы╦Ы╦Ы╦
    public void Update()
    {
        // └ЖЁщёЛёУёЫ╪досАд(изЙЭБ╫О╙дЛ)Ы╦ч╣ЛБьгЪьюронЪбЛ╝М┬Ж╪ьгЪж­ф╡еж╪дН
        if (Input.GetKeyDown(KeyCode.Escape)) { IsDone = true;}
    }

#endregion

#region ясряяя Ы╦Ы╦Ы╦
    /// <summary>
    /// Unity calls OnDestroy, not this method, so the owner must call Destroy to remove the four
    /// handlers. It does not destroy the GameObject.
    /// </summary>
    public void Destroy()
    {
        RemoveEvent();
    }

#endregion

#region SetEvent Ы╦Ы╦Ы╦
    /// <summary>
    /// дегеЎ╗б╘аврее дегеЎ╗б╘Ы╦
    /// </summary>
    public void SetEvent()
    {
        // The name label updates when the input is submitted, not on every keystroke; each popup
        // updates its label on change.
        EventDelegate.Add(mGuildNameInputInfo.mInput.onSubmit , OnChangeGuildName);
        EventDelegate.Add(mGuildPolicyPulldownInfo.mPopupList.onChange , OnChangeGuildPolicy);
        EventDelegate.Add(mGuildScalePulldownInfo.mPopupList.onChange , OnChangeGuildScale);
        EventDelegate.Add(mGuildHoleLevelPulldownInfo.mPopupList.onChange , OnChangeGuildHoleLevel);
    }

#endregion

#region RemoveEvent Ы╦Ы╦Ы╦

    /// <summary>
    /// дегеЎ├эгёгђ дегеЎ├йг╖щбе╝╝ЬдвефБъ
    /// </summary>
    public void RemoveEvent()
    {
        // Removes the same four delegates that SetEvent added, so the two methods must be kept in
        // step.
        EventDelegate.Remove(mGuildNameInputInfo.mInput.onSubmit , OnChangeGuildName);
        EventDelegate.Remove(mGuildPolicyPulldownInfo.mPopupList.onChange , OnChangeGuildPolicy);
        EventDelegate.Remove(mGuildScalePulldownInfo.mPopupList.onChange , OnChangeGuildScale);
        EventDelegate.Remove(mGuildHoleLevelPulldownInfo.mPopupList.onChange , OnChangeGuildHoleLevel);
    }

#endregion


#region SetEnableSearchButton Ы╦Ы╦Ы╦
    /// <summary>
    /// SetEnableSearchButton Ы╦Ы╦Ы╦
    /// </summary>
    private void SetEnableSearchButton()
    {
    }

#endregion


#region єебтае╗гиесюХеы♥рю╘Ё╝й╞ЪиеюПеУе╚єб║╦╆2ж
    /// <summary>
    /// єебтае╗гиесюХеы♣ющоющеы♥рю╘Ё╝й╞ЪиеюПеУе╚єб║╦╆2ж
    /// </summary>
    /// <param name="list">1Ё╝й╞ЪиеюПеУе╚Хреъ╝доди╬Ё╝й╞ЪиеюПеУе╚К╦гАдефійко║╦ог</param>
    /// <returns></returns>
    private List<string> GetLocalizePopupList(List<string> list)
    {
        // Builds a new list instead of editing the input. Order and count are kept, with one entry
        // per key.
        List<string> result =new List<string>() ;

        foreach (string key in list)
        {
            // Each entry is looked up as a text key. An empty input list gives an empty result.
            string value = SysTextData.GetText(key);
            
            //пусюеэебеые╧╪дехуб╝пйдггиесюПеУе╔║╦╫Вдггиесю╗2ж║╦ог
            if (value == "[未設定]")
            {
                // When the lookup returns the marker string compared above, the raw key is shown
                // instead, so the popup never displays that marker.
                result.Add(key);
            }
            else
            {
                result.Add(value);
            }
        }

        return result;
    }
#endregion





#region єегеыююпочХеы║Ицб╩еие╔╞ёу
    /// <summary>
    /// єегеыююпочХеы║Ицб╩еие╔╞ёу
    /// </summary>
    private void OnChangeGuildName()
    {
        // Copies the submitted input value into the display label.
        mGuildNameInputInfo.mLabel.text = mGuildNameInputInfo.mInput.value;
    }
#endregion

#region єегесиеюПеУе╚╛©ргггЕе╔╞ёу
    /// <summary>
    /// єегесиеюПеУе╚╛©ргггЕе╔╞ёу
    /// </summary>
    private void OnChangeGuildPolicy()
    {
        // Ignored while mIsInitPulldown is set. Unlike the hole-level handler, it does not clear
        // the flag.
        if ( mIsInitPulldown ) {
            return;
        }

        mGuildPolicyPulldownInfo.mLabel.text = mGuildPolicyPulldownInfo.mPopupList.value;
    }
#endregion

#region єеще╓ебеьеюПеУе╚╛©ргггЕе╔╞ёу

    /// <summary>
    /// єеще╓ебеьеюПеУе╚╛©ргггЕе╔╞ёу
    /// </summary>
    private void OnChangeGuildScale()
    {
        // Same gate as the policy handler: returns without touching the label while the flag is
        // set.
        if ( mIsInitPulldown ) {
            return;
        }

        mGuildScalePulldownInfo.mLabel.text = mGuildScalePulldownInfo.mPopupList.value;
    }
#endregion

#region єебтае╗гиесюПеУе╚╛©ргггЕе╔╞ёу
    /// <summary>
    /// єебтае╗гиесюПеУе╚╛©ргггЕе╔╞ёу
    /// </summary>
    private void OnChangeGuildHoleLevel()
    {
        // This is the only place the flag is cleared. The first hole-level change after Start is
        // swallowed and opens the gate for all three handlers; later changes update the label.
        if ( mIsInitPulldown ) {
            mIsInitPulldown = false;
            return;
        }

        mGuildHoleLevelPulldownInfo.mLabel.text = mGuildHoleLevelPulldownInfo.mPopupList.value;
    }
#endregion
}
}
