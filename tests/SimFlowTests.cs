/*
 * Checks pieces that don't need a started game: scene 0 reaching the Title scene, the scenario
 * markup parser, and level, gear and quest-filter rules working on base data the test installs
 * itself.
 */
using System.Collections.Generic;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// The Simulation part's flow (start into the Title scene's sequence), scenario parser and rules.
	public class SimFlowTests
	{
		// The start goes from scene 0 into the Title scene, whose root runs SimSeqTitleRoot
		// (its constructor is what sets SimUIButton.IgnorePressIfNoEvent in that scene).
		[Fact]
		public void StartReachesTitleRootSequence()
		{
			EngineHost.Reset();
			// Cleared first so the loop below only ends when the Title scene's root sets it again.
			SimUIButton.IgnorePressIfNoEvent = false;
			Host.Program.RegisterScenes();
			EngineHost.LoadFirstScene();
			for (int i = 0; i < 600 && !SimUIButton.IgnorePressIfNoEvent; i++)
				EngineHost.RunFrame();
			Assert.True(SimUIButton.IgnorePressIfNoEvent);
			Assert.Equal("Title", EngineHost.CurrentScene);
		}

		[Fact]
		public void ScenarioParserDropsEmptyRowsAndKeepsEmptyTokens()
		{
			// Rows split at the break tags and tokens at the paragraph tags in either case: the
			// leading tag gives an empty first token, while the empty row between the two breaks
			// and the one after the last break are dropped.
			var data = SimScenarioParser.Parse("<P>Hunter<P>Hello<BR><br>Goto<p>*A<BR>");
			Assert.Equal(2, data.lines.Length);
			Assert.Equal(new[] { "", "Hunter", "Hello" }, data.lines[0]);
			Assert.Equal(new[] { "Goto", "*A" }, data.lines[1]);
		}

		/// <summary>
		/// Installs an empty base data as the manager's static data and returns it, so each test
		/// fills only the table it needs.
		/// </summary>
		static SimJsonGameBaseData UseGameBaseData()
		{
			new GameObject("SimParamManager").AddComponent<SimParamManager>();
			var baseData = new SimJsonGameBaseData();
			SimParamManager.jsonGameBaseData = baseData;
			return baseData;
		}

		[Fact]
		public void PlayerLevelComesFromCumulativeExp()
		{
			UseGameBaseData().levelBaseData.playerLevel = new[] { 0, 100, 250 };
			// With thresholds 0, 100 and 250, an exp of 120 is at least 100 and below 250, so
			// level 2 lies between 100 and 250; 300 is past the last threshold, so the level is at
			// its maximum.
			var data = SimPlayerLevelUtil.GetLevelData(120);
			Assert.Equal(2, data.level);
			Assert.Equal(100, data.expPrev);
			Assert.Equal(250, data.expNext);
			Assert.True(SimPlayerLevelUtil.GetLevelData(300).levelMax);
		}

		[Fact]
		public void GearParamFollowsTheGrowthCurve()
		{
			UseGameBaseData().levelBaseData.power = new[] {
				new SimJsonLevelCalcData { growth = 1, param = new[] { 10f, 2f, 1f, 0.5f } } };
			// The curve is scaled by the gear's own value: (10 + (3-1)^2 * 1 + (3-1) * 0.5) * 2
			var gear = new SimJsonGearBaseData { id = 1110000001, growth = 1, power = 2f };
			Assert.Equal(30, SimGearLevelUtil.GetParam(gear, 3, SimGearLevelParamType.Power));
		}

		[Fact]
		public void QuestGenreFilterKeepsTheRandomEntryFirst()
		{
			// The random entry has no genre set, yet it stays first; of the others, only b has
			// genre 3, and its quest id is 2.
			var random = new FilterQuestInfo(new SimJsonFilterQuestData(), "random");
			var list = new List<FilterQuestInfo> {
				random,
				new FilterQuestInfo(new SimJsonFilterQuestData { questId = 1, questGenre = 2 }, "a"),
				new FilterQuestInfo(new SimJsonFilterQuestData { questId = 2, questGenre = 3 }, "b"),
			};
			var result = SimQuestUtil.GetFilterQuestGenreList(list, 3);
			Assert.Equal(new[] { "random", "b" }, result.ConvertAll(q => q.mQuestName).ToArray());
			Assert.Equal(2, SimQuestUtil.GetFilterQuestID(result, "b"));
		}
	}
}
