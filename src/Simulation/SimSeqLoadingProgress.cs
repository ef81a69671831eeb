/*
 * Runs a frame-driven loading sequence. cmdEntry steps through numbered phases: it loads five UI
 * prefabs asynchronously, then requests content downloads for the given asset and single files and
 * shows a progress bar with optional tips until every tracked download reaches Downloaded or
 * later. The Movie type also plays an opening movie with a skip button that appears on touch, and
 * the last phase may reload the language-specific UI text before calling Done. The constructor
 * changes the thread pool priority and the screen sleep timeout. OnDestroy restores both and also
 * destroys any leftover UI objects and prefab requests if the sequence ends early.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
  public class SimSeqLoadingProgress : SysSequenceBase
  {
    private System.Threading.ThreadPriority org_priority_;
    /// <summary>
    /// Order must match ResourceType, because requests_ is indexed by casting the enum values;
    /// ResourceType.Num gives the array length of 5.
    /// </summary>
    private string[] ResourceNames = new string[]
    {
      "Assets/Common Assets/Interfaces/Prefabs/Loading/Common_Loading_Progress.prefab",
      "Assets/Common Assets/Interfaces/Prefabs/Loading/OpeningMovie.prefab",
      "Assets/Common Assets/Interfaces/Prefabs/Loading/OpeningMovieSkip.prefab",
      "Assets/Common Assets/Interfaces/Prefabs/Loading/Common_Loading_Tips.prefab",
      "Assets/Common Assets/Interfaces/Prefabs/Loading/Pending_Loading_Tips.prefab",
    };
    enum ResourceType
    {
      Progress,
      Movie,
      Skip,
      Tips,
      Pending,

      /// <summary>
      /// Count sentinel, not a resource; it is the loop bound and the array size.
      /// </summary>
      Num,
    }

    private string[]                          assetFiles_;
    private string[]                          singleFiles_;
    private SimLoadingAccess                  loading_       = new SimLoadingAccess(false);
    /// <summary>
    /// Holds only statuses that reported Downloading right after being requested in phase 3; files
    /// already present or not found are not tracked, so an empty list counts as finished.
    /// </summary>
    private List<SysContentsDownloadStatus>   statuses_       = new List<SysContentsDownloadStatus>();
    private SysResourceRequest[]              requests_;
    private SimUILoadingProgress              progress_;
    private SimUISofdecMovie                  sofdecMovie_;
    private GameObject                        goSkip_;
    private SimUIButton                       buttonSkip_;
    private bool                              skip_;
    private SimLoadingType                    loadingType_;
    private GameObject                        goTips_;
    private SimUILoadingTips                  tips_;
    private SimJsonTipsBaseData[]             tipsBaseDatas_;
    private int                               tipsIndex_;
    /// <summary>
    /// Seconds the skip button stays visible after the last touch during movie playback.
    /// </summary>
    private float                             counter_;

    public SimSeqLoadingProgress(string[] assetFiles, string[] singleFiles, SimLoadingType loadingType) : base()
    {
      assetFiles_   = assetFiles;
      singleFiles_  = singleFiles;
      loadingType_  = loadingType;

      // ムービー再生時はスレッド優先度を下げとく
      org_priority_ = SysThreadPool.priority;
      if (loadingType_ == SimLoadingType.Movie)
      {
        SysThreadPool.priority = System.Threading.ThreadPriority.Lowest;
      }

      // スリープタイマー除外(非アクティブにするとUIが見えなくなるので)
      Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    protected override void OnDestroy()
    {
      // スリープタイマー再始動
      Screen.sleepTimeout = SleepTimeout.SystemSetting;

      if (progress_ != null)
      {
        GameObject.Destroy(progress_.gameObject);
        progress_ = null;
      }

      if (sofdecMovie_ != null)
      {
        GameObject.Destroy(sofdecMovie_.gameObject);
        sofdecMovie_ = null;
      }

      if (goSkip_ != null)
      {
        GameObject.Destroy(goSkip_);
        goSkip_ = null;
      }

      if (goTips_ != null)
      {
        GameObject.Destroy(goTips_);
        goTips_ = null;
      }

      // Unloads the prefab loads started in phase 1, even if the sequence never got past that
      // phase.
      if (requests_ != null)
      {
        foreach (var r in requests_) { r.UnloadAsset(); }
        requests_ = null;
      }

      // Pairs with the Lock taken in phase 0.
      loading_.Unlock();

      SysThreadPool.priority = org_priority_;

      base.OnDestroy();
    }

    protected override void cmdEntry()
    {
      // Each call runs one step of the current phase; returning without changing phase repeats
      // that step on the next call, and goto jumps let one call run several phases.
      switch(phase)
      {
      case 0:
        loading_.Lock();

        WaitSequence(new SimSeqInitAssetBundle());

        // The Background type skips the immediate fade to black.
        if (loadingType_ != SimLoadingType.Background)
        {
          WaitSequence(new SysSeqFadeBlackImmediate());
        }

        GAUtil.InitDelTime();
        ++phase;
        break;

      case 1: // requests_, アセットロード
        requests_ = new SysResourceRequest[(int)ResourceType.Num];
        for (int i = 0; i < (int)ResourceType.Num; ++i)
        {
          requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
        }
        ++phase;
        break;

      case 2:
        for (int i = 0; i < (int)ResourceType.Num; ++i)
        {
          // Polls on every call until all five async loads report done.
          if (!requests_[i].isDone) { return; }
        }

        // ムービー再生
        if (loadingType_ == SimLoadingType.Movie)
        {
          sofdecMovie_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Movie].prefab).GetComponent<SimUISofdecMovie>();
          SysAudioPlayer.StopBGM();
        }

        WaitSequence(new SysSeqFadeClear(0.2f));

        if (!SysBuildSetting.isAssetBundleDisable)
        {
          SysSingletonBase<SysContentsDownloader>.instance.LoadListFile(SysBuildSetting.assetVersion, false);
        }
        else 
        {
          // With asset bundles disabled nothing is downloaded, so only the Movie type continues,
          // in order to play the movie.
          if (loadingType_ != SimLoadingType.Movie)
          {
            Done();
            return;
          }
        }
        ++phase;
        break;

      case 3: // ファイルプレダウンロード
        if (!SysBuildSetting.isAssetBundleDisable)
        {
          // Waits until the list file requested in phase 2 has made the downloader usable.
          if (!SysSingletonBase<SysContentsDownloader>.instance.enable)
          {
            return;
          }
        }
        {
          foreach (string file in assetFiles_)
          {
            // Asset files are looked up with GetDownloadInfo and single files with GetMatchInfo.
            // In both cases, setting requestCreate and calling Update starts the download, and
            // only entries that then report Downloading are tracked.
            SysContentsDownloadStatus status = SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file);
            if (status != null)
            {
              status.requestCreate = true;
              status.Update();
              if (status.state == SysContentsDownloadStatus.State.Downloading)
              {
                statuses_.Add(status);
              }
            }
          }

          foreach (string file in singleFiles_)
          {
            SysContentsDownloadStatus status = SysSingletonBase<SysContentsDownloader>.instance.GetMatchInfo(file);
            if (status != null)
            {
              status.requestCreate = true;
              status.Update();
              if (status.state == SysContentsDownloadStatus.State.Downloading)
              {
                statuses_.Add(status);
              }
            }
          }
        }

        loading_.Unlock();

        // When there is nothing left to download, the progress bar and tips are never created and
        // control jumps straight to the movie check.
        if (SysBuildSetting.isAssetBundleDisable)
        {
          goto case 100;
        }
        if (isFinishDownload_())
        {
          goto case 100;
        }

        // プログレスバー作成
        SimOptionDownloadUtil.ClearComplete();
        progress_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.BottomLeft, requests_[(int)ResourceType.Progress].prefab).GetComponent<SimUILoadingProgress>();

        // TIPSの作成
        if (loadingType_ == SimLoadingType.Tips)
        {
          goTips_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Tips].prefab);
          tips_ = goTips_.GetComponent<SimUILoadingTips>();
          tipsBaseDatas_ = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 1).ToArray();

          shuffleTips_();
        }
        else if (loadingType_ == SimLoadingType.License || loadingType_ == SimLoadingType.Background)
        {
          goTips_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Pending].prefab);
          tips_ = goTips_.GetComponent<SimUILoadingTips>();
          // License and Background prefer timing-3 tips and fall back to timing-1 tips when there
          // are none.
          tipsBaseDatas_ = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 3).ToArray();
          if (tipsBaseDatas_.Length == 0)
          {
            tipsBaseDatas_ = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 1).ToArray();
          }
          // Background starts hidden; a later BackgroundDispActive(true) shows both the tips and
          // the bar.
          BackgroundDispActive(false);
        }
        // Only Tips, License and Background set tipsBaseDatas_; for other types updateTips_
        // returns early.
        updateTips_(0);

        setProgress_(0.0f);
        ++phase;
        break;

      case 4: // ファイルプレダウンロード終了確認
        GAUtil.UpdateDelTime();

        // statuses_ is non-empty here, because phase 3 would otherwise have jumped to 100, so the
        // average in updateProgress_ never divides by zero.
        updateProgress_();

        if (!isFinishDownload_())
        {
          return;
        }
        {
          var tutorialId = SimParamManager.jsonLoginData.nextTutorialId;
          if (tutorialId == TutorialDef.START_HUNTER_TEST || tutorialId == TutorialDef.START_DATA_DOWNLOAD)
          {
            GAUtil.EndDelTime();
          }
        }
        // Forces 100% and holds it for half a second before the UI is torn down.
        setProgress_(1.0f);

        WaitSequence(new SimSeqWaitForSeconds(0.5f));
        ++phase;
        break;

      case 5:
        if (progress_ != null)
        {
          GameObject.Destroy(progress_.gameObject);
          progress_ = null;
        }
        if (goTips_ != null)
        {
          GameObject.Destroy(goTips_);
          goTips_ = null;
        }

        goto case 100;

      case 100:
        // Set explicitly because this case is also reached by goto from phases 3 and 5.
        phase = 100;
        if (sofdecMovie_ != null)
        {
          // Created only while a movie is playing; it starts hidden and appears on touch.
          goSkip_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Skip].prefab);
          buttonSkip_ = goSkip_.GetComponent<SimUIButton>();
          buttonSkip_.isDisplay = false;
          buttonSkip_.onClick += OnClickButton;
          counter_ = 0.0f;
          ++phase;
        }
        else
        {
          goto case 200;
        }
        break;

      case 101:
        if (sofdecMovie_.GetStatus() == CriManaPlayer.Status.PlayEnd)
        {
          goto case 200;
        }
        if (skip_)
        {
          goto case 200;
        }
        // A touch shows the skip button and resets a 3-second timer; the button hides once the
        // timer runs out with no further touch.
        if (SimTouch.isTouchBegin)
        {
          buttonSkip_.isDisplay = true;
          counter_ = 3.0f;
        }
        else
        {
          counter_ -= Time.deltaTime;
          if (counter_ <= 0.0f)
          {
            buttonSkip_.isDisplay = false;
          }
        }
        break;

      case 200:
        phase = 200;
        if (sofdecMovie_ != null)
        {
          GameObject.Destroy(sofdecMovie_.gameObject);
          sofdecMovie_ = null;
        }
        if (goSkip_ != null)
        {
          buttonSkip_.onClick -= OnClickButton;
          buttonSkip_ = null;
          GameObject.Destroy(goSkip_);
          goSkip_ = null;
        }

        // With no account id, or a nonzero tutorial step at or before START_DATA_DOWNLOAD, the
        // sequence finishes without loading UI text. Otherwise it loads the label file named after
        // the lowercased language string, for example "xx" gives ui_label.xx.txt.
        if (SysAccount.accountId.IsNullOrEmpty() || (SimParamManager.jsonLoginData != null && SimParamManager.jsonLoginData.nextTutorialId != 0 && SimParamManager.jsonLoginData.nextTutorialId <= TutorialDef.START_DATA_DOWNLOAD))
        {
          SysResourceRequestPool.GarbageCollect();
          Done();
        }
        else
        {
          string textPath = "Assets/Text/ui_label.{0}.txt".FormatString(SysLanguageUtil.GetLanguageString().ToLower());
          TextAsset text_asset_ = SysResourceLoader.LoadImmediate(textPath).asset as TextAsset;
          SysTextData.SetJson(text_asset_.text);
          SysResourceRequestPool.GarbageCollect();
          Done();
        }
        break;
      default:
        break;
      }
    }

    private void OnClickButton(int i)
    {
      skip_ = true;
    }

    /// <summary>
    /// Has an effect only for the Background type and only once the tips object exists; each object
    /// is toggled only if its active state differs.
    /// </summary>
    public void BackgroundDispActive(bool active)
    {
      if (loadingType_ == SimLoadingType.Background)
      {
        if (goTips_ == null)
        {
          return;
        }

        if (goTips_.activeSelf != active)
        {
          goTips_.SetActive(active);
        }

        if (progress_.gameObject.activeSelf != active)
        {
          progress_.gameObject.SetActive(active);
        }
      }
    }


    private void updateProgress_()
    {
      // Each tracked file adds its clamped progress while Downloading and 1 once Downloaded or
      // later. For example, four files with one Downloaded, one at 0.5 and two pending give 1.5 /
      // 4 = 0.375.
      float max   = (float)statuses_.Count;
      float value = 0.0f;
      foreach (var s in statuses_)
      {
        switch(s.state)
        {
        case SysContentsDownloadStatus.State.Downloading:
          value += Mathf.Clamp01(s.request.progress);
          break;
        case SysContentsDownloadStatus.State.Downloaded:
        case SysContentsDownloadStatus.State.Decompress:
        case SysContentsDownloadStatus.State.Decompress2:
        case SysContentsDownloadStatus.State.Created:
          value += 1.0f;
          break;
        default:
          break;
        }
      }
      setProgress_(value/max);

      // Each touch advances to the next tip.
      if (SimTouch.isTouchBegin)
      {
        updateTips_(-1);
      }
    }

    private void setProgress_(float rate)
    {
      progress_.progress.value = rate;
      // The int cast truncates, so 0.375 shows 37% and 0.999 shows 99%; only the final
      // setProgress_(1.0f) shows 100%.
      progress_.labelPercent.text = ((int)(rate * 100.0f)).ToString() + "%";
    }

    /// <summary>
    /// Relies on state ordinals: Downloaded and every state declared after it count as finished. A
    /// null entry counts as unfinished, and an empty list counts as finished.
    /// </summary>
    private bool isFinishDownload_()
    {
      foreach (var s in statuses_)
      {
        // nullの確認はnot found
        if (s == null)
        {
          return false;
        }
        if ((int)s.state < (int)SysContentsDownloadStatus.State.Downloaded)
        {
          return false;
        }
      }
      return true;
    }

    private void shuffleTips_()
    {
      if (tipsBaseDatas_ == null) { return; }
      int count = tipsBaseDatas_.Length;
      System.Random random = new System.Random();
      // Swaps each slot with a random slot at or after it. j = floor(NextDouble() * (count - i)) +
      // i lies in [i, count - 1], so count 5 with i 2 gives 2 to 4.
      for (int i = 0; i < count; ++i)
      {
        int j = (int)(random.NextDouble() * (count - i) + i);
        if (i != j)
        {
          var temp = tipsBaseDatas_[i];
          tipsBaseDatas_[i] = tipsBaseDatas_[j];
          tipsBaseDatas_[j] = temp;
        }
      }
    }

    private void updateTips_(int index = -1)
    {
      if (tipsBaseDatas_ == null) { return; }
      // A non-negative index selects a tip directly, while -1 advances and wraps, so index 3 of 4
      // tips goes to 0.
      if (index >= 0)
      {
        tipsIndex_ = index;
      }
      else
      {
        tipsIndex_ = (tipsIndex_ + 1) % tipsBaseDatas_.Length;
      }
      tips_.labelTitle.text = tipsBaseDatas_[tipsIndex_].title;
      tips_.labelTips.text  = tipsBaseDatas_[tipsIndex_].text;
      tips_.texLoader.filename = getTextureName_(loadingType_, tipsBaseDatas_[tipsIndex_].pictureId);
    }

    private string getTextureName_(SimLoadingType loadingType, int pictureId)
    {
      // Id 0 means the tip has no picture, which gives an empty filename.
      if (pictureId == 0) { return string.Empty; }
      if (loadingType == SimLoadingType.Tips)
      {
        // Id is zero-padded to four digits, for example 7 becomes tips_0007.png; non-Tips types
        // use the tutorial folder.
        return "Assets/DLC/2DTextures/Tips/tips_{0:d4}.png".FormatString(pictureId);
      }
      else
      {
        return "Assets/DLC/2DTextures/Tips_tutorial/tips_tutorial_{0:d4}.png".FormatString(pictureId);
      }
    }
  }
}
