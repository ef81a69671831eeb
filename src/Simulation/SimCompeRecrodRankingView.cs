/*
 * Builds a two-tab competition ranking panel, with friend rankings on the first tab and all-player
 * rankings on the second. cmdCreate is a phase-driven step machine: it starts asynchronous loads
 * of every prefab, waits until all are done, instantiates the tab bar, page and two scroll views,
 * then fills both scroll views from whichever ranking list (total or daily) the owning window
 * assigned through the properties before the call. The tab bar and both scroll views are exposed
 * so the window can switch tabs. release_ destroys the instances and unloads the loaded assets,
 * and is run from cmdRelease and from OnDestroy.
 */
using System;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
  public class SimCompeRecrodRankingView : SimPanelView
  {
    /// <summary>
    /// Indexes into ResourceNames and requests_; Num is the entry count, so a new resource needs a
    /// member before Num and a path at the same position in ResourceNames.
    /// </summary>
    private enum ResourceType
    {
      Tab,
      Page,
      ScrollView,
      Cell,
      TournamentCell,

      Num
    }
    /// <summary>
    /// Paths in ResourceType order; the Cell and TournamentCell entries name the same prefab, so
    /// both scroll views get the same rank cell.
    /// </summary>
    private string[] ResourceNames = new string[(int)ResourceType.Num]
    {
      // ResourceType.Tab
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Record/SimCompeRecordTab2.prefab",
      // ResourceType.Page
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Record/SimCompePage.prefab",
      // ResourceType.ScrollView
      "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
      // ResourceType.Cell
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Ranking/SimCompeRankCell.prefab",
      // ResourceType.TournamentCell
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Ranking/SimCompeRankCell.prefab"
    };

    /// <summary>
    /// One load request per ResourceType, kept from phase 0 until release_ unloads them.
    /// </summary>
    private SysResourceRequest[] requests_;
    private SimUICompeTab2 compeTab_;
    private SimUICompePage compePage_ = null;
    private UnityEngine.GameObject goScrollView_ = null;
    /// <summary>
    /// Friend ranking list, shown on tab 0 and exposed as rScrollView; aScrollView_ holds the
    /// all-player list for tab 1 and is exposed as tScrollView.
    /// </summary>
    private SimUIScrollView fScrollView_;
    private SimUIScrollView aScrollView_;
    /// <summary>
    /// Holds only the instantiated cells, at most NUM_CELLS per list, while WrapCell is told the
    /// full list length.
    /// </summary>
    private List<SimUICellCompeRank> fCells_ = new List<SimUICellCompeRank>();
    private List<SimUICellCompeRank> aCells_ = new List<SimUICellCompeRank>();
    private SimJsonCompeTotalRankList compeTotalRankList_;
    private SimJsonCompeDailyRankList compeDailyRankList_;
    /// <summary>
    /// Cap on cells created per list: a 10-entry friend list gives 4 cells, a 2-entry list gives 2,
    /// an empty list gives none.
    /// </summary>
    private int NUM_CELLS = 4;

    public SimUICompeTab2 compeTab
    {
      get { return compeTab_; }
    }

    public SimUIScrollView rScrollView
    {
      get { return fScrollView_; }
    }

    public SimUIScrollView tScrollView
    {
      get { return aScrollView_; }
    }

    /// <summary>
    /// Must be set before cmdCreate reaches phase 1, since that phase uses it to choose which fill
    /// phase runs.
    /// </summary>
    public SimJsonCompeTotalRankList compeTotalRankList
    {
      get { return compeTotalRankList_; }
      set { compeTotalRankList_ = value; }
    }

    public SimJsonCompeDailyRankList compeDailyRankList
    {
      get { return compeDailyRankList_; }
      set { compeDailyRankList_ = value; }
    }

    public override void cmdCreate()
    {
      // Shared by phases 2 and 3 as the number of cells to create for the list being filled.
      int numData;
      switch (phase)
      {
        case 0:
          // Phase 0 only starts the loads; the prefabs are read in phase 1 once every request
          // reports done.
          requests_ = new SysResourceRequest[(int)ResourceType.Num];
          for (int resourceCount = 0; resourceCount < (int)ResourceType.Num; resourceCount++)
          {
            requests_[resourceCount] = SysResourceLoader.Load(
              ResourceNames[resourceCount], SysResourceLoadType.Async);
          }
          ++phase;
          break;

        case 1:
          for (int resourceCount = 0; resourceCount < (int)ResourceType.Num; resourceCount++)
          {
            if (!requests_[resourceCount].isDone)
            {
              // Returns without advancing phase, so the next call re-checks; nothing is
              // instantiated until all requests are done.
              return;
            }
          }

          compeTab_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Top,
            requests_[(int)ResourceType.Tab].prefab).GetComponent<SimUICompeTab2>();
          // Tab 0 starts selected, matching phase 5, which hides the all-player scroll view.
          compeTab_.Setup(0, true);
          compeTab_.SetupTitle(new string[] {
            SysTextData.GetText("compe_friend_ranking"),
            SysTextData.GetText("compe_all_rqanking")
          });
          int index = 0;
          // Each tab's buttonNo is its position, which OnPressTab in the window reads: 0 for
          // friends, 1 for all players.
          foreach (var tab in compeTab_.tabButton)
          {
            tab.button.buttonNo = index;
            ++index;
          }

          compePage_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Bottom,
            requests_[(int)ResourceType.Page].prefab).GetComponent<SimUICompePage>();
          // The first scroll view's GameObject is kept for destruction in release_.
          goScrollView_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Center,
            requests_[(int)ResourceType.ScrollView].prefab);
          fScrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
          aScrollView_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Center,
            requests_[(int)ResourceType.ScrollView].prefab).GetComponent<SimUIScrollView>();

          // With a total list set, phase 2 fills from it; otherwise phase 3 fills from the daily
          // list. If both are set, the next check overrides this with phase 4, so neither fill
          // phase runs.
          if (compeTotalRankList_ != null)
          {
            ++phase;
          }
          else
          {
            phase += 2;
          }
          if (compeTotalRankList_ != null && compeDailyRankList_ != null)
          {
            phase = 4;
          }
          break;

        case 2:
          // WrapCell gets the full length while at most NUM_CELLS cells are made: 10 friends and 2
          // overall give WrapCell(10) with 4 cells and WrapCell(2) with 2 cells.
          fScrollView_.WrapCell(true, compeTotalRankList_.friendRankList.Length);
          aScrollView_.WrapCell(true, compeTotalRankList_.totalRankList.Length);

          numData = System.Math.Min(this.NUM_CELLS, compeTotalRankList_.friendRankList.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUICellCompeRank scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellCompeRank>();
            fScrollView_.AddCell(scrollCell);
            fCells_.Add(scrollCell);
            // The whole array is passed so the cell can later redraw another index in WrapSetup;
            // cellNo and listIndex both equal count for these first cells.
            fCells_[count].Setup(compeTotalRankList_.friendRankList, count, count);
          }

          numData = System.Math.Min(this.NUM_CELLS, compeTotalRankList_.totalRankList.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUICellCompeRank scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.TournamentCell].prefab).GetComponent<SimUICellCompeRank>();
            aScrollView_.AddCell(scrollCell);
            aCells_.Add(scrollCell);
            aCells_[count].Setup(compeTotalRankList_.totalRankList, count, count);
          }

          phase = 4;
          break;

        case 3:
          // Same steps as phase 2, reading the daily ranking lists instead.
          fScrollView_.WrapCell(true, compeDailyRankList_.friendRankList.Length);
          aScrollView_.WrapCell(true, compeDailyRankList_.totalRankList.Length);

          numData = System.Math.Min(this.NUM_CELLS, compeDailyRankList_.friendRankList.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUICellCompeRank scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellCompeRank>();
            fScrollView_.AddCell(scrollCell);
            fCells_.Add(scrollCell);
            fCells_[count].Setup(compeDailyRankList_.friendRankList, count, count);
          }

          numData = System.Math.Min(this.NUM_CELLS, compeDailyRankList_.totalRankList.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUICellCompeRank scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.TournamentCell].prefab).GetComponent<SimUICellCompeRank>();
            aScrollView_.AddCell(scrollCell);
            aCells_.Add(scrollCell);
            aCells_[count].Setup(compeDailyRankList_.totalRankList, count, count);
          }

          phase = 4;
          break;

        case 4:
          // Anchoring runs in its own phase after all cells have been added.
          fScrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.CompeRecord);
          aScrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.CompeRecord);

          phase++;
          break;

        case 5:
          fScrollView_.ResetPosition();
          aScrollView_.ResetPosition();
          // Only the friend view stays visible, consistent with tab 0 being selected in phase 1.
          aScrollView_.gameObject.SetActive(false);

          Done(null);
          break;
      }
    }

    public override void cmdRelease()
    {
      // Tears down first and then reports completion with no result.
      release_();
      Done(null);
    }

    protected override void OnDestroy()
    {
      release_();
      base.OnDestroy();
    }

    /// <summary>
    /// Can run twice (cmdRelease, then OnDestroy); each field is nulled after teardown, so a second
    /// pass skips every block. The cell lists are only emptied here.
    /// </summary>
    protected void release_()
    {
      fCells_.Clear();
      aCells_.Clear();

      // Both scroll views are destroyed here.
      if (goScrollView_ != null)
      {
        UnityEngine.Object.Destroy(goScrollView_);
        goScrollView_ = null;
        fScrollView_ = null;
      }

      if (aScrollView_ != null)
      {
        UnityEngine.Object.Destroy(aScrollView_.gameObject);
        aScrollView_ = null;
      }

      // requests_ is null if phase 0 never ran or a release already happened, so the check
      // prevents dereferencing it.
      if (requests_ != null)
      {
        for (int count = 0; count < (int)ResourceType.Num; ++count)
        {
          requests_[count].UnloadAsset();
        }
        requests_ = null;
      }

      if (compeTab_ != null)
      {
        UnityEngine.Object.Destroy(compeTab_.gameObject);
        compeTab_ = null;
      }

      if (compePage_ != null)
      {
        UnityEngine.Object.Destroy(compePage_.gameObject);
        compePage_ = null;
      }
    }
  }
}
