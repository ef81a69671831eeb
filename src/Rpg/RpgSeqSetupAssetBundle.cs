/*
 * Sequence that prepares battle assets. It first waits for the asset bundle init sequence. Unless
 * bundles are disabled, it loads the list file and requests creation of either the tutorial or the
 * regular battle asset files, then polls until each reaches Created. It then sets up the Bgm and
 * Battle audio files and calls Done once both are ready.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
  public class RpgSeqSetupAssetBundle : SysSequenceBase 
  {
    public RpgSeqSetupAssetBundle() : base() {}
    
    protected override void OnDestroy()
    {
      base.OnDestroy();
    }
    
    protected override void cmdEntry()
    {
      switch (phase)
      {
      case 0:
        {
          WaitSequence(new Simulation.SimSeqInitAssetBundle());
          phase++;
        }
        break;
          
      case 1:
        // With asset bundles disabled, downloading is skipped and only the audio setup runs.
        if (SysBuildSetting.isAssetBundleDisable)
        {
          goto case 100;
        }
        else
        {
          SysContentsDownloader.instance.LoadListFile(SysBuildSetting.assetVersion, false);
          phase++;
        }
        break;
      
      case 2:
        // Returns without advancing, so this phase is retried on each call until the downloader
        // reports enable.
        if (!SysContentsDownloader.instance.enable)
        {
          return;
        }
        if (SysAccount.accountId.IsNullOrEmpty() || Simulation.SimParamManager.jsonLoginData.nextTutorialId == 1)
        {
          foreach (string name in Simulation.SimAssetBudleUtil.TutorialBattleAssetFiles)
          {
            SysContentsDownloader.instance.GetDownloadInfo(name).requestCreate = true;
          }
        }
        else
        {
          foreach (string name in Simulation.SimAssetBudleUtil.BattleAssetFiles)
          {
            SysContentsDownloader.instance.GetDownloadInfo(name).requestCreate = true;
          }
        }
        phase++;
        break;
      
      case 3:
        // Uses the same test as phase 2, so it waits on exactly the set that was requested.
        if (SysAccount.accountId.IsNullOrEmpty() || Simulation.SimParamManager.jsonLoginData.nextTutorialId == 1)
        {
          foreach (string name in Simulation.SimAssetBudleUtil.TutorialBattleAssetFiles)
          {
            if (SysContentsDownloader.instance.GetDownloadInfo(name).state != SysContentsDownloadStatus.State.Created)
            {
              return;
            }
          }
        }
        else
        {
          foreach (string name in Simulation.SimAssetBudleUtil.BattleAssetFiles)
          {
            if (SysContentsDownloader.instance.GetDownloadInfo(name).state != SysContentsDownloadStatus.State.Created)
            {
              return;
            }
          }
        }
        goto case 100;
        
      case 100:
        // Set explicitly because a goto from phase 1 or 3 arrives with another value.
        phase = 100;
        
        SysAudioClipManager.SetupAcbFile("Bgm");
        SysAudioClipManager.SetupAcbFile("Battle");

        phase++;
        break;
        
      case 101:
        // break keeps phase at 101, so both files are polled again on later calls.
        if ( !SysAudioClipManager.IsReadyAcbFile("Bgm") ) {
          break;
        }
        if ( !SysAudioClipManager.IsReadyAcbFile("Battle") ) {
          break;
        }
        
        Done(null);
        break;

      default:
        break;
      }

      return;
    }
  }
}
