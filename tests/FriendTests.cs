using System.Linq;
using DRAROTEC;
using Simulation;
using Xunit;

namespace Game.Tests
{
	// Friends from home, against the server stand-in, with the start's taps: the list, search, offers
	// received, the battle record and nearby players.
	public class FriendTests
	{
		// A confirm dialog's one button; a yes/no dialog's Yes; a three-button dialog's second and third.
		const string Confirm = "_trsButton1/SimDialogButton.prefab(Clone)/_button";
		const string Yes = "_trsButton2[1]/SimDialogButton.prefab(Clone)/_button";
		const string Second = "_trsButton3[1]/SimDialogButton.prefab(Clone)/_button";
		const string Third = "_trsButton3[2]/SimDialogButton.prefab(Clone)/_button";

		// The button of a view's i-th cell on its scroll view.
		static string Cell(string view, string prefab, int i)
		{
			return "UIPanel(" + view + ")/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/" + prefab + ".prefab(Clone)/_button#" + i;
		}
		static string FriendCell(string view, int i) { return Cell(view, "SimCellFriend_Launch", i); }

		static bool Window<T>() { return Host.Commands.Windows().Any(w => w is T); }

		static void Tap(StartedGame game, string button, string what)
		{
			game.RunUntil(() => Host.Commands.Find(button) != null, what);
			game.Run(30);
			game.Do("tap " + button);
		}

		// Home's options list, its friend cell: the friends' top.
		static void FriendTop(StartedGame game)
		{
			StartTests.FirstStart(game);
			game.RunUntil(() => Window<SimHomeWindow>() && Host.Commands.Find("_buttonMiniMenu") != null, "the home window");
			game.Run(30);
			game.Do("tap _buttonMiniMenu");
			Tap(game, Cell("SimHomeOptionListView", "SimCellText", (int)SimHomeOptionCellType.Friend), "the options list");
			game.RunUntil(() => Window<SimFriendTopWindow>() && Host.Commands.Find(Cell("SimFriendTopView", "SimCellText", 3)) != null, "the friends' top");
			game.Run(30);
		}

		[Fact]
		public void FriendListFavoritesAndRemovesTheChosenFriend()
		{
			using (var game = new StartedGame())
			{
				FriendTop(game);
				game.Do("tap " + Cell("SimFriendTopView", "SimCellText", (int)SimFriendTopCellType.FriendList));
				Tap(game, FriendCell("SimFriendListView", 1), "the friend list");
				Assert.True(game.Shows("friend1") && game.Shows("friend2"));
				Tap(game, Third, "the friend's dialog");
				game.RunUntil(() => game.Sent("FriendFavorite"), "the favorite request");
				Assert.Equal("200002", game.Last("FriendFavorite").Fields["fid"]);
				Tap(game, Confirm, "the favorite's confirmation");
				Tap(game, FriendCell("SimFriendListView", 0), "the friend list again");
				Tap(game, Second, "the friend's dialog");
				game.RunUntil(() => game.Sent("FriendRemove"), "the remove request");
				Assert.Equal("200001", game.Last("FriendRemove").Fields["fid"]);
				Tap(game, Confirm, "the removal's confirmation");
				Assert.False(game.Shows("friend1"));
				Assert.True(game.Shows("friend2"));
			}
		}
	}
}
