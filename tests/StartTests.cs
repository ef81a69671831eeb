/*
 * Plays the title screen through a first start and checks the order of the registration and login
 * requests. Other test classes call FirstStart to reach a started account. A second start on the
 * kept save data logs the same account in again without registering.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The start from the title, against the server stand-in, with the start's taps.
	public class StartTests
	{
		// A first start: the title's start button, the terms (both toggles, Yes), the guest choice.
		internal static void FirstStart(StartedGame game)
		{
			// Waiting for VersionCheck as well means the start button is only tapped once the
			// version check has gone out.
			game.RunUntil(() => Host.Commands.Find("_buttonGameStart") != null && game.Sent("VersionCheck"), "the title's start button");
			game.Do("tap _buttonGameStart", 30);
			game.RunUntil(() => Host.Commands.Find("mYesBtn") != null, "the terms dialog");
			game.Do("tap mLicenceToggle");
			game.Do("tap mPrivacyToggle");
			game.Do("tap mYesBtn", 30);
			game.RunUntil(() => Host.Commands.Find("_button#0") != null, "the sign-in choice");
			game.Do("tap _button#0");
		}

		[Fact]
		public void FirstStartRegistersThenLogsInAndPlaysTheTutorialBattle()
		{
			// With nextTutorialId 1 the first start ends in the tutorial's battle scene; with 0,
			// as in the next test, it ends at home.
			using (var game = new StartedGame(nextTutorialId: 1))
			{
				FirstStart(game);
				game.RunUntil(() => EngineHost.CurrentScene == "BattleScene", "the tutorial's battle scene");
				var paths = game.Server.Requests.Select(r => r.Path).ToList();
				Assert.True(paths.FindIndex(p => p.EndsWith("/RegistAccount.do")) >= 0);
				// Registration must come before the login that uses its account.
				Assert.True(paths.FindIndex(p => p.EndsWith("/RegistAccount.do")) < paths.FindIndex(p => p.EndsWith("/Login.do")));
				Assert.Equal("100001", game.Last("Login").Fields["account"]);
				Assert.True(game.Sent("TutorialBattleParameter"));
			}
		}

		[Fact]
		public void TitleToHomeThenALaterStartSkipsRegistration()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				FirstStart(game);
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is Simulation.SimHomeWindow), "the home window");
				Assert.True(game.Sent("GetDeckData"));
				Assert.Contains("player1", game.Screen());
			}
			// keepSave keeps the earlier port and the save files, so the saved account 100001 logs
			// in again and no RegistAccount is sent.
			using (var game = new StartedGame(nextTutorialId: 0, keepSave: true))
			{
				game.RunUntil(() => Host.Commands.Find("_buttonGameStart") != null && game.Sent("VersionCheck"), "the title's start button");
				game.Do("tap _buttonGameStart");
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is Simulation.SimHomeWindow), "the home window");
				Assert.False(game.Sent("RegistAccount"));
				Assert.Equal("100001", game.Last("Login").Fields["account"]);
			}
		}
	}
}
