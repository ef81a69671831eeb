using System.Linq;
using DRAROTEC;
using Simulation;
using Xunit;

namespace Game.Tests
{
	// Multiplayer rooms from home, against the server stand-in, with the start's taps: matching goes to
	// the native network library's stand-in, where no one answers, and ends in the game's own error.
	public class RoomTests
	{
		const string Confirm = "_trsButton1/SimDialogButton.prefab(Clone)/_button";

		static bool Window<T>() { return Host.Commands.Windows().Any(w => w is T); }

		// Taps the button, once it shows, until the next step is reached.
		static void Tap(StartedGame game, string button, System.Func<bool> next, string what)
		{
			for (int i = 0; i < 10 && !next(); i++)
			{
				game.RunUntil(() => Host.Commands.Find(button) != null || next(), what);
				if (!next()) game.Do("tap " + button, 30);
			}
			game.RunUntil(next, what);
		}

		// No one answers the matching: the game's own error dialog (the system panel's, over the room's
		// window) shows; its button closes the room, disconnected.
		static void MatchingEndsInTheGamesError<TRoom>(StartedGame game)
		{
			game.RunUntil(() => Host.Commands.Find(Confirm) != null, "the matching-error dialog");
			Assert.Contains("UIPanel(System)/", Path(Host.Commands.Find(Confirm).transform));
			Assert.True(Host.Commands.Windows().Last() is TRoom);
			game.Do("tap " + Confirm, 60);
			game.RunUntil(() => !Window<TRoom>() && Host.Commands.Find(Confirm) == null, "the room closed");
			Assert.False(Rpg.RpgNegotiator.instance.IsMultiPlay);
			Assert.False(game.Sent("QuestMultiBattleParameter"));
		}
		static string Path(UnityEngine.Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

		[Fact]
		public void HomeRoomSearchJoinsTheChosenRoomAndMatchingEndsInTheGamesError()
		{
			using (var game = new StartedGame())
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => Window<SimHomeWindow>() && Host.Commands.Find("_buttonSearch") != null, "the home window");
				Tap(game, "_buttonSearch", () => Window<SimQuestDeckSelectMultiWindow>(), "the multiplayer deck");
				Tap(game, "SimQuestButtonOK.prefab(Clone)", () => Window<SimQuestRoomFilterHomeWindow>(), "the room filter");
				Assert.True(game.Sent("FilterQuestList"));
				foreach (var line in new[] { "type mPopupList#0 style1", "type mPopupList#1 1", "type mPopupList#2 10", "tap mOKButton" }) game.Do(line);
				Tap(game, "mSearchRoomButton", () => Window<SimQuestRoomSearchWindow>(), "the rooms");
				Tap(game, "UIPanel(SimQuestRoomSearchView)/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/SimCellFriend_Launch.prefab(Clone)/_button", () => Window<SimQuestRoomGuestWindow>(), "the room as guest");
				Assert.True(game.Shows("host1"));
				Assert.Equal(5001, DalreNor.Context.matchPort);
				MatchingEndsInTheGamesError<SimQuestRoomGuestWindow>(game);
				Assert.True(Host.Commands.Windows().Last() is SimQuestRoomSearchWindow);
				// The filter opened again from home shows the saved choices.
				Tap(game, "_buttonHome", () => Host.Commands.Windows().Count == 1, "the home window again");
				Tap(game, "_buttonSearch", () => Window<SimQuestDeckSelectMultiWindow>(), "the multiplayer deck again");
				Tap(game, "SimQuestButtonOK.prefab(Clone)", () => Window<SimQuestRoomFilterHomeWindow>(), "the room filter again");
				Assert.True(game.Shows("style1 | 1 | 10"));
			}
		}

		// The debug menu's invitation link (Simulation, URLマルチ): the mid typed, its button restarts the game
		// (LoadLevel 0), and the title logs in again for the invitation's room.
		static void OpenInvitation(StartedGame game, string mid)
		{
			StartTests.FirstStart(game);
			game.RunUntil(() => Window<SimHomeWindow>() && Host.Commands.Find("_buttonSearch") != null, "the home window");
			game.Do("touch 3", 2);
			foreach (var line in new[] { "tap Simulation", "tap URLマルチ", "type mid 設定 " + mid, "tap URLマルチ起動" }) game.Do(line, 2);
			game.RunUntil(() => game.Server.Requests.Count(r => r.Path.EndsWith("/Login.do")) == 2, "the title's login again");
		}

		[Fact]
		public void InvitationLinkListsTheLinksRoomsAndMatchingEndsInTheGamesError()
		{
			using (var game = new StartedGame())
			{
				OpenInvitation(game, "mid777");
				game.RunUntil(() => Window<SimURLMultiRoomSearchWindow>() && game.Shows("host2"), "the link's rooms");
				Assert.Equal("mid777", game.Last("URLMultiRoom").Fields["mid"]);
				Tap(game, "UIPanel(SimQuestRoomSearchView)/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/SimCellFriend_Launch.prefab(Clone)/_button", () => Window<SimQuestDeckSelectGuestWindow>(), "the room's deck");
				Tap(game, "SimQuestButtonOK.prefab(Clone)", () => Window<SimQuestRoomGuestWindow>(), "the room as guest");
				Assert.Equal(5004, DalreNor.Context.matchPort);
				MatchingEndsInTheGamesError<SimQuestRoomGuestWindow>(game);
				// The deck window passed on the way back to the bookmarked rooms is destroyed, not left running.
				Assert.False(Window<SimQuestDeckSelectGuestWindow>());
			}
		}

		// One's own mid (none saved: "(NONE)") is the host's: the battle starts for it and its room opens.
		[Fact]
		public void InvitationLinkOfOnesOwnMidOpensTheHostsRoomAndMatchingEndsInTheGamesError()
		{
			using (var game = new StartedGame())
			{
				OpenInvitation(game, "(NONE)");
				game.RunUntil(() => Window<SimQuestRoomWindow>() && game.Shows("quest1"), "the room as host");
				Assert.Equal("(NONE)", game.Last("URLMultiBattleStart").Fields["mid"]);
				Assert.Equal(5005, DalreNor.Context.matchPort);
				// The room's cancel goes home: the game's error dialog closes it onto the home window.
				game.RunUntil(() => Host.Commands.Find(Confirm) != null, "the matching-error dialog");
				game.Do("tap " + Confirm, 60);
				game.RunUntil(() => !Window<SimQuestRoomWindow>() && Host.Commands.Find("_buttonSearch") != null, "the home window again");
				Assert.False(Rpg.RpgNegotiator.instance.IsMultiPlay);
			}
		}

		[Fact]
		public void QuestMultiOpensTheHostsRoomWithTheChosenQuestAndMatchingEndsInTheGamesError()
		{
			using (var game = new StartedGame())
			{
				BattleFlowTests.OpenQuest(game, 0);
				Tap(game, "_buttonMulti", () => Window<SimQuestDeckSelectMultiWindow>(), "the multiplayer deck");
				Tap(game, "SimQuestButtonOK.prefab(Clone)", () => Window<SimQuestRoomWindow>(), "the room as host");
				Assert.Equal("101", game.Last("QuestMultiBattleStart").Fields["questId"]);
				Assert.Equal(5002, DalreNor.Context.matchPort);
				MatchingEndsInTheGamesError<SimQuestRoomWindow>(game);
				// Back at the quest detail (the deck passed over is released, not closed): its multiplayer button opens a deck anew.
				System.Func<int> decks = () => Host.Commands.Windows().Count(w => w is SimQuestDeckSelectMultiWindow);
				int before = decks();
				Tap(game, "_buttonMulti", () => decks() > before, "the quest detail's deck again");
			}
		}

		[Fact]
		public void CompetitionMultiOpensTheHostsRoomWithTheChosenQuestAndMatchingsErrorLeavesItsCancel()
		{
			using (var game = new StartedGame())
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => Window<SimHomeWindow>() && Host.Commands.Find("_buttonSociety") != null, "the home window");
				Tap(game, "_buttonSociety", () => Window<SimCompeTopWindow>(), "the competitions");
				Tap(game, "_challengeButton", () => Window<SimCompeQuestDetailWindow>(), "the competition's quest");
				Tap(game, "_buttonMulti", () => Window<SimCompeDeckSelectMultiWindow>(), "the multiplayer deck");
				// The location, confirmed on a first use, goes with the competition's start request.
				Tap(game, Confirm, () => game.Sent("CompeMultiBattleStart"), "the location's confirmation");
				Tap(game, "SimQuestButtonOK.prefab(Clone)", () => Window<SimCompeRoomWindow>(), "the room as host");
				Assert.Equal("40000001", game.Last("CompeMultiBattleStart").Fields["questId"]);
				Assert.Equal(5003, DalreNor.Context.matchPort);
				// The competition's room handles a failed connect with nothing shown (its handler acts only
				// after start): the error enables its cancel, which takes the player back, disconnected.
				game.RunUntil(() => Rpg.RpgNegotiator.instance.IsEnableCancel, "the matching's error");
				Assert.Null(Host.Commands.Find(Confirm));
				Tap(game, "SimQuestButtonCancel.prefab(Clone)", () => Host.Commands.Windows().Last() is SimCompeDeckSelectMultiWindow, "the deck the game goes back to");
				Assert.False(Window<SimCompeRoomWindow>());
				Assert.False(Rpg.RpgNegotiator.instance.IsMultiPlay);
				Assert.False(game.Sent("CompeMultiBattleParameter"));
			}
		}
	}
}
