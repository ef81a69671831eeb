using System;
using System.Linq;
using System.Reflection;
using DRAROTEC;
using Rpg.Battle;
using Rpg.Battle.Command;
using Simulation;
using UnityEngine;
using Index = Rpg.Battle.Tuple<int, int>;

namespace Game.Tests
{
	// The start's battle scene (host/BattleScene.cs and the battle data shipped with the game), loaded as
	// the game loads it after a quest's battle parameter: one monster that stands still and the player's
	// hunter; run frame by frame as SeqBattleMain runs it, up to its first stage.
	static class BattleScene
	{
		public static BattleMaster Start(int monsterLife, int monsterDefence, int hunterPower)
		{
			EngineHost.Reset();
			// Assets load from Resources, not from the build setting's bundles: this scene reads no download list.
			SysBuildSetting.isBuildSettingFileDisable = true;
			SysBuildSetting.isAssetBundleDisable = true;
			Host.Program.RegisterScenes();
			typeof(Host.Program).GetMethod("AddResidents_", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "Title" });
			SimParamManager.jsonLoginData = new SimJsonLogin();
			SimParamManager.jsonGameBaseData = new SimJsonGameBaseData {
				monster = new[] { new SimJsonMonsterBaseData { monsterId = 1 } },
				gearBase = Enumerable.Range(1, 4).Select(id => new SimJsonGearBaseData { id = id, monsterId = id }).ToArray() };
			var monster = new SimJsonBattleMonsterData { monsterId = 1, hp = monsterLife, power = 100, defence = monsterDefence, actionOrders = new[] { new SimJsonMonsterActionOrderData() } };
			monster.option.monsterId = 1;
			monster.option.baseModel = "monster";
			var hunter = new SimJsonHunterData { hp = 500, power = hunterPower };
			hunter.weapon.id = 1;
			hunter.helmet.id = 2;
			hunter.armor.id = 3;
			hunter.gauntlet.id = 4;
			SimParamManager.battleParameter = new SimBattleParameter();
			SimParamManager.battleParameter.battleData.questId = 101;
			SimParamManager.battleParameter.battleData.battlePlayer = new[] { new SimJsonBattlePlayerData { hunter = hunter } };
			SimParamManager.battleParameter.battleData.battleMonsterSet = new[] { new SimJsonBattleMonsterSet { monster = new[] { monster } } };
			Application.LoadLevel("BattleScene");
			EngineHost.RunFrame();
			TutorialFlag.SetFlag(TutorialFlagType.AIMonsterActivityOff);	// the monster stands still
			BattleMaster battle = null;
			Run(() => (battle = Current()) != null && battle.IsPlaying && !battle.IsStoppedQuestTime);
			return battle;
		}

		// The battle the scene's battle sequence plays.
		static BattleMaster Current()
		{
			var executers = (System.Collections.IList)typeof(SysCommandManager).GetField("executers_", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SysCommandManager.instance);
			var play = executers.OfType<SeqBattlePlay>().FirstOrDefault();
			return play == null ? null : (BattleMaster)typeof(SeqBattlePlay).GetField("battleMaster", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(play);
		}

		// The attack command as the hunter's activity queues it on a tap of attack button 1.
		public static void Attack(BattleMaster battle)
		{
			var attack = battle.Enqueue<HunterAttack>();
			attack.Id = 0;
			attack.BiAttackIndex = new Index(0, 0);
		}

		// Frames of the scene, until the condition holds (at most 3000); the frames run.
		public static int Run(Func<bool> until)
		{
			int frames = 0;
			for (; frames < 3000 && !until(); frames++)
				EngineHost.RunFrame();
			return frames;
		}

		// A tap on the result screen, once it shows.
		public static void TapResult()
		{
			Run(() => UnityEngine.Object.FindObjectsOfType(typeof(ResultSuccessDetailView)).Any());
			EngineHost.RunFrame();	// its Start hooks the screen's click
			Xunit.Assert.Equal(string.Empty, Host.Commands.Tap("screen"));
		}
	}
}
