/*
 * Runs start-up as a per-frame state machine in Update before the first scene loads. It sets the
 * frame rate and time scale, then destroys the resident manager and UI root left over from an
 * earlier run, one object per frame. Next it optionally clears the install cache, picks the
 * language, and deletes expanded asset bundle files when flagged. Finally it loads the first scene
 * once. SetupServer pushes one ServerDef's URLs into the build settings as server overrides.
 */
using UnityEngine;
using System.IO;
using DRAROTEC;

namespace Rpg
{
  public class RpgBootstrap : MonoBehaviour 
  {
    // ゲーム起動時に実行
    // シーン Root.プレハブ の 要素
    
    // シーンの読み込みの前に色々設定する
    
    private int phase_;
    
    /// <summary>
    /// Read once in phase 3 and reset to false there, so setting it clears the cache on the next
    /// bootstrap only.
    /// </summary>
    public static bool cacheClear { get; set; }

    /// <summary>
    /// Only the first entry is used: case 200 loads SceneNames[0].
    /// </summary>
    private readonly string[] SceneNames =
    {
      "Title",
    };

    #region ..Local Network
    /// <summary>
    /// Pairs a game server URL with a content download URL under a display name.
    /// </summary>
    private class ServerDef
    {
      public enum Type
      {
        Fixed,
        Custom
      }

      public Type type;
      public string name;
      public string serverURL;
      public string dlURL;
    }

    /// <summary>
    /// Entries that set no type keep the enum default Fixed. The Custom entry sets no URLs, so its
    /// serverURL and dlURL stay null.
    /// </summary>
    private ServerDef[] ServerList =
    {
        new ServerDef()
        {
          name = "Staging1 Sv"
          , serverURL = "http://stg-01.game-server.example"
          , dlURL = "http://stg-01.game-server.example/content"
        },
        new ServerDef()
        {
          name = "Staging2 Sv"
          , serverURL = "http://stg-02.game-server.example"
          , dlURL = "http://stg-02.game-server.example/content"
        },
        new ServerDef()
        {
          name = "QA Sv"
          , serverURL = "http://qa.game-server.example"
          , dlURL = "http://qa.game-server.example/content"
        },
        new ServerDef()
        {
          name = "Production Sv"
          , serverURL = "http://sim.game-server.example"
          , dlURL = "http://dl.game-server.example/content"
        },
        new ServerDef()
        {
          type = ServerDef.Type.Custom
          , name = "(カスタム設定)"
        }
    };
    #endregion
    
    void Update()
    {
      // Each Destroy in Unity takes effect at the end of the frame. Returning after a Destroy lets
      // the next case run in a later frame. When there is nothing to destroy, goto moves on within
      // the same frame.
      switch (phase_)
      {
      case 0:
        {          
          // デフォルトは30fps
          Application.targetFrameRate = 30;
          Time.timeScale = 1;
          phase_ += 1;
        }
        break;
        
      case 1:
        // The UI root is only hidden here, because it is destroyed in case 2 one frame later.
        if ((SysUIRoot.instance != null))
        {
          SysUIRoot.instance.gameObject.SetActive(false);
        }
        if ((SysResidentManager.instance != null))
        {
          Destroy(SysResidentManager.instance.gameObject);
          phase_ += 1;
        }
        else
        {
          // With no resident manager there is nothing to wait for, so case 2 runs in this same
          // frame.
          goto case 2;
        }
        break;
        
      case 2:
        // Set explicitly because a goto from case 1 arrives with phase_ still 1.
        phase_ = 2;
        if (SysUIRoot.instance != null)
        {
          Destroy(SysUIRoot.instance.gameObject);
          phase_ += 1;
        }
        else
        {
          goto case 3;
        }
        break;
        
      case 3:
        {
          // Set explicitly for the same reason, since case 2 can jump here.
          phase_ = 3;
          
          if ((cacheClear))
          {
            clearCache_();
            cacheClear = false;
          }
          
          // 言語設定初期化
          string deviceLanguague = SysLanguageUtil.GetLanguageString(SysLanguageUtil.GetDeviceLanguage());
          // A saved "Language" value wins; the device language is only the default. Save then
          // writes the data out.
          string languageString = SysGlobalSaveData.GetString("Language", deviceLanguague);
          SysLanguageSetting.language = SysLanguageUtil.GetStringToLanguage(languageString);
          SysDebug.Log("Language:" + languageString + ":" + SysLanguageSetting.language);
          SysGlobalSaveData.Save();

          // AssetBundle の 更新を行うので、展開済みのAssetBundleファイルを削除しておく
          if (Simulation.SimAssetBudleUtil.IsAssetBundleDeleteSend)
          {
            Simulation.SimAssetBudleUtil.DeleteAssetBundleFile(false);
          }
        }
        // フォールスルー
        goto case 200;
        
      case 200:
        phase_ = 200;
        // After the increment phase_ is 201, which hits default, so the scene is requested only
        // once.
        Application.LoadLevel(SceneNames[0]);
        phase_++;
        break;
        
      default:
        break;
      }
    }
    
    private void SetupServer(ServerDef def)
    {
      SysBuildSetting.OverrideSimServerInitial(true, def.serverURL);
      SysBuildSetting.OverrideDLServerInitial(true, def.dlURL);
    }
    
    private void clearCache_()
    {
      // Directory.GetFiles is not recursive, so only top-level files are removed. A failure on one
      // file is swallowed, so the rest are still tried.
      foreach (string path in Directory.GetFiles(SysBuildSettingUtil.installTargetPath))
      {
        try
        {
          File.Delete(path);
        }
        catch (System.Exception)
        {
        }
      }
      Simulation.SimOptionDownloadUtil.ClearComplete();
      SysSaveData.instance.Save();
    }
  }
}
