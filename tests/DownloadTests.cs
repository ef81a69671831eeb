using System.IO;
using System.Linq;
using DRAROTEC;
using Simulation;
using UnityEngine;
using Xunit;
using static Game.Tests.ShopTests;

namespace Game.Tests
{
	// The content download with the start's build setting (asset bundles on), against the server stand-in:
	// the title's built-in list, the loading's downloads, then the options' download window.
	public class DownloadTests
	{
		const string ListPath = "/content/DownloadFiles/Android/1.0.0/1/DownloadList/1.txt";

		static T Found<T>() where T : Component { return Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy); }

		// The download server's files requested so far (the list aside), by the name they are served under.
		static string[] Downloaded(StartedGame game)
		{
			return game.Server.Requests.Where(r => r.Path.StartsWith("/content/") && r.Path != ListPath).Select(r => Path.GetFileName(r.Path)).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void LoadingDownloadsWhatItNeedsTheDownloadWindowTheRestAndALaterStartNothing()
		{
			using (var game = new StartedGame())
			{
				OptionTests.Home(game);
				// The title installed the built-in list's bundles from the streaming assets, the loading read the
				// server's list and downloaded the bundles it names (its asset file, the bundle of its folders).
				foreach (var file in SimSeqInitAssetBundle.FirstBuiltinFiles.Concat(SimSeqInitAssetBundle.BuiltinFiles))
					Assert.True(SysContentsDownloader.instance.GetDownloadInfo(file).IsFileLoaded(), file);
				Assert.Equal(SysContentsDownloadStatus.State.Created, SysContentsDownloader.instance.GetDownloadInfo("common.unity3d").state);
				Assert.Single(game.Server.Requests, r => r.Path == ListPath);
				Assert.Equal(new[] { "dlc.unity3dx", "sim.unity3dx" }, Downloaded(game));
				Assert.Equal("sim.unity3dx", File.ReadAllText(Path.Combine(SysBuildSettingUtil.installTargetPath, "sim.unity3d")));
				var rest = SysContentsDownloader.instance.infos.Where(i => !i.IsFileLoaded()).ToArray();
				Assert.Equal(new[] { "battle.unity3d", "file1.txt", "file2.txt" }, rest.Select(i => i.fileInfo.filename).OrderBy(n => n).ToArray());

				OptionTests.Option(game, SimHomeOptionCellType.Download);
				game.RunUntil(() => Window<SimOptionDownloadWindow>() && Found<SimUIOptionDownload>() != null, "the download window");
				var download = Found<SimUIOptionDownload>();
				Assert.Equal(0f, download.slider.value);
				game.Do("tap " + OptionTests.Name(download.button.gameObject));
				game.RunUntil(() => Host.Commands.Find(Confirm) != null, "the finished download's dialog");
				Assert.Equal(1f, download.slider.value);
				Assert.False(download.button.isEnable);
				// The finished download is recorded for the asset version, as when nothing was missing.
				Assert.True(SimOptionDownloadUtil.IsComplete());
				Assert.Equal(new[] { "battle.unity3dx", "dlc.unity3dx", "file1.txt", "file2.txt", "sim.unity3dx" }, Downloaded(game));
				foreach (var info in rest)
				{
					Assert.Contains(game.Server.Requests, r => r.Path.StartsWith("/content/DownloadFiles/Android/1.0.0/1/" + info.fileInfo.md5.Substring(0, 2) + "/" + info.fileInfo.md5.Substring(2) + "/"));
					Assert.True(info.IsFileLoaded());
				}
				Assert.Equal("file1.txt", File.ReadAllText(Path.Combine(SysBuildSettingUtil.installTargetPath, "file1.txt")));
				game.Do("tap " + Confirm);
				Assert.True(Window<SimOptionDownloadWindow>());
			}
			using (var game = new StartedGame(keepSave: true))
			{
				OptionTests.Home(game, first: false);
				Assert.Single(game.Server.Requests, r => r.Path == ListPath);
				Assert.Empty(Downloaded(game));
			}
		}
	}
}
