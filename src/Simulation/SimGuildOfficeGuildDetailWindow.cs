/*
 * Drives the guild detail screen as a phased window. OnInitialize sets music, background and
 * title, creates a quest helper and returns a new SimGuildOfficeGuildDetailView. cmdCreate waits
 * for the helper's request, replacing the helper on failure, stores its JSON in SimParamManager
 * and then hands off to the view's own cmdCreate. cmdInput binds the member detail and join
 * buttons. It then either leaves with the result a handler or SimUIManager provides, or walks a
 * yes/no join dialog and a follow-up confirm dialog; OK on the latter sets the guild office
 * transition and returns to a bookmark.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
/// <summary>
/// єегЧегЗ╕ЃдзБ╫йп╛щп╛╧жещгАешее
/// </summary>
public class SimGuildOfficeGuildDetailWindow : SimWindowBase
{
    //================================================
    // єеекфегЧегЗ╕Ї
    //================================================
    /// <summary>
    /// CommandCreate єегЧегЗ╕Ї
    /// </summary>
    private enum CommandCreatePhase
    {
        /// <summary>
        /// Two phases only: INIT repeats until the quest request succeeds, then DONE reports
        /// completion.
        /// </summary>
        INIT = 0,
        DONE    ,
    }

    //================================================
    // єеекфегЧегЗ╕Ї
    //================================================
    /// <summary>
    /// єебургЧегЗ╕Ї
    /// </summary>
    private enum CommandInputPhase
    {
        INIT                        = 0,
        /// <summary>
        /// Polled on every call. A join press moves on to the confirmation dialog, and any other
        /// input result ends the input command.
        /// </summary>
        INPUT_WAIT                  ,   // єебургугЧеН╝лзЙЭб╫р╘кЖэЗ╦wait
        DISP_GUILD_JOIN_CONFIRM_DIALOG ,    // є╝еъеєе╪едеуебеье╪приеьебея
        GUILD_JOIN_CONFIRM_WAIT  ,
        DISP_GUILD_JOIN_COMPLETE ,    // є╝еъеєе╪едеуебеье╪приеьебея
        GUILD_JOIN_COMPLETE   , 
        DONE                        ,
    }


    /// <summary>
    /// єегЧегЗ╕ЃдзБ╫
    /// </summary>
    private SimGuildOfficeGuildDetailView mView = null;

    /// <summary>
    /// єебургоеф╧╤ебеьГенеы
    /// </summary>
    private SimWindowInputResult mInputResult = null;

    /// <summary>
    /// єгеюеясиеое╗е├е╚я
    /// </summary>
    private SimSeqHttpRequestQuestHelper mQuestHelper = null;

    /// <summary>
    /// Destroyed in Release when set. The dialogs that cmdInput opens are tracked through
    /// mCmdRequest instead.
    /// </summary>
    private SimSeqMessageDialog      JoinDecideDialog  = null;       // єеешее╗хе╝едеуьорб╝еь╝пбеъеояпеЙ╘Й╖ы╪...╕Г╩╕е╟ебеы╔╫Ї♥V╖╝ч┐ьб╝е╤едеупмеэеб
                                                                     // єХgame usбйbusyбйhpб╫єг╝щ╤ФМСA╞ЁГ╩/д╧е║║

    /// <summary>
    /// єебурипеьу─╤Э
    /// </summary>
    private DRAROTEC.SysCommandRequest mCmdRequest = null;
    

#region єнеье╫


    /// <summary>
    /// єнеье╫ебеьГенеы
    /// </summary>
    public override SimViewBase OnInitialize()
    {
        // єегеЙе°еъбб
        {
            // єгем╝©еЙе°еъбб
            {
                SysAudioPlayer.PlayBGM("bgm_sim_common" );
            }
        }

        // cmdCreate polls this helper's request and replaces the helper if it fails.
        mQuestHelper = new SimSeqHttpRequestQuestHelper();

       



        bgType = SimBGType.BgShop;

        // єебтбп╦ф╩ЄефШ(єгем╝©еЙе°еъбб)
        menuTitle = SysTextData.GetText("guild_information_office_title");

        //фкIв╘Б╗╩Щ╔ьemIjewelIєЕ╝ЯеЙ╝═Ыт╞ЁемамфЭ
        mView = new SimGuildOfficeGuildDetailView ();
        // The returned view is also kept in mView, which cmdCreate and the button bindings use.
        return mView;
    }

#endregion


#region єегЧегЗ╕Ї
    /// <summary>
    /// єегЧегЗ╕Ї
    /// </summary>
    public override void cmdCreate()
    {

        switch ((CommandCreatePhase)phase)
        {
            case CommandCreatePhase.INIT:



                // єгем╝©еЙе°еъбб
                if (!mQuestHelper.request.isDone) { break; }
                // On failure a fresh helper replaces the old one and phase stays INIT, so the next
                // call waits on the new request. There is no retry limit.
                if (mQuestHelper.isFail) { mQuestHelper = new SimSeqHttpRequestQuestHelper(); }
                else{
                    //--------------------------------------------
                    //     єегЙюеэеуге╝л╜жЭеед║性юЫескеъеєе╗е├е╚ж╞х╞юс
                    //--------------------------------------------
                    SimParamManager.jsonQuestHelper = mQuestHelper.jsonResult;


                    

                    // єего╗е├е╚ябеЖебеы
                    WaitCommand(mView, mView.cmdCreate);
                    // Phase moves to DONE only after the quest JSON is stored in SimParamManager
                    // and WaitCommand has been given the view's cmdCreate.
                    // OnPressMemberDetailButton later indexes that stored JSON.
                    phase = (int)CommandCreatePhase.DONE;
                }
                break;

            case CommandCreatePhase.DONE:
                Done();
                break;
        }
    }

#endregion




#region єнеье╞ьеуеве├е╚
    /// <summary>
    /// єнеье╞ьеуеве├е╚
    /// </summary>
    public override void cmdInput()
    {
        // Each call runs one phase. The handlers only set mCmdRequest or mInputResult, and this
        // switch turns those fields into phase changes.
        switch ((CommandInputPhase)phase)
        {
            case CommandInputPhase.INIT:

                // єебургоеф╧╤ебеьГенеы
                mInputResult = null;

                // єебургугЧеН╝лзЙЭб╫р╘кЖэЗ╦
                AddCallback();

                // єебургё╝еъеєе╪едеууюе┘ебеэею╗е├е╚
                SimUIManager.BeginAcceptButtonPress();


                // From here button presses are accepted and both handlers are attached.
                phase = (int)CommandInputPhase.INPUT_WAIT;
                break;

            // єебургегЧеюеое╗е├е╚-mQuestHelper u,i fag-ю/й╚зОcallback
            case CommandInputPhase.INPUT_WAIT:
                {
                    // A join press is checked first. OnPressJoinButton stores the yes/no dialog's
                    // request in mCmdRequest, and that takes priority over any input result.
                    if (mCmdRequest!= null)
                    {
                        phase = (int)CommandInputPhase.DISP_GUILD_JOIN_CONFIRM_DIALOG;
                    }
                    else
                    {
                        // mInputResult may already be set by OnPressMemberDetailButton. Only when
                        // it is still null is SimUIManager.inputResult read, and null there too
                        // means no input yet, so the phase repeats.
                        if (mInputResult == null)
                        {
                            mInputResult = SimUIManager.inputResult;

                            if (mInputResult == null) { break; }
                        }

                        //fag¤дюХcallback.
                        RemoveCallback();

                        // Callbacks are removed and button acceptance is ended on this exit path,
                        // before DONE passes mInputResult to Done.
                        SimUIManager.EndAcceptButtonPress();
                        phase = (int)CommandInputPhase.DONE;
                    }
                }
                break;



            // єеюғ╝е║ересеэСАешее
            case CommandInputPhase.DISP_GUILD_JOIN_CONFIRM_DIALOG:
                {
                    //-----------------------------------------
                    //     єем╠б╪джерегЙ╪дЖю╞сю║么Фжешее╗е├е╚
                    //-----------------------------------------
                    WaitRequest(mCmdRequest);
                    // WaitRequest is given the yes/no request, and its answer is read in the next
                    // phase.
                    phase = (int)CommandInputPhase.GUILD_JOIN_CONFIRM_WAIT;
                }break;

            case CommandInputPhase.GUILD_JOIN_CONFIRM_WAIT:
                {
                    // YES opens a second confirm dialog and moves on. NO clears both fields and
                    // returns to INPUT_WAIT with the buttons still bound, so the user can choose
                    // again. Any other value leaves the phase unchanged, and the result is read
                    // again on the next call.
                    int result = (int)(mCmdRequest.result);

                    //-----------------------------------------
                    //     єего╗е├е╚ябеЖебеы
                    //-----------------------------------------
                    if (result == (int)SimSeqMessageDialog.ButtonType.YES)
                    {
                        //жщеу╗ъможфеБбббе╔е╜е╚х╤фп╝ё

						mCmdRequest = null;
						// The old request reference is replaced by the confirm dialog's request,
						// which the next two phases wait on.
						mCmdRequest = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_office_guild_join_decide"),SysUIPanelId.Dialog).request;
                        phase = (int)CommandInputPhase.DISP_GUILD_JOIN_COMPLETE;
                    }
                    else if(result == (int)SimSeqMessageDialog.ButtonType.NO)
                    {
                        // ╞т╛h╧ҐеьеЖебеыеь╪д
                        mInputResult = null;
						mCmdRequest = null;
                        phase = (int)CommandInputPhase.INPUT_WAIT;
                    }
                }break;

            // єебеье╪прео╗е├е╚
            case CommandInputPhase.DISP_GUILD_JOIN_COMPLETE:
                {
                    //-----------------------------------------
                    //     єем╠б╪джерегЙ╪дЖю╞сю║ 
                    //-----------------------------------------
                    WaitRequest(mCmdRequest);
                    phase = (int)CommandInputPhase.GUILD_JOIN_COMPLETE;
                }break;

            case CommandInputPhase.GUILD_JOIN_COMPLETE:
                {
                    // Only OK finishes: it sets the static transition type to GUILD_CREATE and
                    // builds a Bookmark result. Any other value keeps this phase.
                    int result = (int)(mCmdRequest.result);
                    //-----------------------------------------
                    //     єего╗е├е╚ябеЖебеы
                    //-----------------------------------------
                    if (result == (int)SimSeqMessageDialog.ButtonType.OK)
                    {
                        SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.GUILD_CREATE;
                        mInputResult = new SimWindowInputResult() { changeType = SimWindowChangeType.Bookmark};
                        phase = (int)CommandInputPhase.DONE;
                    }
                }break;

            case CommandInputPhase.DONE:
                // Done receives whichever result ended input: a Next result from a member press,
                // SimUIManager's result, or the Bookmark result after a completed join.
                Done(mInputResult);
                break;
        }
    }

#endregion

#region єг╝щ0KeyAисы
    /// <summary>
    /// єам╝стикж│╨╧
    /// </summary>
    public override void cmdShow()
    {
        // The ticker is set up before the base show runs with the first argument, so args must not
        // be empty.
        SimUIManager.ticker.Setup(10058);
        SelfCommand(base.cmdShow, args[0]);
        Done();
    }

#endregion


#region єебтгфЯе╘╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// <summary>
    /// єебтгфЯе╘╩чом║реб
    /// </summary>
    public override void cmdRelease()
    {
        // єем│ренеы│╝лзбеь╝лф╙
        Release();


        Done();
    }

#endregion

#region єегЬегеч




    /// <summary>
    /// єебургугЧеН╝лзЙЭб╫
    /// </summary>
    private void AddCallback()
    {
        // єебтгфЯе╘ебеьГенеыеу
        foreach (SimGuildOfficeGuildMemberCell cell in mView.GuildMemberCell)
        {
            // єебтгфЯе╘ггБхебт╔ыо╩ИПЕЙргб╝
            cell.MemberDetailButton.onClick += OnPressMemberDetailButton;
        }

        // єегЧегЗ╕ЃдзБ╫
        // єегесги╝бббт╔ыо╩ИПЕЙргб╝
        mView.GuildDetailDialog.JoinButton.onClick += OnPressJoinButton;
    }


    /// <summary>
    /// єебургугЧеН╝лзЙЭб╫├эгёгђ
    /// </summary>
    private void RemoveCallback()
    {
        // єебтгфЯе╘ебеьГенеыеу
        foreach (SimGuildOfficeGuildMemberCell cell in mView.GuildMemberCell)
        {
            // єебтгфЯе╘ггБхебт╔ыо╩ИПЕЙргб╝
            cell.MemberDetailButton.onClick -= OnPressMemberDetailButton;
        }

        // єегЧегЗ╕ЃдзБ╫
        // єегесги╝бббт╔ыо╩ИПЕЙргб╝
        mView.GuildDetailDialog.JoinButton.onClick -= OnPressJoinButton;
    }

    /// <summary>
    /// OnPressMemberDetailButton +++++
    /// </summary>
    /// <param name="buttonNo">╛н╧</param>
    private void OnPressMemberDetailButton(int buttonNo)
    {
        // Logs the pressed button number, which equals the cell's position in the view's member
        // list because Setup assigns buttonNo from the loop index.
        SysDebug.Log("■メンバー詳細ボタン押下 : " + buttonNo);

        // єем╞х╞юдеу╔╫Іг╦еШеьеѓеёюПАЭ╦ bmemberIndex
        int bmemberIndex = mView.GuildMemberCell[buttonNo].listIndex;


        // The pressed cell's listIndex selects the helper entry in the JSON that cmdCreate stored.
        // Setting mInputResult makes INPUT_WAIT leave with a Next change on its next call, opening
        // SimHunterDetailWindow for that entry.
        mInputResult = new SimWindowInputResult() { changeType = SimWindowChangeType.Next, nextWindow = new SimHunterDetailWindow( SimParamManager.jsonQuestHelper.helper[ bmemberIndex] ) };
    }


    /// <summary>
    /// OnPressJoinButton +++++
    /// </summary>
    /// <param name="buttonNo">╛н╧</param>
    private void OnPressJoinButton(int buttonNo)
    {
        // єем╠б╪джерегЙ╪дЖю╞сю║ 
        mCmdRequest = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_office_guild_join_confirm"), SysUIPanelId.Dialog).request; 
    }

#endregion

#region єеем╤ЖЮЁьеэ
    /// <summary>
    /// Called from cmdRelease. It destroys only JoinDecideDialog and does not touch mView's
    /// objects.
    /// </summary>
    private void Release()
    {
        // єем╤ЦжУн╦│ренеы│╝л
        if (JoinDecideDialog != null) { JoinDecideDialog.Destroy(); JoinDecideDialog = null; }
    }

#endregion


}
}
