/*
 * Builds the two-tab competition record panel: battle history on the first tab and tournament
 * ranking history on the second, both read from SimParamManager.jsonCompeTop.battleHistory.
 * cmdCreate starts asynchronous loads of every prefab, waits until all are done, then in one phase
 * instantiates the tab bar, page, two scroll views and up to NUM_CELLS cells per list. Later
 * phases anchor the scroll views and leave only the first one visible. release_, called from
 * cmdRelease and OnDestroy, destroys the instances and unloads the assets.
 */
using System;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
  public class SimCompeRecrodView : SimPanelView
  {
    /// <summary>
    /// Indexes into ResourceNames and requests_; Num is the count, so entries must stay in the same
    /// order in both.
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
    /// Each tab has its own cell prefab here: one for battle records, one for tournament records.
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
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Record/CompeRecordCell.prefab",
      // ResourceType.TournamentCell
      "Assets/Sim Assets/Interfaces/Prefabs/Compe/Record/CompeRecordTournamentCell.prefab"
    };

    private SysResourceRequest[] requests_;
    private SimUICompeTab2 compeTab_;
    private SimUICompePage compePage_ = null;
    private UnityEngine.GameObject goScrollView_ = null;
    private SimUIScrollView rScrollView_;
    private SimUIScrollView tScrollView_;
    /// <summary>
    /// Battle-history cells for tab 0; tCells_ holds tournament-history cells for tab 1. Each list
    /// holds at most NUM_CELLS instantiated cells.
    /// </summary>
    private List<SimUICompeCellRecord> rCells_ = new List<SimUICompeCellRecord>();
    private List<SimUITournamentCellRecord> tCells_ = new List<SimUITournamentCellRecord>();
    /// <summary>
    /// Cap on cells created per list: 8 battle entries give 6 cells, 3 ranking-history entries give
    /// 3, an empty list gives none.
    /// </summary>
    private int NUM_CELLS = 6;

    public SimUICompeTab2 compeTab
    {
      get { return compeTab_; }
    }

    public SimUIScrollView rScrollView
    {
      get { return rScrollView_; }
    }

    public SimUIScrollView tScrollView
    {
      get { return tScrollView_; }
    }

    public override void cmdCreate()
    {
      switch (phase)
      {
        case 0:
          // Phase 0 only starts the loads; they are read once every request reports done.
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
              // Returns without advancing phase, so the next call re-checks the requests.
              return;
            }
          }

          compeTab_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Top,
            requests_[(int)ResourceType.Tab].prefab).GetComponent<SimUICompeTab2>();
          // Tab 0 starts selected, matching phase 3, which hides the tournament view.
          compeTab_.Setup(0, true);
          compeTab_.SetupTitle(new string[] {
            SysTextData.GetText("compe_compe_results"),
            SysTextData.GetText("compe_tournament_results")
          });
          int index = 0;
          foreach (var tab in compeTab_.tabButton)
          {
            // buttonNo is the tab's position, read by the window's OnPressTab: 0 for battles, 1
            // for tournaments.
            tab.button.buttonNo = index;
            ++index;
          }

          compePage_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Bottom,
            requests_[(int)ResourceType.Page].prefab).GetComponent<SimUICompePage>();
          goScrollView_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Center,
            requests_[(int)ResourceType.ScrollView].prefab);
          rScrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
          tScrollView_ = SysUIPanelManager.Instantiate2d(
            panelId, SysUIAnchorType.Center,
            requests_[(int)ResourceType.ScrollView].prefab).GetComponent<SimUIScrollView>();

          // WrapCell gets each history's full length; jsonCompeTop and its battleHistory must
          // already be loaded, as this phase dereferences them directly.
          rScrollView_.WrapCell(true, SimParamManager.jsonCompeTop.battleHistory.battleHistory.Length);
          tScrollView_.WrapCell(true, SimParamManager.jsonCompeTop.battleHistory.rankingHistory.Length);

          int numData = System.Math.Min(this.NUM_CELLS, SimParamManager.jsonCompeTop.battleHistory.battleHistory.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUICompeCellRecord scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICompeCellRecord>();
            rScrollView_.AddCell(scrollCell);
            rCells_.Add(scrollCell);
            // The whole array is passed so the cell can redraw another index later; cellNo and
            // listIndex both equal count here.
            rCells_[count].Setup(SimParamManager.jsonCompeTop.battleHistory.battleHistory, count, count);
          }

          numData = System.Math.Min(this.NUM_CELLS, SimParamManager.jsonCompeTop.battleHistory.rankingHistory.Length);
          for (int count = 0; count < numData; ++count)
          {
            SimUITournamentCellRecord scrollCell =
              SysUIPanelManager.Instantiate2d(panelId,
                SysUIAnchorType.CenterScale,
                requests_[(int)ResourceType.TournamentCell].prefab).GetComponent<SimUITournamentCellRecord>();
            tScrollView_.AddCell(scrollCell);
            tCells_.Add(scrollCell);
            tCells_[count].Setup(SimParamManager.jsonCompeTop.battleHistory.rankingHistory, count, count);
          }

          phase++;
          break;

        case 2:
          // Anchoring runs in its own phase after the cells are added.
          rScrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.CompeRecord);
          tScrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.CompeRecord);

          phase++;
          break;

        case 3:
          rScrollView_.ResetPosition();
          tScrollView_.ResetPosition();
          // Only the battle view stays visible, consistent with tab 0 being selected.
          tScrollView_.gameObject.SetActive(false);

          Done(null);
          break;
      }
    }

    public override void cmdRelease()
    {
      release_();
      Done(null);
    }

    protected override void OnDestroy()
    {
      release_();
      base.OnDestroy();
    }

    /// <summary>
    /// Safe to reach twice (cmdRelease, then OnDestroy): every field is nulled after teardown, so a
    /// second pass skips each block.
    /// </summary>
    protected void release_()
    {
      rCells_.Clear();
      tCells_.Clear();

      // Both scroll views are destroyed here.
      if (goScrollView_ != null)
      {
        UnityEngine.Object.Destroy(goScrollView_);
        goScrollView_ = null;
        rScrollView_ = null;
      }

      if (tScrollView_ != null)
      {
        UnityEngine.Object.Destroy(tScrollView_.gameObject);
        tScrollView_ = null;
      }

      // requests_ is null if phase 0 never ran or release already happened.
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
