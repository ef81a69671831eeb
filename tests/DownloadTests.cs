using System.IO;
using System.Linq;
using DRAROTEC;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// From home, with the start's taps, against the server stand-in: the options' content download.
	public class DownloadTests
	{
		// A confirm dialog's one button.
		const string Confirm = "_trsButton1/SimDialogButton.prefab(Clone)/_button";

		static bool Shown<T>() { return Host.Commands.Windows().Any(w => w is T); }
		static T Found<T>() where T : Component { return Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy); }

		// The start's build setting keeps asset bundles off, so no loading sequence reads the download
		// list: the test reads it as the loading sequence does with bundles on, then the player downloads.
		[Fact]
		public void DownloadWindowFetchesTheListedFilesAndShowsThemFinished()
		{
			using (var game = new StartedGame())
			{
				OptionTests.Home(game);
				SysContentsDownloader.instance.LoadListFile(SysBuildSetting.assetVersion, false);
				game.RunUntil(() => SysContentsDownloader.instance.enable, "the download list");
				Assert.Equal(new[] { "file1.txt", "file2.txt" }, SysContentsDownloader.instance.infos.Select(i => i.fileInfo.filename).OrderBy(n => n).ToArray());
				OptionTests.Option(game, SimHomeOptionCellType.Download);
				game.RunUntil(() => Shown<SimOptionDownloadWindow>() && Found<SimUIOptionDownload>() != null, "the download window");
				var download = Found<SimUIOptionDownload>();
				Assert.Equal(0f, download.slider.value);
				game.Do("tap " + OptionTests.Name(download.button.gameObject));
				game.RunUntil(() => Host.Commands.Find(Confirm) != null, "the finished download's dialog");
				Assert.Equal(1f, download.slider.value);
				Assert.False(download.button.isEnable);
				foreach (var info in SysContentsDownloader.instance.infos)
				{
					Assert.Contains(game.Server.Requests, r => r.Path.StartsWith("/content/DownloadFiles/Android/1.0.0/1/" + info.fileInfo.md5.Substring(0, 2) + "/") && r.Path.EndsWith("/" + info.fileInfo.filename));
					Assert.Equal(info.fileInfo.filename, File.ReadAllText(Path.Combine(SysBuildSettingUtil.installTargetPath, info.fileInfo.filename)));
					Assert.True(info.IsFileLoaded());
				}
				game.Do("tap " + Confirm);
				Assert.True(Shown<SimOptionDownloadWindow>());
			}
		}
	}
}
