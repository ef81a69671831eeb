using UnityEngine;

namespace Simulation
{
/// <summary>
/// GuildOfficeGuildDetailДтЬвх
/// </summary>
public class SimGuildOfficeGuildDetailDialog : MonoBehaviour
{
#region єб°жфгБГфПЭ
    /// <summary>
    /// гВЃгГЂгГЙЛВ│Ыгё╝Ьуц╕╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mGuildName = null;
    
    /// <summary>
    /// гВЃгГЂгГЙгГбгГ│гГРгГ╝Щп│╛
    /// </summary>
	[SerializeField]
    private UILabel mGuildHoleLevel = null;

    /// <summary>
    /// mGold - золл╜юпБихгсг╚щЩ│Ш╦ЁЫгё╝Ьуц╕╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mGold = null;
    
    /// <summary>
    /// mMedal - гВЃгГЂгГЙрдыгАгВЂгВдгГ│╕ь┐Ащ╦ЁЫгё╝Ьуц╕╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mMedal = null;

    /// <summary>
    /// mGuildPolicy - гВЃгГЂгГЙВЊЖуБ╩Вы╦A
    /// </summary>
	[SerializeField]
    private UILabel mGuildPolicy = null;

    /// <summary>
    /// mJoinSystem - ╝ь╝╦╫Ч╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mJoinSystem = null;

    /// <summary>
    /// mRecentRanking - ╠Г╩Ч╗ЇуЛ╝╟╫
    /// </summary>
	[SerializeField]
    private UILabel mRecentRanking = null;

    /// <summary>
    /// mHigestRanking - уЩ color=cyan>╩ЁЗ╛╫чп│╛fзВЮЪФЛ╝ЯЬгБ
    /// </summary>
	[SerializeField]
    private UILabel mHigestRanking = null;

    /// <summary>
    /// mMemberNum - ч┐щ╛╧ч╕┐хг╚и░дЗ
    /// </summary>
	[SerializeField]
    private UILabel mMemberNum = null;

    /// <summary>
    /// mComment - уе╕гВдуГвНш╗изЛ╝Ь╙дещгБ
    /// </summary>
	[SerializeField]
    private UILabel mComment = null;

    /// <summary>
    /// mJoinButton - ╝ь╝╦╫ЧЬгБ
    /// </summary>
	[SerializeField]
    private SimUIButton mJoinButton = null;

#endregion

#region єг╝щеге╝й
    /// <summary>
    /// mAnime maxX Ьж/ж│г╝М┬Лфтга
    /// </summary>
    [SerializeField]
    private Animation mAnime;

#endregion

#region mGuildName - гВЃгГЂгГЙЛВ│Ыгё╝Ьуц╕╙дещгБ
#endregion

#region mGuildHoleLevel - гВЃгГЂгГЙгГбгГ│гГРгГ╝Щп│╛
#endregion

#region mGold - золл╜юпБихгсг╚щЩ│Ш╦ЁЫгё╝Ьуц╕╙дещгБ
#endregion

#region mMedal - гВЃгГЂгГЙрдыгАгВЂгВдгГ│╕ь┐Ащ╦ЁЫгё╝Ьуц╕╙дещгБ
#endregion

#region mGuildPolicy - гВЃгГЂгГЙВЊЖуБ╩Вы╦A
#endregion

#region mJoinSystem - ╝ь╝╦╫Ч╙дещгБ
#endregion

#region mRecentRanking - ╠Г╩Ч╗ЇуЛ╝╟╫
#endregion

#region mHigestRanking - уЩ color=cyan>╩ЁЗ╛╫чп│╛fзВЮЪФЛ╝ЯЬгБ
#endregion

#region mMemberNum - ч┐щ╛╧ч╕┐хг╚и░дЗ
#endregion

#region mComment - уе╕гВдуГвНш╗изЛ╝Ь╙дещгБ
#endregion

#region mJoinButton - ╝ь╝╦╫ЧЬгБ
#endregion

#region JoinButton Ы╦Ы╦Ы╦
    public SimUIButton JoinButton { get { return mJoinButton; } }
#endregion

#region mAnime maxX Ьж/ж│г╝М┬Лфтга

    /// <summary>
    /// mAnime maxX Ьж/ж│г╝М┬Лфтга
    /// </summary>
    public Animation Anime { get { return mAnime; } }

#endregion

#region IsDone Ы╦Ы╦Ы╦
    public bool IsDone { get; set; }
#endregion

#region Ф╬ЁзБ╫
    public void Start()
    {
        // Subscribes before clearing the flag, so a press can only arrive once the dialog has
        // reset its done state for this showing.
        SetEvent();
        IsDone = false;
    }

#endregion

#region ≤ьгЪж­Ы╦Ы╦Ы╦
    /// <summary>
    /// Polled each frame; Escape counts as a close request the same way the join button does, so an
    /// owner cannot tell the two apart through IsDone.
    /// </summary>
    public void Update()
    {

        // └ЖЁщёЛёУёЫ╪досАд(изЙЭБ╫О╙дЛ)Ы╦ч╣ЛБьгЪьюронЪбЛ╝М┬Ж╪ьгЪж­ф╡еж╪дН
        if (Input.GetKeyDown(KeyCode.Escape)) { IsDone = true;}
    }

#endregion

#region ясряяя Ы╦Ы╦Ы╦
    /// <summary>
    /// Not Unity's OnDestroy, so the owner has to call this itself; the button handler stays
    /// attached until it does.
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
        // Uses +=, so calling SetEvent twice without RemoveEvent would run the handler twice per
        // press.
        mJoinButton.onPressOn += OnPressJoinButton;
    }

#endregion

#region RemoveEvent Ы╦Ы╦Ы╦

    /// <summary>
    /// дегеЎ├эгёгђ дегеЎ├эгёгђ Ы╦
    /// </summary>
    public void RemoveEvent()
    {
        mJoinButton.onPressOn -= OnPressJoinButton;
    }

#endregion

#region OnPressJoinButton Ы╦Ы╦Ы╦
    /// <summary>
    /// OnPressJoinButton Ы╦Ы╦Ы╦
    /// </summary>
    /// <param name="buttonNo">┴Иеи /param>
    private void OnPressJoinButton( int buttonNo)
    {
        // The dialog only raises the flag; what joining means is left to whoever polls IsDone.
        IsDone = true;
    }
#endregion
}
}
