using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The gacha, its lineup and the medal exchange from home, against the server stand-in, with the start's taps.
	public class GachaTests
	{
		const string Yes = "_trsButton2[1]/SimDialogButton.prefab(Clone)/_button";

		static StartedGame AtHome()
		{
			var game = new StartedGame(nextTutorialId: 0);
			StartTests.FirstStart(game);
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is Simulation.SimHomeWindow) && Host.Commands.Find("_buttonGacha") != null, "the home window");
			game.Run(30);
			return game;
		}

		static StartedGame AtGachaTop()
		{
			var game = AtHome();
			TapUntil<Simulation.SimHomeWindow>(game, "_buttonGacha", () => game.Sent("GachaLineup") && Host.Commands.Find("_buttonSingleGacha#0") != null, "the gacha top");
			game.Run(30);
			return game;
		}

		// A button tapped until the window takes it (a window's input starts once its animations and
		// requests are through), while the window that offers it is showing.
		static void TapUntil<TWindow>(StartedGame game, string name, System.Func<bool> done, string what)
		{
			int frame = 0;
			game.RunUntil(() =>
			{
				if (done()) return true;
				if (frame++ % 30 == 0 && Showing<TWindow>() && Host.Commands.Find(name) != null) Host.Commands.Tap(name);
				return false;
			}, what);
		}

		// The draw window's OK button, enabled once the window takes input.
		static bool OkEnabled()
		{
			var ok = Host.Commands.Find("SimGachaButtonOK.prefab(Clone)");
			return ok != null && ok.GetComponent<Simulation.SimUIButton>().isEnable;
		}

		static bool Showing<T>() { return Host.Commands.Windows().LastOrDefault() is T; }

		[Fact]
		public void SingleAndMultiDrawsBuyAndShowAsManyDrawnGearAsTheyAskFor()
		{
			using (var game = AtGachaTop())
			{
				TapUntil<Simulation.SimGachaTopWindow>(game, "_buttonSingleGacha#0", () => Host.Commands.Find(Yes) != null, "the draw's confirmation");
				TapUntil<object>(game, Yes, () => game.Sent("GachaPurchase") && Host.Commands.Find("SimGachaMain.prefab(Clone)") != null, "the draw");
				Assert.Equal("1001", game.Last("GachaPurchase").Fields["gachaId"]);
				Assert.Equal("0", game.Last("GachaPurchase").Fields["multi"]);
				// The single capsule drops, then its new rare gear is revealed by name on the gacha's own screen.
				for (int i = 0; i < 20 && !game.Shows("gear7"); i++)
				{
					var screen = Host.Commands.Find("SimGachaMain2.prefab(Clone)") ?? Host.Commands.Find("SimGachaMain.prefab(Clone)");
					if (screen != null) game.Do("tap " + screen.name, 30);
					else game.Run(30);
				}
				Assert.Contains("gear7", game.Screen());
				Assert.Contains("monster3", game.Screen());
				// Then the lineup is read again and the gacha top comes back, with no draw window between.
				TapUntil<object>(game, "SimGachaMain2.prefab(Clone)", () => game.Server.Requests.Reverse().TakeWhile(r => !r.Path.EndsWith("/GachaPurchase.do")).Any(r => r.Path.EndsWith("/GachaLineup.do")) && Showing<Simulation.SimGachaTopWindow>() && Host.Commands.Find("_buttonMultiGacha#0") != null, "the gacha top again");
				Assert.DoesNotContain(Host.Commands.Windows(), w => w is Simulation.SimGachaDrawWindow);

				TapUntil<Simulation.SimGachaTopWindow>(game, "_buttonMultiGacha#0", () => Host.Commands.Find(Yes) != null, "the multi draw's confirmation");
				TapUntil<object>(game, Yes, () => game.Last("GachaPurchase").Fields["multi"] == "1" && Host.Commands.Find("SimGachaMain.prefab(Clone)") != null, "the multi draw");
				TapUntil<Simulation.SimGachaDrawWindow>(game, "SimGachaButtonSkip.prefab(Clone)", OkEnabled, "the multi draw's window");
				game.Run(30);
				// The window's icons, under its gear list: the multi's two.
				var gear = Object.FindObjectsOfType(typeof(Simulation.SimUIGearIcon)).Cast<Simulation.SimUIGearIcon>()
					.Where(g => g.gameObject.activeInHierarchy && g.GetComponentsInParent<Simulation.SimUIGachaGearList>(true).Length > 0)
					.Select(g => g.gearData.id).OrderBy(id => id).ToArray();
				Assert.Equal(new[] { 1010450000, 1011010000 }, gear);
				// Two draws at 5 and 20 CP from Home's 30 (after the gold).
				Assert.Contains("5000 | 5 |", game.Screen());
			}
		}

		[Fact]
		public void ADrawTheCpCannotPayForSendsNoPurchase()
		{
			using (var game = AtGachaTop())
			{
				TapUntil<Simulation.SimGachaTopWindow>(game, "_buttonSingleGacha#1", () => Host.Commands.Find("_trsButton1/SimDialogButton.prefab(Clone)/_button") != null, "the lack of CP dialog");
				TapUntil<object>(game, "_trsButton1/SimDialogButton.prefab(Clone)/_button", () => Host.Commands.Find("_trsButton1/SimDialogButton.prefab(Clone)/_button") == null, "the dialog closed");
				game.Run(30);
				Assert.False(game.Sent("GachaPurchase"));
				Assert.True(Showing<Simulation.SimGachaTopWindow>());
			}
		}

		[Fact]
		public void TheLineupShowsTheGachasRates()
		{
			using (var game = AtGachaTop())
			{
				TapUntil<Simulation.SimGachaTopWindow>(game, "_buttonLineup#0", () => Showing<Simulation.SimGachaLineupWindow>() && game.Shows("87.50%"), "the lineup's rates");
			}
		}

		[Fact]
		public void AMedalExchangeTradesAndShowsTheMedalsHomeThenHolds()
		{
			using (var game = AtGachaTop())
			{
				TapUntil<Simulation.SimGachaTopWindow>(game, "SimGachaMedalExchangeScroll.prefab(Clone)/_button", () => Showing<Simulation.SimGachaMedalExchangeWindow>() && game.Shows("detail1"), "the medal exchange");
				TapUntil<Simulation.SimGachaMedalExchangeWindow>(game, "_buttons[1]", () => game.Shows("detail2"), "the second tab");
				TapUntil<Simulation.SimGachaMedalExchangeWindow>(game, "SimGachaMedalExchangeCell.prefab(Clone)/_button", () => Host.Commands.Find(Yes) != null, "the trade's confirmation");
				TapUntil<object>(game, Yes, () => game.Sent("TradePurchase") && Host.Commands.Find("_trsButton1/SimDialogButton.prefab(Clone)/_button") != null, "the trade's result");
				Assert.Equal("21", game.Last("TradePurchase").Fields["tradeId"]);
				var paths = game.Server.Requests.Select(r => r.Path).ToList();
				Assert.True(paths.FindLastIndex(p => p.EndsWith("/Home.do")) > paths.FindLastIndex(p => p.EndsWith("/TradePurchase.do")));
				Assert.Contains("| 80 | 80 |", game.Screen());
				TapUntil<object>(game, "_trsButton1/SimDialogButton.prefab(Clone)/_button", () => Host.Commands.Find("_trsButton1/SimDialogButton.prefab(Clone)/_button") == null, "the trade's result closed");
			}
		}

		[Fact]
		public void AGachaQuestFromTheQuestMapGoesThroughItsDifficultyAndBattleToItsResult()
		{
			using (var game = AtHome())
			{
				TapUntil<Simulation.SimHomeWindow>(game, "_buttonQuest", () => Showing<Simulation.SimQuestMapWindow>() && Host.Commands.Find("_buttonGear") != null, "the quest map");
				TapUntil<Simulation.SimQuestMapWindow>(game, "_buttonGear", () => Showing<Simulation.SimGachaQuestTopWindow>() && Host.Commands.Find("SimUICommonIcon.prefab(Clone)/SimUIGearIcon.prefab(Clone)/_button") != null, "the gacha quests");
				Assert.True(game.Sent("GachaLineup") && game.Sent("GachaQuestList") && game.Sent("QuestList"));
				// The quest's title from GachaQuestList's quest and the game's base data, its stamina from the reply.
				TapUntil<Simulation.SimGachaQuestTopWindow>(game, "SimUICommonIcon.prefab(Clone)/SimUIGearIcon.prefab(Clone)/_button", () => Showing<Simulation.SimQuestDifficultyWindow>() && game.Shows("quest3") && game.Shows("| 5 |"), "the quest's difficulty");
				// Back on the quest map, the gacha quests opened again list their quest under their own window.
				TapUntil<Simulation.SimQuestDifficultyWindow>(game, "_buttonBack", () => Showing<Simulation.SimQuestMapWindow>(), "the quest map again");
				TapUntil<Simulation.SimQuestMapWindow>(game, "_buttonGear", () => Showing<Simulation.SimGachaQuestTopWindow>(), "the gacha quests again");
				TapUntil<Simulation.SimGachaQuestTopWindow>(game, "UIPanel(SimGachaQuestTopView)/Center/SimIconGallery.prefab(Clone)/SimUIScrollView.prefab(Clone)/_scrollView/SimUICommonIcon.prefab(Clone)/SimUIGearIcon.prefab(Clone)/_button", () => Showing<Simulation.SimQuestDifficultyWindow>() && game.Shows("quest3"), "the quest's difficulty again");
				TapUntil<Simulation.SimQuestDifficultyWindow>(game, "SimQuestDifficulty.prefab(Clone)/_button", () => Showing<Simulation.SimQuestDetailWindow>() && Host.Commands.Find("_buttonSolo") != null, "the quest");
				game.Run(60);
				// From here the gacha quest goes on as any quest: its helper, the deck, the battle and its result.
				BattleFlowTests.PlayQuest(game);
				Assert.Equal("5001", game.Last("QuestSoloBattleParameter").Fields["questId"]);
				BattleFlowTests.AttackUntilOver(game);
				game.Do("tap screen");
				game.RunUntil(() => Showing<Simulation.SimResultWindow>() && game.Shows("1234"), "the result window with the reply's gold");
				Assert.Equal("1", game.Last("ResultQuestSoloBattle").Fields["result"]);
			}
		}
	}
}
