using System.Linq;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Battles from the start, against the server stand-in, with the start's taps: the tutorial's first
	// battle and a quest from home.
	public class BattleFlowTests
	{
		// Taps attack button 1 until the battle leaves its scene or shows its result screen.
		static void AttackUntilOver(StartedGame game)
		{
			for (int i = 0; i < 200 && EngineHost.CurrentScene == "BattleScene" && Host.Commands.Find("screen") == null; i++)
			{
				if (Host.Commands.Find("_buttons[1]") != null) Host.Commands.Tap("_buttons[1]");
				for (int f = 0; f < 5; f++) EngineHost.RunFrame();
			}
		}

		[Fact]
		public void TutorialsFirstBattleIsReportedThenEndsTheTutorialStep()
		{
			using (var game = new StartedGame(nextTutorialId: 1))
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => EngineHost.CurrentScene == "BattleScene", "the tutorial's battle scene");
				game.RunUntil(() => Host.Commands.Find("_trsButton2[1]/SimDialogButton.prefab(Clone)/_button") != null, "the tutorial's skip-or-start dialog");
				game.Do("tap _trsButton2[1]/SimDialogButton.prefab(Clone)/_button");
				AttackUntilOver(game);
				game.RunUntil(() => game.Sent("EndTutorial"), "EndTutorial");
				var paths = game.Server.Requests.Select(r => r.Path).ToList();
				Assert.True(paths.FindIndex(p => p.EndsWith("/BattleDetail.do")) < paths.FindIndex(p => p.EndsWith("/EndTutorial.do")));
				Assert.Equal("1", game.Last("EndTutorial").Fields["tutorialId"]);
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimFaceSelectWindow), "the tutorial's face step");
			}
		}

		[Fact]
		public void QuestFromHomeEndsInTheResultWindowWithTheReward()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimHomeWindow), "the home window");
				for (int f = 0; f < 60; f++) EngineHost.RunFrame();	// the home takes input once shown
				game.Do("tap _buttonQuest", 60);
				game.RunUntil(() => Host.Commands.Find("SimUIQuestIconRoot[0]/SimQuestIcon.prefab(Clone)/_button") != null, "the quest map's first quest");
				game.Do("tap SimUIQuestIconRoot[0]/SimQuestIcon.prefab(Clone)/_button", 60);
				game.Do("tap _buttonSolo", 60);
				game.RunUntil(() => Host.Commands.Find("SimCellFriend_Launch.prefab(Clone)/_button") != null, "the helper list");
				game.Do("tap SimCellFriend_Launch.prefab(Clone)/_button", 60);
				game.RunUntil(() => Host.Commands.Find("SimQuestButtonOK.prefab(Clone)") != null, "the deck choice");
				game.Do("tap SimQuestButtonOK.prefab(Clone)");
				game.RunUntil(() => EngineHost.CurrentScene == "BattleScene", "the quest's battle scene");
				Assert.Equal("101", game.Last("QuestSoloBattleParameter").Fields["questId"]);
				AttackUntilOver(game);
				game.Do("tap screen");
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimResultWindow) && game.Shows("1234"), "the result window with the reply's gold");
				Assert.Equal("1", game.Last("ResultQuestSoloBattle").Fields["result"]);
			}
		}
	}
}
