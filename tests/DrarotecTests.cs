/*
 * Exercises the framework's save data, text table and downloader directly, without starting a
 * game. Save data is saved, changed in memory, then reloaded to show that Load brings back the
 * saved state. The text table takes a JSON object and expands its tags. Each downloader test polls
 * Update with 5 ms sleeps, at most 1000 times, in a fresh temp folder that it deletes after its
 * checks.
 */
using System.IO;
using DRAROTEC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// The DRAROTEC framework's own jobs: save data, the text table and a download. The engine
	/// stand-in and the save data are process-wide, so engine tests share one collection.
	[Collection("Engine")]
	public class DrarotecTests
	{
		[Fact]
		public void GlobalSaveDataIsKeptAndReadBack()
		{
			SysGlobalSaveData.SetString("DrarotecTest", "kept");
			SysGlobalSaveData.SetInt("DrarotecTestInt", 7);
			SysGlobalSaveData.Save();
			// Changed after Save and before Load, so the later read shows that Load restores
			// "kept" rather than keeping this in-memory value.
			SysGlobalSaveData.SetString("DrarotecTest", "not saved");
			SysGlobalSaveData.Load();
			Assert.Equal("kept", SysGlobalSaveData.GetString("DrarotecTest"));
			Assert.Equal(7, SysGlobalSaveData.GetInt("DrarotecTestInt"));
		}

		[Fact]
		public void TextDataTableIsReadAndTagsExpanded()
		{
			new GameObject("SysTextData").AddComponent<SysTextData>();
			SysTextData.SetJson("{\"name\":\"Hunter\",\"greet\":\"Hello [key name], [arg 0]!\"}");
			Assert.True(SysTextData.Exists("greet"));
			// [key name] pulls the table's "name" entry and [arg 0] the first argument, giving
			// "Hello Hunter, 3!".
			Assert.Equal("Hello Hunter, 3!", SysTextData.GetText("greet", "3"));
		}

		[Fact]
		public void DownloaderFinishesAgainstLocalFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), "drarotec-dl-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string src = Path.Combine(dir, "src.txt");
			string dst = Path.Combine(dir, "dst.txt");
			File.WriteAllText(src, "contents");

			// The source is passed as a file URI, so the download reads the local file just
			// written.
			var downloader = new SysDownloader(new System.Uri(src).AbsoluteUri, dst, false, "hash1");
			for (int i = 0; i < 1000 && !downloader.isDone; ++i)
			{
				downloader.Update();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(downloader.isDone);
			Assert.Equal("contents", File.ReadAllText(dst));
			Assert.True(SysDownloader.IsFileLoaded(dst, "hash1"));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void DownloadOfMissingFileReportsErrorThenRetries()
		{
			string dir = Path.Combine(Path.GetTempPath(), "drarotec-dl-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string src = Path.Combine(dir, "src.txt");
			string dst = Path.Combine(dir, "dst.txt");
			SysDownloader failed = null;
			// The static error hook captures the failing downloader; it is cleared after polling
			// so it does not carry into other tests.
			SysDownloader.onErrorDownload = d => failed = d;

			// src has not been written yet, so the first attempt reports an error.
			var downloader = new SysDownloader(src, dst, false, "hash2");
			for (int i = 0; i < 1000 && failed == null; ++i, System.Threading.Thread.Sleep(5))
				downloader.Update();
			SysDownloader.onErrorDownload = null;
			Assert.Same(downloader, failed);
			Assert.False(downloader.isDone);
			Assert.False(string.IsNullOrEmpty(downloader.error));

			// Writing the file, then calling Retry, shows that the same downloader can still
			// finish after an error.
			File.WriteAllText(src, "late");
			downloader.Retry();
			for (int i = 0; i < 1000 && !downloader.isDone; ++i, System.Threading.Thread.Sleep(5))
				downloader.Update();
			Assert.Equal("late", File.ReadAllText(dst));
			Directory.Delete(dir, true);
		}
	}
}
