using System.Linq;
using Xunit;

namespace Game.Tests
{
	// Ranking events and competitions from home, against the server stand-in, with the start's taps.
	public class RankingTests
	{
		static StartedGame Home()
		{
			var game = new StartedGame(nextTutorialId: 0);
			StartTests.FirstStart(game);
			// Returns once a home window is open, without waiting for any of its buttons; TapTo
			// keeps tapping until a button appears.
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is Simulation.SimHomeWindow), "the home window");
			return game;
		}

		// Taps NAME until the window T is the top one.
		static void TapTo<T>(StartedGame game, string name)
		{
			// At most 60 rounds of 10 frames, tapping only while the button exists, until T is the
			// top window and not merely open below another.
			for (int i = 0; i < 60 && !(Host.Commands.Windows().LastOrDefault() is T); i++)
			{
				if (Host.Commands.Find(name) != null) Host.Commands.Execute("tap " + name);
				game.Run(10);
			}
			// On failure the message names the window and dumps the screen.
			Assert.True(Host.Commands.Windows().LastOrDefault() is T, "not reached: " + typeof(T).Name + "\n" + game.Screen());
			game.Run(30);
		}

		// Touches the screen (the result window's steps) until the window T is open.
		static void TouchTo<T>(StartedGame game)
		{
			// The result screens step on with touches; _labelGold serves as the touch target while
			// it exists. No assert here, so callers check what they need after the call.
			for (int i = 0; i < 40 && !Host.Commands.Windows().Any(w => w is T); i++)
			{
				if (Host.Commands.Find("_labelGold") != null) Host.Commands.Tap("_labelGold");
				game.Run(30);
			}
		}

		[Fact]
		public void RankingEventFromHomeShowsTheReplysPointsRankingAndRewards()
		{
			using (var game = Home())
			{
				TapTo<Simulation.SimRankingMainWindow>(game, "_buttonRanking");
				Assert.True(game.Sent("RankingEventInfo"));
				Assert.Contains("rank 12", game.Screen());
				Assert.Contains("3400 pt, next reward 600 pt", game.Screen());
				TapTo<Simulation.SimRankingListWindow>(game, "SimRankingMain.prefab(Clone)/_buttonRanking");
				Assert.True(game.Sent("RankingEventRankingView"));
				Assert.Contains("player2 | 8000", game.Screen());
			}
		}

		// The competition's daily rank list, from the footer; fails unless its request is sent and the reply's
		// friend shows at its place.
		[Fact]
		public void CompetitionFromTheFooterShowsItsDailyRankList()
		{
			using (var game = Home())
			{
				TapTo<Simulation.SimCompeTopWindow>(game, "_buttonSociety");
				Assert.True(game.Sent("CompeTop"));
				TapTo<Simulation.SimCompeRankingWindow>(game, "_pointButton");
				TapTo<Simulation.SimCompeRecrodRankingWindow>(game, "_dailyRankingButton");
				Assert.True(game.Sent("CompeDailyRankList"));
				// The daily list is asserted as one screen row: the friend, its points and its
				// place.
				Assert.Contains("friend1 | 1000 | [未設定] | R1 | 1", game.Screen());
			}
		}

		[Fact]
		public void CompetitionSoloSendsTheChosenQuestAndHelperContinuesThenShowsTheReplysResult()
		{
			using (var game = Home())
			{
				TapTo<Simulation.SimCompeTopWindow>(game, "_buttonSociety");
				TapTo<Simulation.SimCompeQuestDetailWindow>(game, "_challengeButton");
				TapTo<Simulation.SimCompeHelperListWindow>(game, "_buttonSolo");
				Assert.True(game.Sent("CompeHelper"));
				TapTo<Simulation.SimCompeDeckSelectWindow>(game, "SimCellFriend_Launch.prefab(Clone)/_button");
				// The OK on the deck select sends CompeSoloBattleParameter with the chosen quest
				// and the helper from the cell tapped before.
				TapTo<Simulation.SimCompeEntrantListWindow>(game, "SimQuestButtonOK.prefab(Clone)");
				var sent = game.Last("CompeSoloBattleParameter").Fields;
				Assert.Equal("40000001", sent["questId"]);
				Assert.Equal("2", sent["helperUserId"]);
				Assert.Contains("player41", game.Screen());
				// A plain tap, since what follows is a scene change rather than a window, which
				// TapTo cannot wait for.
				game.Do("tap _okButton");
				game.RunUntil(() => UnityEngine.EngineHost.CurrentScene == "BattleScene", "the competition's battle scene");
				// Without attacks the hunters fall: the continue taken is the competition's.
				game.RunUntil(() => Host.Commands.Find("okButton") != null, "the continue dialog");
				// With no attacks the hunters fall, and the continue dialog's OK sends the
				// competition's own CompeContinue, never QuestContinue.
				game.Do("tap okButton");
				game.RunUntil(() => game.Sent("CompeContinue"), "CompeContinue");
				Assert.False(game.Sent("QuestContinue"));
				// Once continued, the battle is fought to its end and the screen tap sends the
				// result.
				BattleFlowTests.AttackUntilOver(game);
				game.Do("tap screen");
				game.RunUntil(() => game.Sent("CompeSoloBattleResult"), "CompeSoloBattleResult");
				TouchTo<Simulation.SimCompeResultListWindow>(game);
				Assert.Equal("1", game.Last("CompeSoloBattleResult").Fields["result"]);
				Assert.Contains("player41 | 1000 | R1 | 2", game.Screen());
				// The result list's OK leads to the result window, whose row shows the quest and
				// the values the reply gave.
				TapTo<Simulation.SimCompeResultWindow>(game, "_okButton");
				Assert.Contains("quest40000001 | 30 | 1 | 30", game.Screen());
			}
		}

		[Fact]
		public void RankingQuestFromTheEventListSendsItsIdsThenShowsTheReplysPoints()
		{
			using (var game = Home())
			{
				TapTo<Simulation.SimQuestMapWindow>(game, "_buttonQuest");
				TapTo<Simulation.SimEventQuestWindow>(game, "_buttonEvent");
				Assert.True(game.Sent("EventQuestList"));
				TapTo<Simulation.SimRankingDifficultyWindow>(game, "SimEventQuestEvent.prefab(Clone)/_button");
				// The ranking difficulty's first entry opens the quest detail.
				TapTo<Simulation.SimQuestDetailWindow>(game, "0000/_button");
				TapTo<Simulation.SimQuestHelperListWindow>(game, "_buttonSolo");
				TapTo<Simulation.SimQuestDeckSelectWindow>(game, "SimCellFriend_Launch.prefab(Clone)/_button");
				game.Do("tap SimQuestButtonOK.prefab(Clone)");
				game.RunUntil(() => UnityEngine.EngineHost.CurrentScene == "BattleScene", "the ranking quest's battle scene");
				var sent = game.Last("RankingSoloBattleParameter").Fields;
				Assert.Equal("30000001", sent["questId"]);
				Assert.Equal("2", sent["helperUserId"]);
				BattleFlowTests.AttackUntilOver(game);
				game.Do("tap screen");
				game.RunUntil(() => game.Sent("ResultRankingSoloBattle"), "ResultRankingSoloBattle");
				TouchTo<Simulation.SimResultRankingWindow>(game);
				// The total comes from the reply, so it is waited for before the whole points row
				// is checked.
				game.RunUntil(() => game.Shows("total 3650 pt"), "the ranking result with the reply's points");
				Assert.Equal("1", game.Last("ResultRankingSoloBattle").Fields["result"]);
				Assert.Contains("hunt 150 | time 70 | guard 30 | got 250 pt | total 3650 pt", game.Screen());
			}
		}
	}
}
