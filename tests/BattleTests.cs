using System;
using DRAROTEC;
using Rpg.Battle;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The battle's rules through BattleMaster running its own sequence in the start's battle scene.
	[Collection("EngineHost")]
	public class BattleTests : IDisposable
	{
		public void Dispose()
		{
			SysBuildSetting.isBuildSettingFileDisable = false;
			SysBuildSetting.isAssetBundleDisable = false;
		}

		[Fact]
		public void HunterAttackCommandDamagesMonsterByDefence()
		{
			var battle = BattleScene.Start(5000, 20, 300);

			BattleScene.Attack(battle);
			BattleScene.Run(() => battle.MonsterCommon.Life < 5000);

			// power x rate / 100 x alpha / (defence + alpha) - defence x beta: 300 x 10 / 30 - 20 = 80, ±5% spread.
			Assert.InRange(5000 - battle.MonsterCommon.Life, 76, 84);
		}

		[Fact]
		public void PowerBuffRaisesMonsterPowerUntilItRunsOut()
		{
			var battle = BattleScene.Start(5000, 0, 300);
			var monster = battle.LeaderMonster;
			monster.BuffStatus.Set(Monster.BuffStatusFactor.Power, true, 50, 0.5f);

			BattleScene.Run(() => monster.Power != 100);
			Assert.Equal(150, monster.Power);
			int frames = BattleScene.Run(() => monster.Power == 100);
			Assert.InRange(frames, 0.5f * Time.captureFramerate - 2, 0.5f * Time.captureFramerate + 2);	// it lasts its 0.5 s
		}

		[Fact]
		public void DefeatingTheMonsterClearsTheBattle()
		{
			var battle = BattleScene.Start(100, 0, 300);

			BattleScene.Attack(battle);
			BattleScene.TapResult();
			BattleScene.Run(() => battle.Result != BattleMaster.BattleResult.Invalid);

			Assert.Equal(BattleMaster.BattleResult.Win, battle.Result);
			Assert.Equal(new[] { 1 }, BattleContext.Instance.GetResults());	// round 1: monster defeated
		}
	}
}
