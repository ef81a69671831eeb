using Rpg.Battle;
using Rpg.Battle.Data;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The battle's rules through its own battlers, built the way BattleMaster builds them
	// (BattleMaster itself needs the battle scene's UI prefabs, which the headless engine lacks).
	[Collection("EngineHost")]
	public class BattleTests
	{
		static T View<T>(string name) where T : BattlerView
		{
			var go = new GameObject(name);
			go.transform.parent = new GameObject("field").transform;
			go.AddComponent<Animation>();
			return go.AddComponent<T>();
		}

		static MonsterCommonStatus Common(int life)
		{
			var common = new MonsterCommonStatus(true);
			common.Initialize(4, life, 1);
			return common;
		}

		static Monster NewMonster(MonsterCommonStatus common, int defence)
		{
			var profile = new MonsterProfile { monsterData = new SimJsonBattleMonsterData { power = 100, defence = defence }, baseData = new SimJsonMonsterBaseData() };
			var monster = new Monster(4, new MonsterStatus(profile, common), View<MonsterView>("monster"));
			monster.AddExtraState();
			return monster;
		}

		static Hunter NewHunter(int power)
		{
			var profile = new HunterProfile {
				hunterData = new SimJsonHunterData { hp = 500, power = power }, option = new HunterOption(),
				weaponBaseData = new SimJsonGearBaseData { monsterId = 1 }, helmetBaseData = new SimJsonGearBaseData { monsterId = 2 },
				armorBaseData = new SimJsonGearBaseData { monsterId = 3 }, gauntletBaseData = new SimJsonGearBaseData { monsterId = 4 } };
			return new Hunter(0, new HunterStatus(profile), View<HunterView>("hunter"));
		}

		static int Hit(BattleJudgment judgment, Hunter hunter, Monster monster, bool isCritical)
		{
			Random.InitState(7);	// the same ±5% spread for every hit compared
			return judgment.CalcMonsterDamage(hunter, monster, 0, 100, isCritical);
		}

		[Fact]
		public void HunterHitDamagesMonsterByDefenceAndCritical()
		{
			// The combo table is a data asset: one tier, bonus 10 (x1.0).
			ChainComboData.Instance.comboTables = new[] { new Rpg.RpgComboTable { bonus = 10 } };
			var judgment = new BattleJudgment(1, new SimJsonBattleMonsterSet[0]);
			var hunter = NewHunter(300);
			var common = Common(5000);
			var bare = NewMonster(common, 0);
			var armoured = NewMonster(Common(5000), 20);

			int damage = Hit(judgment, hunter, bare, false);
			Assert.True(damage > 0);
			Assert.True(Hit(judgment, hunter, armoured, false) < damage);
			Assert.True(Hit(judgment, hunter, armoured, true) > Hit(judgment, hunter, armoured, false));

			bare.ApplyDamage(null, common.Life - damage, damage, DamageType.Normal);
			Assert.Equal(5000 - damage, bare.Status.Life);
		}

		[Fact]
		public void PowerBuffRaisesMonsterPowerUntilItRunsOut()
		{
			var monster = NewMonster(Common(1000), 0);
			monster.BuffStatus.Set(Monster.BuffStatusFactor.Power, true, 50, 0.5f);
			monster.BuffStatus.Update(null, monster);
			Assert.Equal(150, monster.Power);

			int frames = 0;
			for (; frames < 300 && monster.BuffStatus.GetStatus(Monster.BuffStatusFactor.Power) != 0; frames++)
			{
				EngineHost.RunFrame();
				monster.BuffStatus.Update(null, monster);	// as the battle updates its battlers each frame
			}
			Assert.InRange(frames, 0.5f * Time.captureFramerate - 1, 0.5f * Time.captureFramerate + 1);	// it lasts its 0.5 s
			monster.BuffStatus.Update(null, monster);
			Assert.Equal(100, monster.Power);
		}

		[Fact]
		public void DefeatingTheMonsterEndsTheStage()
		{
			// The monsters of a stage share one life; the battle's stage loop runs while it lasts.
			var common = Common(300);
			var monster = NewMonster(common, 0);
			var partner = NewMonster(common, 0);

			monster.ApplyDamage(null, 0, 300, DamageType.Normal);

			Assert.False(common.IsAlive);
			Assert.False(partner.Status.IsAlive);
			Assert.True(monster.IsDie);
		}
	}
}
