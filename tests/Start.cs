// The start as a test runs it: the game's server stand-in on a free port, the host's scenes from scene 0
// with the server pointed at it, unpaced frames and the host's commands.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DRAROTEC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Each test run keeps its save data in a folder of its own, so runs side by side don't share it.
	static class SaveFolder
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Choose()
		{
			if (Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH") != null) return;
			var folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", folder);
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (Directory.Exists(folder)) Directory.Delete(folder, true); };
		}
	}

	public sealed class StartedGame : IDisposable
	{
		public readonly GameServer.Server Server;
		static int port_;

		// A first start (no save data) unless keepSave; the stand-in's new accounts start at nextTutorialId,
		// its state from replies/state.json and the given state file. A later start keeps the port of the
		// one before (the saved account is the server's).
		public StartedGame(int nextTutorialId = 0, bool keepSave = false, string stateFile = null)
		{
			if (!keepSave)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port_ = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Server = new GameServer.Server(port_, nextTutorialId, stateFile);
			EngineHost.Reset();
			if (!keepSave)
			{
				foreach (var file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories)) File.Delete(file);
				// The game keeps its save data in memory once read: drop it, as a new install would.
				SysGlobalSaveData.DeleteAll();
			}
			// A new start holds nothing of the last one: no unfinished copy of its downloader, no asset request.
			typeof(SysDownloader).GetField("numRequest_", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, 0);
			((System.Collections.IDictionary)typeof(SysResourceRequestPool).GetField("requests_", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
			SysBuildSetting.OverrideSimServer(true, Server.Url);
			SysBuildSetting.OverrideDLServer(true, Server.Url + "/content");
			Host.Program.RegisterScenes();
			EngineHost.LoadFirstScene();
		}

		public void Dispose()
		{
			EngineHost.Reset();
			Server.Dispose();
		}

		// Runs frames until the condition holds, then a few more for what appeared to start; fails after maxFrames.
		public void RunUntil(Func<bool> done, string what, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
				{
					Run(15);
					return;
				}
				Frame_();
			}
			Assert.Fail("not reached: " + what + "\n" + Screen());
		}

		// Runs a start command (tap, type), then a few frames; fails when the command can't be carried out.
		public void Do(string command, int frames = 10)
		{
			var said = Host.Commands.Execute(command);
			Assert.True(said == string.Empty, said + "\n" + Screen());
			Run(frames);
		}

		public void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Frame_();
		}

		// One unpaced frame; while the game waits for the server, a frame also lets real time pass, as the
		// game's request timeout counts frame time (20 s: 600 frames), and while it downloads, a little.
		static readonly System.Reflection.FieldInfo requests_ = typeof(Simulation.SimSeqHttpRequestManager).GetField("requests_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		static void Frame_()
		{
			EngineHost.RunFrame();
			var manager = DRAROTEC.SysSingletonBase<Simulation.SimSeqHttpRequestManager>.instance;
			if (manager != null && ((System.Collections.ICollection)requests_.GetValue(manager)).Count > 0) System.Threading.Thread.Sleep(10);
			else if (SysDownloadManager.instance != null && SysDownloadManager.GetRequests().Length > 0) System.Threading.Thread.Sleep(1);
		}

		public string Screen() { return Host.Commands.Screen(); }
		public bool Shows(string text) { return Screen().Contains(text); }
		public bool Sent(string path) { return Server.Requests.Any(r => r.Path.EndsWith("/" + path + ".do")); }
		public GameServer.Server.Request Last(string path) { return Server.Requests.Last(r => r.Path.EndsWith("/" + path + ".do")); }
	}
}
