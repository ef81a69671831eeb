using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Simulation;
using Xunit;
using static Game.Tests.ShopTests;

namespace Game.Tests
{
	// Home's arrivals (the stand-in's state file replies/arrivals.json, carried by the first Home reply), in
	// the order home's input shows them, with the start's taps.
	public class ArrivalTests
	{
		// A login bonus window: today's reward in its dialog (OK), then a touch on the window closes it.
		static void LoginBonus<T>(StartedGame game, string window)
		{
			game.RunUntil(() => Window<T>() && Window<SimItemGetDialogWindow>(), typeof(T).Name + "'s reward");
			game.Do("tap _okButtonSingle");
			game.RunUntil(() => !Window<SimItemGetDialogWindow>(), typeof(T).Name + " without its reward dialog");
			game.Do("tap " + window);
			game.RunUntil(() => !Window<T>(), typeof(T).Name + " closed");
		}

		[Fact]
		public void TheFirstHomeShowsEachKindOfLoginBonusInTurn()
		{
			using (var game = new StartedGame(stateFile: "arrivals.json"))
			{
				StartTests.FirstStart(game);
				// The login bonus kinds come as comeback, event, rookie, then the plain one; each
				// LoginBonus call waits on its own window, so a window out of this order leaves
				// the next wait unmet.
				game.RunUntil(() => Window<SimLoginBonusComebackWindow>(), "the comeback login bonus");
				Assert.Contains("period1", game.Screen());
				LoginBonus<SimLoginBonusComebackWindow>(game, "SimLoginBonusComeback.prefab(Clone)");
				LoginBonus<SimLoginBonusEventWindow>(game, "SimLoginBonusEvent.prefab(Clone)");
				LoginBonus<SimLoginBonusRookieWindow>(game, "SimLoginBonusRookie.prefab(Clone)");
				LoginBonus<SimLoginBonusWindow>(game, "SimLoginBonus.prefab(Clone)");
				// Past the last login bonus, home moves on to the rental bonus; here its Confirm
				// button is only awaited, and the second test taps through it.
				game.RunUntil(() => Host.Commands.Find(Confirm) != null, "home going on to the rental bonus");
			}
		}

		[Fact]
		public void TheFirstHomeShowsTheRestInTheGamesOrderAndALaterHomeNone()
		{
			using (var game = new StartedGame())
			{
				// The state file's arrivals minus its login bonuses, so the first home begins at
				// the rental bonus; DeepClone hands over a copy with no parent, since arrivals
				// still belongs to the parsed document.
				var arrivals = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies", "arrivals.json")))["arrivals"].AsObject();
				arrivals.Remove("loginBonus");
				game.Server.Set("arrivals", arrivals.DeepClone());
				StartTests.FirstStart(game);
				Tap(game, Confirm, "the rental bonus");
				game.RunUntil(() => Window<SimItemGetDialogWindow>() && game.Shows("monsterpedia1"), "the monster book's reward");
				game.Do("tap _okButtonSingle");
				game.RunUntil(() => game.Shows("url1"), "the info page");
				game.Do("tap " + Confirm);
				Tap(game, "_okButtonSingle", "the new title's reward");
				game.RunUntil(() => game.Shows("degree2") && Host.Commands.Find("_buttonOK") != null, "the new title");
				Assert.Equal("2", game.Last("DegreeGet").Fields["degreeId"]);
				game.Do("tap _buttonOK");
				Tap(game, "_okButtonSingle", "the ranking reward");
				Tap(game, Yes, "the ranking event's result");
				game.RunUntil(() => Window<SimRankingListWindow>() && game.Sent("RankingEventRankingView"), "the rankings");
				game.Do("tap _buttonBack");
				game.RunUntil(() => game.Shows("line1"), "the news scenario");
				game.Do("tap _buttonBG");
				game.RunUntil(() => game.Shows("line2") && Host.Commands.Find("SimMissionCutIn.prefab(Clone)") != null, "the event mission's cut-in and scenario");
				game.Do("tap _buttonBG");
				game.RunUntil(() => Window<SimDailyMissionWindow>() && game.Shows("event301"), "the event missions");
				game.Do("tap _buttonHome");
				// A second Home.do request marks the later home, and a single open window means
				// each arrival window has closed.
				game.RunUntil(() => game.Server.Requests.Count(r => r.Path.EndsWith("/Home.do")) == 2 && Host.Commands.Windows().Count == 1 && Window<SimHomeWindow>(), "home again");
				// Sixty more frames give a late window time to open; none does, and neither
				// Confirm nor _buttonBG shows.
				game.Run(60);
				Assert.Single(Host.Commands.Windows());
				Assert.Null(Host.Commands.Find(Confirm));
				Assert.Null(Host.Commands.Find("_buttonBG"));
				// The present list being requested shows the later home takes taps.
				game.Do("tap _buttonPresent", 60);
				Assert.True(game.Sent("PresentList"));
			}
		}
	}
}
