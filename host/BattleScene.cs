// The BattleScene's objects, as the scene asset holds them: the battle's managers that the code
// reaches through SysSingletonBase<T>.instance, the main camera, and the resource table whose
// prefabs RpgUIManager and the combo controller instantiate (blank placeholders, with the data
// under Resources/ where their parts can't be blank).
using System;
using System.Reflection;
using UnityEngine;
using DRAROTEC;

namespace Host
{
	public static class BattleScene
	{
		public static void Add(string scene)
		{
			if (scene != "BattleScene") return;
			var go = new GameObject("BattleManagers");
			// The debug menus SeqBattleMain registers with (a singleton already resident keeps its place).
			foreach (var type in new[] { typeof(SysDebugMenu), typeof(SysDebugFlag), typeof(SysDebugLog), typeof(Rpg.RpgDebugFlag), typeof(Rpg.RpgDebugMenu),
					typeof(Rpg.Battle.Debug.DebugMenu), typeof(Rpg.Battle.Debug.ComboSettingMenu), typeof(Rpg.Battle.Debug.EffectSettingMenu), typeof(Rpg.Battle.Debug.MonsterInfoMenu), typeof(SysContentsDownloader) })
				go.AddComponent(type);
			go.AddComponent<Rpg.RpgNegotiator>();
			go.AddComponent<Rpg.RpgOperationRecognize>();
			go.AddComponent<Rpg.Battle.TutorialFlag>();
			go.AddComponent<Rpg.RpgUIManager>();
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			// RpgResourceManager and its holders are internal to the game: set through reflection.
			var game = typeof(Rpg.RpgUIManager).Assembly;
			var holders = Array.CreateInstance(game.GetType("Rpg.RpgResourceHolder"), 2);
			holders.SetValue(Holder_(game, Rpg.RpgResourceType.UI, "CtrlButtons", "ResourceBar", "PlayerP", "MenuButton", "GearBurstInfo"), 0);
			holders.SetValue(Holder_(game, Rpg.RpgResourceType.ComboEffect, Enum.GetNames(typeof(Rpg.RpgResourceComboEffect))), 1);
			var manager = go.AddComponent(game.GetType("Rpg.RpgResourceManager"));
			manager.GetType().GetField("resourceHolders").SetValue(manager, holders);
		}

		// A holder of the given type whose resource i (id i) is the prefab Battle/<names[i]>.
		static object Holder_(Assembly game, Rpg.RpgResourceType type, params string[] names)
		{
			var holder = Activator.CreateInstance(game.GetType("Rpg.RpgResourceHolder"));
			var resources = Array.CreateInstance(game.GetType("Rpg.RpgResource"), names.Length);
			for (int i = 0; i < names.Length; i++)
			{
				var resource = Activator.CreateInstance(resources.GetType().GetElementType());
				resource.GetType().GetField("id").SetValue(resource, i);
				resource.GetType().GetField("prefab").SetValue(resource, Resources.Load("Battle/" + names[i]));
				resources.SetValue(resource, i);
			}
			holder.GetType().GetField("type").SetValue(holder, type);
			holder.GetType().GetField("resources").SetValue(holder, resources);
			return holder;
		}
	}
}
