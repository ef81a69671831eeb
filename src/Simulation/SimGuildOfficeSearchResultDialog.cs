/*
 * Search result dialog holding a guild name input with its label, plus filter and search buttons.
 * Start attaches the handlers. Submitting the name copies it to the label, and either button press
 * or Escape sets IsDone for whatever polls the dialog. Destroy must be called to detach the
 * handlers.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// SimGuildOfficeSearchResultDialog
/// </summary>
public class SimGuildOfficeSearchResultDialog : MonoBehaviour
{
#region GuildNameInputInfo
    /// <summary>
    /// Serializable so the input and label pair can be assigned in the Unity inspector.
    /// </summary>
    [System.Serializable]
    private class GuildNameInputInfo
    {
        public UIInput   mInput = null;
        public UILabel  mLabel = null;
    }
#endregion

#region єебедебтае Ц╙дещгАещж/єболео╗е├е╚
    /// <summary>
    /// mGuildNameInputEXT Ц╙дещгБ
    /// </summary>
	[SerializeField]
    private GuildNameInputInfo      mGuildNameInputInfo     = null;

    /// <summary>
    /// mGuildFilterButton яБ╝╔╫ЇЬгБ
    /// </summary>
	[SerializeField]
    private SimUIButton mFilterButton    = null;

    /// <summary>
    /// mGuildSearchButton яБ╝╔╫ЇЬгБ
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

#region mGuildNameInputEXT - Ц╙дещгБ
#endregion

#region mFilterButton - яБ╝╔╫ЇЬгБ
#endregion

#region mGuildSearchButton - яБ╝╔╫ЇЬгБ
#endregion

#region єейюеы/╞ёу チチチ
    /// <summary>
    /// єейюеы/╞ёу
    /// </summary>
    public string GuildNameValue
    {
        // Passes straight through to the input's value. The label is updated only on submit.
        get { return mGuildNameInputInfo.mInput.value; }
        set { mGuildNameInputInfo.mInput.value = value; }
    }

#endregion

#region єг╝щеге╝й/^IvIlиЖт╔
    /// <summary>
    /// mAnime maxX Ьж/ж│г╝М┬Лфтга
    /// </summary>
    public Animation Anime { get { return mAnime; } }

#endregion

#region FilterButton Ы╦Ы╦Ы╦
    public SimUIButton FilterButton { get { return mFilterButton; } }
#endregion

#region mSearchButton Ы╦Ы╦Ы╦
    public SimUIButton SearchButton { get { return mSearchButton; } }
#endregion

#region IsDone Ы╦Ы╦Ы╦
    public bool IsDone { get;  set; }
#endregion

#region Ф╬ЁзБ╫
    public void Start()
    {
        SetEvent();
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
    /// Only detaches the handlers; the GameObject stays until it is destroyed elsewhere.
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
        // The buttons use C# event subscription while the input uses the EventDelegate list.
        // RemoveEvent undoes all three in the same way.
        EventDelegate.Add(mGuildNameInputInfo.mInput.onSubmit , OnChangeGuildName);
        mFilterButton.onPressOn += OnPressFilterButton;
        mSearchButton.onPressOn += OnPressSearchButton;
    }

#endregion

#region RemoveEvent Ы╦Ы╦Ы╦

    /// <summary>
    /// дегеЎ├эгёгђ дегеЎ├эгёгђ Ы╦
    /// </summary>
    public void RemoveEvent()
    {
        EventDelegate.Remove(mGuildNameInputInfo.mInput.onSubmit , OnChangeGuildName);
        mFilterButton.onPressOn -= OnPressFilterButton;
        mSearchButton.onPressOn -= OnPressSearchButton;
    }

#endregion

#region OnPressFilterButton Ы╦Ы╦Ы╦
    /// <summary>
    /// OnPressFilterButton Ы╦Ы╦Ы╦
    /// </summary>
    /// <param name="buttonNo">┴Иеи /param>
    private void OnPressFilterButton( int buttonNo)
    {
        // Filter and search presses have the same effect and the button number is not used, so
        // IsDone alone does not tell which button ended the dialog.
        IsDone = true;
    }
#endregion

#region OnPressSearchButton Ы╦Ы╦Ы╦
    /// <summary>
    /// OnPressSearchButton Ы╦Ы╦Ы╦
    /// </summary>
    /// <param name="buttonNo">┴Иеи /param>
    private void OnPressSearchButton( int buttonNo)
    {
        IsDone = true;
    }

#endregion

#region єегеыююпочХеы║Ицб╩еие╔╞ёу
    /// <summary>
    /// єегеыююпочХеы║Ицб╩еие╔╞ёу
    /// </summary>
    private void OnChangeGuildName()
    {
        // The label shows the value exactly as submitted.
        mGuildNameInputInfo.mLabel.text = mGuildNameInputInfo.mInput.value;
    }
    #endregion
}
}
