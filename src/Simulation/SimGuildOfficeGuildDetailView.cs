/*
 * Builds the guild detail panel. cmdCreate starts asynchronous loads for three prefabs: a dialog,
 * a shared scroll view and a member cell. It polls until all three are finished, then instantiates
 * the dialog and scroll view on this panel and fills the view with a fixed number of member cells.
 * The loaded requests, the dialog, the scroll view and the cell list are shared fields that
 * Release tears down. Release runs from both cmdRelease and OnDestroy. JoinButton and
 * GuildMemberCell expose the created widgets, so they are usable only after creation has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
/// <summary>
/// GuildOfficeGuildDetailView
/// </summary>
public class SimGuildOfficeGuildDetailView : SimPanelView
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
        /// Phases run in the order INIT, CREATE, DONE. The inherited phase integer holds the
        /// current one, so the numeric values must follow that order.
        /// </summary>
        INIT     = 0,
        CREATE,
        DONE    ,
    }
    //==============================
    // єеекфегЧегЗ╕ЃУ╠╤Э
    //==============================
    /// <summary>
    /// Resourceл кюВЯЃП╛фПч
    /// </summary>
    private enum ResourceType
    {
        GUILD_DETAIL_DIALOG       = 0,
        SCROLL_VIEW,
        GUILD_MEMBER_CELL,
        /// <summary>
        /// SIZE_OF must stay last. Its value, 3, is the entry count that sizes mRequests and bounds
        /// every loop over it. Each earlier value indexes the path at the same position in
        /// RESOURCE_NAME_TABLE.
        /// </summary>
        SIZE_OF ,        
    }

    /// <summary>
    /// GUILD_MEMBER_LIST_NUM
    /// </summary>
    private const int GUILD_MEMBER_LIST_NUM = 5;

    /// <summary>
    /// Иа╔ыо╩ИПЕЙРфьбй
    /// </summary>
    private DRAROTEC.SysResourceRequest[] mRequests = null;
    /// <summary>
    /// ╫Ц╝ЯжЩЭиЖПЙа╔ыо╩ИПЕЙРфь╘Й╖╝ч┐ьбй
    /// </summary>
    private string[] RESOURCE_NAME_TABLE ={
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Guild/" + "InformationOffice/" + "SimGuildOfficeGuildDetailDialog.prefab",
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Common/"  + "SimUIScrollView.prefab",
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Guild/" + "InformationOffice/" + "SimGuildOfficeGuildMemberCell.prefab",
    };

    //================================================
    // єеЙюТ╕ ебтгфЯе╘ебеыебешее
    //================================================


    /// <summary>
    /// ебтгфЯе╘ебеьГенеы
    /// </summary>
    private List<SimGuildOfficeGuildMemberCell> mGuildMemberCellList = new List<SimGuildOfficeGuildMemberCell>();

    /// <summary>
    /// єегЧегЗ╕ЃдзБ╫й╨
    /// </summary>
    private SimGuildOfficeGuildDetailDialog mGuildDetailDialog = null;


    /// <summary>
    /// єгем╝©еЙе°еъжЪк╙ебеьГенеы
    /// </summary>
    private GameObject mScrollViewObject = null;

    /// <summary>
    /// єгем╝©еЙе°еъжЪк╙
    /// </summary>
    private SimUIScrollView mScrollView = null;

#region GuildDetailDialog
    /// <summary>
    /// GuildDetailDialog
    /// </summary>
    public SimGuildOfficeGuildDetailDialog GuildDetailDialog { get { return mGuildDetailDialog; } }
#endregion

#region ScrollView
    /// <summary>
    /// ScrollView
    /// </summary>
    public SimUIScrollView ScrollView { get { return mScrollView; } }
#endregion

#region GuildMemberCell
    /// <summary>
    /// GuildMemberCell
    /// </summary>
    public List<SimGuildOfficeGuildMemberCell> GuildMemberCell { get { return mGuildMemberCellList; } }
#endregion

#region JoinButton
    /// <summary>
    /// JoinButton
    /// </summary>
    public SimUIButton JoinButton { get { return mGuildDetailDialog.JoinButton; } }
#endregion

#region єеекфегЧегЗ╕Ї
    /// <summary>
    /// єегЧегЗ╕Ї
    /// </summary>
    public override void cmdCreate()
    {
        // Each call does the work of the current phase and advances phase, so loading and
        // instantiation are spread across several calls.
        switch ((CommandCreatePhase)phase)
        {
            case CommandCreatePhase.INIT:

                // єем│Мдуисы╪е╩ё
                {
                    // єегЧегЗ╕ЃйрЁЕ╦ GuildOfficeDialog єегеЙе°еъжЪк╙
                    {
                        //-------------------------------------
                        //     єегеЙе°еъжЪк╙
                        //-------------------------------------
                        mRequests = new SysResourceRequest[(int)ResourceType.SIZE_OF];
                        for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i)
                        {
                            // Loads start here and are only checked in the next phase.
                            // mRequests[i] always matches RESOURCE_NAME_TABLE[i].
                            mRequests[i] = SysResourceLoader.Load(RESOURCE_NAME_TABLE[i], SysResourceLoadType.Async);
                        }

                    }
                }

                phase = (int)CommandCreatePhase.CREATE;
                break;

            // Returns early while any of the three requests is unfinished, leaving phase at CREATE
            // so the check repeats on the next call. Nothing is instantiated until every prefab is
            // ready.
            case CommandCreatePhase.CREATE:
                //--------------------------------------------
                //     єгеЙе°еъжЪк╙╟гс╝еы≤ы╩г
                //--------------------------------------------
                for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i) { if (!mRequests[i].isDone) { return; } }


                    //--------------------------------------------
                    //     єегЧегЗ╕Їж│╨╧жЭшп┤и┴Щ╦
                    //--------------------------------------------
                    mGuildDetailDialog = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.GUILD_DETAIL_DIALOG].prefab).GetComponent<SimGuildOfficeGuildDetailDialog>();

                    //--------------------------------------------
                    //     єебтгфЯе╘ебеьГенеыеуеєеєб╝я
                    //--------------------------------------------
                    mScrollViewObject = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.SCROLL_VIEW].prefab);
                    // Keeps both the GameObject and its SimUIScrollView component. The object is
                    // the parent for new cells and is what Release destroys; the component
                    // receives the cells and the padding.
                    mScrollView = mScrollViewObject.GetComponent<SimUIScrollView>();
                    mScrollView.cellPadding = 40.0f;

                    // єегЬегеч╝м▓╘╫╒╚я
                    mScrollView.gameObject.SetActive(false);
                    // Cells are built and added while the scroll view object is inactive. It is
                    // switched back on only after cmdScrollView has reset the view's position and
                    // anchor.
                    cmdScrollView();
                    mScrollView.gameObject.SetActive(true);

                // Completion is signalled on the following call, in the DONE case, not in this
                // one.
                phase = (int)CommandCreatePhase.DONE;
                break;

            case CommandCreatePhase.DONE:
                Done(null);
                break;
        }
    }

#endregion



#region єеекфебеьГенеы
    /// <summary>
    /// єебтгфЯе╘ебеьГенеы
    /// </summary>
    public override void cmdRelease()
    {
        // Release clears every created object before Done reports the command finished. A later
        // OnDestroy call finds the fields null and skips each block.
        Release();

        Done(null);
    }

#endregion

#region єеекфебеьГенеы

    /// <summary>
    /// єебтгфЯе╘ебеьГенеы
    /// </summary>
    public void cmdScrollView()
    {
        // Rebuilds from scratch: the view's cells and the local list are both emptied before new
        // cells are added, so repeated calls do not duplicate rows.
        mScrollView.ClearCells(true);

        //------------------------------------------
        //     єеекфебтгфЯе╘ебеьГенеы
        //------------------------------------------            
        mGuildMemberCellList.Clear();

        // Always creates GUILD_MEMBER_LIST_NUM cells, five, regardless of any data. Index i
        // becomes both the list position and the cell's button number.
        for (int i = 0; i < GUILD_MEMBER_LIST_NUM; ++i)
        {
            // Needs the GUILD_MEMBER_CELL request to be finished, which cmdCreate checks before
            // calling here. Each cell is parented under the scroll view object, so destroying that
            // object in Release removes the cells too.
            mGuildMemberCellList.Add(mRequests[(int)ResourceType.GUILD_MEMBER_CELL].prefab.InstantiateAsChild(mScrollViewObject.transform).GetComponent<SimGuildOfficeGuildMemberCell>());

            // Setup(i) numbers the row from one, so the cell at i = 2 shows 3, and its detail
            // button reports 2 when pressed.
            mGuildMemberCellList[i].Setup(i);
            mScrollView.AddCell(mGuildMemberCellList[i].GetComponent<SimUICell>());
        }

        // Position is reset and the view is anchored to this panel only after all five cells are
        // in place.
        mScrollView.ResetPosition();
        mScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.GuildDetail);        
    }
#endregion


#region єебтгфЯе╘╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// <summary>
    /// єебтгфЯе╘╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// </summary>
    protected void Release()
    {
        // єем├sysresloader╦Лбж unload╞ЁЙюы╪╩жессёжу║╪йеехбЛ╝╚дже╘х╙джщглеУе╚зф╩ЁйрбйбйбЛ╝М┬eзйХ╠К╬чим╜иф─Сб╩жч╫йБК
        if (mRequests != null)
        {
            // Each of the three assets is unloaded, then the array is nulled so a second Release
            // call skips this block.
            for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i) { mRequests[i].UnloadAsset();}
            mRequests = null;
        }


        //------------------------------------------
        //     єегЧегЗ╕Ї
        //------------------------------------------
        if (mGuildDetailDialog != null)
        {
            // Destroys the dialog's whole GameObject, not just the component, and nulls the field,
            // so JoinButton can no longer reach it.
            UnityEngine.Object.Destroy(mGuildDetailDialog.gameObject);
            mGuildDetailDialog = null;
        }


        if (mScrollViewObject != null)
        {
            // The member cells are children of this object and are destroyed with it.
            UnityEngine.Object.Destroy(mScrollViewObject);
            mScrollView = null;
            mScrollViewObject = null;
        }

        //------------------------------------------
        //     єебтгфЯе╘ебеьГенеы
        //------------------------------------------
        if (mGuildMemberCellList != null)
        {
            mGuildMemberCellList.Clear();
            // After this the GuildMemberCell property returns null, and cmdScrollView, which
            // clears this list, must not run on this instance again.
            mGuildMemberCellList = null;
        }
    }

#endregion
    

#region єеем╤Тз╫
    /// <summary>
    /// єеем╤Тз╫
    /// </summary>
    protected override void OnDestroy()
    {
        // Release runs first, then base cleanup. When cmdRelease already ran, every field is null
        // and this Release changes nothing.
        Release();
        base.OnDestroy();
    }

#endregion




}
}
