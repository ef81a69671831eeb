// The start: does the engine's part and no more. Registers the game's four scenes with their root
// behaviours, loads scene 0 and runs the frame loop (for the frames given, else until
// Application.Quit or EngineHost.FrameCap frames).
using System;
using UnityEngine;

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
		}

		// The Title scene also holds the resident object that lives on across loads: the command
		// manager that runs every sequence (SimTitleRoot's SimSeqTitleRoot registers with it).
		static void AddResidents_(string scene)
		{
			if (scene != "Title" || DRAROTEC.SysResidentManager.instance != null) return;
			var resident = new GameObject("SysResidentManager");
			resident.AddComponent<DRAROTEC.SysResidentManager>();
			resident.AddComponent<DRAROTEC.SysCommandManager>();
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
			EngineHost.LoadFirstScene();
			int run = EngineHost.Run(frames);
			Console.WriteLine("Frames run: " + run + (EngineHost.QuitRequested ? " (quit)" : ""));
			return 0;
		}
	}
}
