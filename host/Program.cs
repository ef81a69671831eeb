// The start: does the engine's part and no more. Registers the game's four scenes with their root
// behaviours, loads scene 0 and runs the frame loop (for the frames given, else until
// Application.Quit or EngineHost.FrameCap frames after the last command), taking the commands typed on
// standard input between frames (Commands).
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using UnityEngine;
using DRAROTEC;

namespace Host
{
	public static class Program
	{
		// Scene index is the order of registration: Root is scene 0.
		public static void RegisterScenes()
		{
			EngineHost.RegisterScene("Root", typeof(Rpg.RpgBootstrap));
			EngineHost.RegisterScene("Title", typeof(Simulation.SimTitleRoot));
			EngineHost.RegisterScene("SimRoot", typeof(Simulation.SimRoot));
			EngineHost.RegisterScene("BattleScene", typeof(Rpg.Battle.SeqBattleMain));
			EngineHost.SceneLoaded += AddResidents_;
			EngineHost.SceneLoaded += BattleScene.Add;
		}

		// The Title scene also holds the resident object that lives on across loads: the command
		// manager that runs every sequence (SimTitleRoot's SimSeqTitleRoot registers with it), the
		// managers the game reaches through their instance, and under it the UI root. The SimRoot
		// scene holds the menus' UI manager, debug menu, the loader of their textures and models, and the
		// multiplayer negotiator.
		static void AddResidents_(string scene)
		{
			if (scene == "SimRoot")
			{
				var sim = new GameObject("SimUIManager");
				sim.AddComponent<Simulation.SimUIManager>();
				sim.AddComponent<Simulation.SimDebugMenu>();
				sim.AddComponent<Simulation.SimResourceLoadManager>();
				sim.AddComponent<Simulation.SimDebugMenuLobiRec>();
				sim.AddComponent<Simulation.SimDebugMenuSocialPlatform>();
				sim.AddComponent<Rpg.RpgNegotiator>();
			}
			if (scene != "Title" || SysResidentManager.instance != null) return;
			var resident = new GameObject("SysResidentManager");
			resident.AddComponent<SysResidentManager>();
			resident.AddComponent<SysCommandManager>();
			resident.AddComponent<Simulation.SimParamManager>();
			resident.AddComponent<SysTextData>();
			resident.AddComponent<Simulation.SimLoading>();
			resident.AddComponent<Simulation.SimLobiSetting>();
			resident.AddComponent<SysAudioClipManager>();
			resident.AddComponent<SysAudioPlayer>();
			resident.AddComponent<SysContentsDownloader>();
			resident.AddComponent<Simulation.SimErrorHandler>();
			resident.AddComponent<Simulation.SimSeqHttpRequestManager>();
			resident.AddComponent<SysThreadPool>();
			resident.AddComponent<SysDownloadManager>();
			resident.AddComponent<Simulation.SimTouch>();
			resident.AddComponent<Simulation.SocialPlatformManagerPotato>();
			resident.AddComponent<Simulation.FacebookManager>();
			resident.AddComponent<Simulation.AtomManager>();
			resident.AddComponent<Simulation.SimQuestMapMemorize>();
			resident.AddComponent<Simulation.SimSNSHandler>();
			resident.AddComponent<Simulation.SimRecoveryTimeManager>();
			resident.AddComponent<Simulation.SimObjectPool>();
			resident.AddComponent<Simulation.SimResourceManager>();
			resident.AddComponent<Simulation.InAppPurchaseControlPotato>();
			resident.AddComponent<Simulation.InAppPurchaseInitMain>();
			// The debug menus: RpgDebugMenu's Start registers the system and RPG pages, SimRoot's SimDebugMenu the simulation's.
			foreach (var debug in new[] { typeof(SysDebugDisplayManager), typeof(SysDebugMenu), typeof(SysDebugFlag), typeof(SysDebugLog), typeof(Rpg.RpgDebugFlag), typeof(Rpg.RpgDebugMenu) }) resident.AddComponent(debug);
			// The menu shows once opened (three fingers on the screen).
			resident.GetComponent<SysDebugDisplayManager>().enabled = false;
			// The native plugin's object, by the name the native side sends its location to.
			new GameObject("SysNativePlugin").AddComponent<SysNativePlugin>().transform.parent = resident.transform;
			// The screen's clip, which the UI root registers with on its Start and every scene's touches read.
			resident.AddComponent<SysCameraClip>();
			AddUIRoot_(resident.transform);
		}

		// The UI root: the UI camera and the four panels SysUIPanelManager hands out (debug,
		// system, dialog, main), each with an anchor per SysUIAnchorType. The scene is an engine
		// asset, so the start sets the serialized fields the engine would read from it.
		static void AddUIRoot_(Transform parent)
		{
			var root = new GameObject("UIRoot");
			root.transform.parent = parent;
			var uiRoot = root.AddComponent<UIRoot>();
			root.AddComponent<SysUIRoot>();
			var camera = new GameObject("Camera");
			camera.transform.parent = root.transform;
			camera.AddComponent<UICamera>();
			var manager = root.AddComponent<SysUIPanelManager>();
			Serialized_(manager, "_uiRoot", uiRoot);
			Serialized_(manager, "_camera", camera.AddComponent<Camera>());
			foreach (var id in new[] { SysUIPanelId.Debug, SysUIPanelId.System, SysUIPanelId.Dialog, SysUIPanelId.Main })
				Serialized_(manager, "_" + id.ToString().ToLowerInvariant() + "Panel", AddPanel_("UIPanel(" + id + ")", root.transform));
			// The panel prefab the manager copies for each panel it creates, kept out of the active scene.
			var prefabs = new GameObject("Prefabs");
			prefabs.transform.parent = root.transform;
			prefabs.SetActive(false);
			Serialized_(manager, "_prefabPanel", AddPanel_("UIPanel", prefabs.transform).gameObject);
		}

		static SysUIPanel AddPanel_(string name, Transform parent)
		{
			var go = new GameObject(name);
			go.transform.parent = parent;
			var panel = go.AddComponent<SysUIPanel>();
			Serialized_(panel, "_panel", go.AddComponent<UIPanel>());
			var anchors = new UIAnchor[Enum.GetValues(typeof(SysUIAnchorType)).Length];
			for (int i = 0; i < anchors.Length; i++)
			{
				var anchor = new GameObject(((SysUIAnchorType)i).ToString());
				anchor.transform.parent = go.transform;
				anchors[i] = anchor.AddComponent<UIAnchor>();
			}
			Serialized_(panel, "_anchors", anchors);
			return panel;
		}

		static void Serialized_(Component component, string field, object value)
		{
			component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
		}

		public static int Main(string[] args)
		{
			int frames = 0;
			if (args.Length > 0 && !int.TryParse(args[0], out frames))
			{
				Console.Error.WriteLine("usage: Host [frames]");
				return 2;
			}
			RegisterScenes();
			var lines = new BlockingCollection<string>();
			new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) lines.Add(line); }) { IsBackground = true }.Start();
			EngineHost.BetweenFrames = () =>
			{
				if (Commands.waitFrames > 0) { Commands.waitFrames--; return false; }
				string line;
				bool any = false;
				while (Commands.waitFrames == 0 && lines.TryTake(out line))
				{
					any = true;
					// Every message ends its line (screen's already does); a command that says nothing prints nothing.
					string said = Commands.Execute(line);
					if (said.Length > 0) Console.Write(said.EndsWith("\n") ? said : said + Environment.NewLine);
				}
				return any;
			};
			EngineHost.LoadFirstScene();
			int run = EngineHost.Run(frames);
			Console.WriteLine("Frames run: " + run + (EngineHost.QuitRequested ? " (quit)" : ""));
			return 0;
		}
	}
}
