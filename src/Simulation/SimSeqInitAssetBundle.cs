/*
 * Prepares asset bundles and audio once per run, as a phase machine that polls the downloader. It
 * loads the build settings, loads the list file, then creates the font and shader bundles first
 * and warms up the shaders. After that it creates the common and tutorial bundles, loads the
 * loading screen and Lobi settings, and waits for the Common audio file. When asset bundles are
 * disabled it goes straight to the audio setup, and if everything has already been set up it
 * finishes at once.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// AssetBundle初期化
    /// </summary>
    public class SimSeqInitAssetBundle : SysSequenceBase
    {
        /// <summary>
        /// These bundles are created and checked before BuiltinFiles, so shaders can be warmed up
        /// before the other bundles are created.
        /// </summary>
        public static string[] FirstBuiltinFiles = { "fonts.unity3d", "shaders.unity3d" };
        public static string[] BuiltinFiles = { "common.unity3d", "common_en.unity3d", "tutorialbuiltin_common.unity3d", "tutorialbuiltin_en.unity3d" };
        public static string[] RemoveTutorialBuiltinFiles = { "tutorialbuiltin_common.unity3d", "tutorialbuiltin_en.unity3d" };

        public SimSeqInitAssetBundle()
            : base()
        { }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void cmdEntry()
        {
            switch (phase)
            {
                // ビルドセッティング―情報読み込み
                case 0:
                    // The flag is set before any work starts, so later runs of this sequence
                    // finish at once.
                    if (SimParamManager.assetbundleInitialized)
                        goto case 200;

                    SimParamManager.assetbundleInitialized = true;

                    // ファイルから
                    if (!DRAROTEC.SysBuildSetting.isBuildSettingFileDisable) SysBuildSettingUtil.LoadBuildSetting();

                    // 仮想フォルダ参照を使わないで
                    if (SysBuildSetting.isAssetBundleDisable)
                        goto case 100;

                    SysSingletonBase<SysContentsDownloader>.instance.LoadListFile(SysBuildSetting.assetVersion, true);
                    phase++;
                    break;

                // Builtin AssetBundle ローディング
                case 1:
                    // Waits here until the downloader reports the list file requested in phase 0
                    // as ready.
                    if (!SysSingletonBase<SysContentsDownloader>.instance.enable)
                        return;

                    foreach (var file in FirstBuiltinFiles)
                        SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file).requestCreate = true;
                    phase++;
                    break;

                case 2:
                    // Returning early keeps the phase unchanged, so the check runs again until
                    // every file reaches Created.
                    foreach (var file in FirstBuiltinFiles)
                        if (SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file).state != SysContentsDownloadStatus.State.Created)
                            return;
                    // Loading all assets from the shader bundle comes before the warmup, so the
                    // warmup covers those shaders.
                    SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo("shaders.unity3d").assetBundle.LoadAll();
                    Shader.WarmupAllShaders();
                    phase++;
                    break;

                // Builtin AssetBundle ローディング
                case 3:
                    foreach (var file in BuiltinFiles)
                        SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file).requestCreate = true;
                    phase++;
                    break;

                case 4:
                    foreach (var file in BuiltinFiles)
                        if (SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file).state != SysContentsDownloadStatus.State.Created)
                            return;
                    goto case 100;

                case 100:
                    phase = 100;
                    SimLoading.Setup();
                    SimLobiSetting.Setup();
                    SysAudioClipManager.SetupAcbFile("Common");
                    phase++;
                    break;
                case 101:
                    // Phase 101 repeats until the Common audio file is ready, then finishes
                    // through phase 200.
                    if (!SysAudioClipManager.IsReadyAcbFile("Common"))
                        return;

                    goto case 200;

                case 200:
                    phase = 200;
                    Done(null);
                    break;
            }
        }
    }
}
