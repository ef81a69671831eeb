/*
 * Builds the guild search result panel from a list of SimJsonGuildData passed as args[0].
 * cmdCreate loads the dialog, shared scroll view and guild cell prefabs asynchronously, waits
 * until all are ready, then instantiates the dialog and scroll view on this panel. It fills the
 * view with one cell per guild. Release unloads the prefabs and destroys the created objects. It
 * runs from cmdRelease and again from OnDestroy, where its null checks make the second call do
 * nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
/// <summary>
/// SimGuildOfficeSearchResultView
/// </summary>
public class SimGuildOfficeSearchResultView : SimPanelView
{
    //================================================
    // єеекфегЧегЗ╕Ї
    //================================================
    /// <summary>
    /// CommandCreate єегЧегЗ╕Ї
    /// </summary>
    private enum CommandCreatePhase
    {
        INIT     = 0,
        CREATE,
        /// <summary>
        /// Values follow the order the phases run in, and the inherited phase integer stores the
        /// current one.
        /// </summary>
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
        RESULT_SEARCH_GUILD_DIALOG       = 0,
        SCROLL_VIEW,
        GUILD_CELL,
        /// <summary>
        /// SIZE_OF must stay last. It equals 3, the entry count, and sizes mRequests; each other
        /// value must index its matching path in RESOURCE_NAME_TABLE.
        /// </summary>
        SIZE_OF ,        
    }
    /// <summary>
    /// Иа╔ыо╩ИПЕЙРфьбй
    /// </summary>
    private DRAROTEC.SysResourceRequest[] mRequests = null;
    /// <summary>
    /// ╫Ц╝ЯжЩЭиЖПЙа╔ыо╩ИПЕЙРфь╘Й╖╝ч┐ьбй
    /// </summary>
    private string[] RESOURCE_NAME_TABLE ={
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Guild/" + "InformationOffice/" + "SimGuildOfficeSearchResultDialog.prefab",
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Common/"  + "SimUIScrollView.prefab",
                        "Assets/Sim Assets/Interfaces/" + "Prefabs/" + "Guild/" + "InformationOffice/" + "SimGuildOfficeSearchResultGuildCell.prefab",
    };

    //================================================
    // єеЙюТ╕ ебтаешеы╫
    //================================================


    /// <summary>
    /// ебтаешеый╝Ь
    /// </summary>
    private List<SimGuildOfficeSearchResultGuildCell> mGuildCellList = new List<SimGuildOfficeSearchResultGuildCell>();

    //------------------------------------------
    //     єеекфебтаешеый╝Ь
    //------------------------------------------
    
    /// <summary>
    /// ебтаешеый╝Ь
    /// </summary>
    private List<SimJsonGuildData> mGuildSearchDataList = new List<SimJsonGuildData>();





    //------------------------------------------
    //     єегЧегЗ╕Ї
    //------------------------------------------
    /// <summary>
    /// єегЧегЗ╕ЃдзБ╫й╨
    /// </summary>
    private SimGuildOfficeSearchResultDialog mSearchResultDialog = null;

    //------------------------------------------
    //     єебтаешеые╣еъеєе░
    //------------------------------------------

    /// <summary>
    /// єебтаешеые╣еъеєеьеенеы
    /// </summary>
    private GameObject mScrollViewObject = null;

    /// <summary>
    /// єебтаешеые╣еъеєе
    /// </summary>
    private SimUIScrollView mScrollView = null;

#region SearchResultDialog
    /// <summary>
    /// SearchResultDialog
    /// </summary>
    public SimGuildOfficeSearchResultDialog SearchResultDialog { get { return mSearchResultDialog; } }
#endregion

#region ScrollView
    /// <summary>
    /// ScrollView
    /// </summary>
    public SimUIScrollView ScrollView { get { return mScrollView; } }
#endregion

#region GuildCell
    /// <summary>
    /// GuildCell
    /// </summary>
    public List<SimGuildOfficeSearchResultGuildCell> GuildCell { get { return mGuildCellList; } }
#endregion

#region єеекфегЧегЗ╕Ї
    /// <summary>
    /// єегЧегЗ╕Ї
    /// </summary>
    public override void cmdCreate()
    {
        // Each call runs the current phase and advances it, so loading and building are spread
        // across several calls.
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
                            // All three loads start together, and none is checked until CREATE.
                            mRequests[i] = SysResourceLoader.Load(RESOURCE_NAME_TABLE[i], SysResourceLoadType.Async);
                        }
                    }
                }

                phase = (int)CommandCreatePhase.CREATE;
                break;

            // The check that follows returns early while any request is unfinished. CREATE then
            // repeats on later calls, and nothing is created from a partly loaded set.
            case CommandCreatePhase.CREATE:
                //--------------------------------------------
                //     єгеЙе°еъжЪк╙╟гс╝еы
                //--------------------------------------------
                for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i) { if (!mRequests[i].isDone) { return; } }

                //--------------------------------------------
                //     єегЧегЗ╕Їж│╨╧жЭшп┤и┴Щ╦
                //--------------------------------------------
                mSearchResultDialog = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.RESULT_SEARCH_GUILD_DIALOG].prefab).GetComponent<SimGuildOfficeSearchResultDialog>();

                //--------------------------------------------
                //     єебтаешеые╣еъеєеьеенееы
                //--------------------------------------------
                mScrollViewObject = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.SCROLL_VIEW].prefab);

                // The GameObject parents the cells and is what Release destroys; the component
                // receives the cells.
                mScrollView = mScrollViewObject.GetComponent<SimUIScrollView>();


                // Padding is set before any cell is added.
                mScrollView.cellPadding = 40.0f;

                // єегЬегеч╝м▓╘╫╒╚я
			{
                    // The view is inactive while cmdScrollView fills it and is reactivated
                    // afterwards, even when cmdScrollView returned early with no arguments.
                    mScrollView.gameObject.SetActive(false);
                    cmdScrollView();

                    mScrollView.gameObject.SetActive(true);
                }


                phase = (int)CommandCreatePhase.DONE;
                break;

            case CommandCreatePhase.DONE:
                // Completion is reported on the call after creation.
                Done(null);
                break;
        }
    }

#endregion




#region єебтаешеый╝╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// <summary>
    /// єебтаешеый╝╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// </summary>
    public override void cmdRelease()
    {
        // Release runs before Done, so the panel is emptied by the time the command finishes.
        Release();

        Done(null);
    }

#endregion

#region єебтаешеый╝
    /// <summary>
    /// єебтаешеый╝
    /// </summary>
    public void cmdScrollView()
    {
        // Without arguments nothing is cleared or built, so the scroll view stays empty as created
        // and its position and anchor are not set.
        if( args.Length <= 0) { return; }

        // Existing cells and list entries are dropped first, so a repeated call with a new list
        // replaces the rows.
        mScrollView.ClearCells(true);

        //------------------------------------------
        //     єеекфебтаешеый╝ебеьГенеы
        //------------------------------------------
        mGuildCellList.Clear();

        // args[0] must be a List<SimJsonGuildData>. The cast keeps the caller's list itself, not a
        // copy, and any other type throws InvalidCastException.
        mGuildSearchDataList = (List<SimJsonGuildData>)args[0];

        // One cell per guild. An empty list gives no cells, but the view is still reset and
        // anchored.
        for (int i = 0; i < mGuildSearchDataList.Count; ++i)
        {
            // Cells are children of the scroll view object, so destroying it in Release also
            // removes them.
            mGuildCellList.Add(mRequests[(int)ResourceType.GUILD_CELL].prefab.InstantiateAsChild(mScrollViewObject.transform).GetComponent<SimGuildOfficeSearchResultGuildCell>());
            // The loop index becomes the buttons' number, so a press on the third row reports 2,
            // which is also that guild's index in mGuildSearchDataList.
            mGuildCellList[i].Setup( mGuildSearchDataList[i], i);
            mScrollView.AddCell(mGuildCellList[i].GetComponent<SimUICell>());
        }

        mScrollView.ResetPosition();
        // Anchored to this panel's transform with the search result anchor type, after all cells
        // are added and the position is reset.
        mScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.GuildSearchResult );

    }
#endregion

#region єебтаешеый╝╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// <summary>
    /// єебтаешеый╝╩чом║ремб╔╫Ї║ороеф╧╤е╒ебеые
    /// </summary>
    protected void Release()
    {
        // єем├sysresloader╦Лбж unload╞ЁЙюы╪╩жессёжу║╪йеехбЛ╝╚дже╘х╙джщглеУе╚зф╩ЁйрбйбйбЛ╝М┬eзйХ╠К╬чим╜иф─Сб╩жч╫йБК
        if (mRequests != null)
        {
            // Each of the three loaded assets is unloaded once, and nulling the array makes a
            // repeat Release skip this block.
            for (int i = 0; i < (int)ResourceType.SIZE_OF; ++i) { mRequests[i].UnloadAsset();}
            mRequests = null;
        }


        //------------------------------------------
        //     єегЧегЗ╕Ї
        //------------------------------------------
        if (mSearchResultDialog != null)
        {
            // Destroys the dialog's whole GameObject, and the field is cleared so
            // SearchResultDialog returns null afterwards.
            UnityEngine.Object.Destroy(mSearchResultDialog.gameObject);

            mSearchResultDialog = null;
        }

        if (mScrollViewObject != null)
        {
            UnityEngine.Object.Destroy(mScrollViewObject);
            mScrollView = null;
            mScrollViewObject = null;
        }

        //-----------------------------------------
        //     єебтаешерепб║
        //-----------------------------------------
        if (mGuildCellList != null)
        {
            mGuildCellList.Clear();
            // After this GuildCell returns null, and cmdScrollView, which clears this list, must
            // not run on this instance again.
            mGuildCellList = null;
        }
    }

#endregion
    
#region єеем╤Тз╫
    /// <summary>
    /// єеем╤Тз╫
    /// </summary>
    protected override void OnDestroy()
    {
        // Release runs, then base cleanup. A prior cmdRelease leaves every field null, so this
        // Release changes nothing.
        Release();
        base.OnDestroy();
    }

#endregion
}
}
