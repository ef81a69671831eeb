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
		// window) shows; its button takes the player back to the window the game names, disconnected.
		static void MatchingEndsInTheGamesError<TRoom, TBack>(StartedGame game)
		{
			game.RunUntil(() => Host.Commands.Find(Confirm) != null, "the matching-error dialog");
			Assert.Contains("UIPanel(System)/", Path(Host.Commands.Find(Confirm).transform));
			Assert.True(Host.Commands.Windows().Last() is TRoom);
			game.Do("tap " + Confirm, 60);
			game.RunUntil(() => Host.Commands.Windows().Last() is TBack && Host.Commands.Find(Confirm) == null, "the window the game goes back to");
			Assert.False(Window<TRoom>());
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
				Tap(game, "mSearchRoomButton", () => Window<SimQuestRoomSearchWindow>(), "the rooms");
				Tap(game, "UIPanel(SimQuestRoomSearchView)/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/SimCellFriend_Launch.prefab(Clone)/_button", () => Window<SimQuestRoomGuestWindow>(), "the room as guest");
				Assert.True(game.Shows("host1"));
				Assert.Equal(5001, DalreNor.Context.matchPort);
				MatchingEndsInTheGamesError<SimQuestRoomGuestWindow, SimQuestRoomSearchWindow>(game);
			}
		}
	}
}
