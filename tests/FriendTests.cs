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
			// The trailing #i picks one of several buttons with the same path by index: cell 1 of
			// the friend list gives fid 200002 in the first test, and cell 0 gives 200001.
			return "UIPanel(" + view + ")/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/" + prefab + ".prefab(Clone)/_button#" + i;
		}
		static string FriendCell(string view, int i) { return Cell(view, "SimCellFriend_Launch", i); }

		/// <summary>
		/// True when any open window is a T, not only the top one.
		/// </summary>
		static bool Window<T>() { return Host.Commands.Windows().Any(w => w is T); }

		/// <summary>
		/// Waits for the button to exist, with what naming the wait, then runs 30 frames so the
		/// window takes input before the tap.
		/// </summary>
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
			// Home may ignore the first taps, so the mini menu is tapped up to 10 times, 30 frames
			// apart, until the options list opens.
			for (int i = 0; i < 10 && !Window<SimHomeOptionListWindow>(); i++) game.Do("tap _buttonMiniMenu", 30);
			Tap(game, Cell("SimHomeOptionListView", "SimCellText", (int)SimHomeOptionCellType.Friend), "the options list");
			// Waiting for the fourth text cell (index 3) makes sure the top's cells exist before a
			// test taps one of them by index.
			game.RunUntil(() => Window<SimFriendTopWindow>() && Host.Commands.Find(Cell("SimFriendTopView", "SimCellText", 3)) != null, "the friends' top");
			game.Run(30);
		}

		[Fact]
		public void FriendListFavoritesAndRemovesTheChosenFriend()
		{
			using (var game = new StartedGame())
			{
				FriendTop(game);
				// A plain tap is enough here, because FriendTop has already waited for the top's
				// cells and run 30 frames.
				game.Do("tap " + Cell("SimFriendTopView", "SimCellText", (int)SimFriendTopCellType.FriendList));
				// The list's cells exist only after this wait, so the names are checked only after
				// the friend's dialog is reached.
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
				// After the removal is confirmed, friend1 is gone from the list while friend2
				// stays.
				Assert.False(game.Shows("friend1"));
				Assert.True(game.Shows("friend2"));
			}
		}

		[Fact]
		public void SearchByIdOffersThenCancelsAndAnEmptyIdTakesTheGamesCheck()
		{
			using (var game = new StartedGame())
			{
				FriendTop(game);
				game.Do("tap " + Cell("SimFriendTopView", "SimCellText", (int)SimFriendTopCellType.Search));
				Tap(game, Cell("SimFriendSearchTopView", "SimCellText", (int)SimFriendSearchTopCellType.Search), "the search's top");
				Tap(game, "SimFriendIDsearch.prefab(Clone)/_button/_button", "the search dialog");
				// With no id typed, the search only brings up a dialog, and no FriendSearch is
				// sent.
				Tap(game, Confirm, "the invalid id's dialog");
				Assert.False(game.Sent("FriendSearch"));
				game.Do("type _inputPlayerId 300001001");
				Tap(game, "SimFriendIDsearch.prefab(Clone)/_button/_button", "the search dialog again");
				Tap(game, FriendCell("SimFriendListView", 0), "the search's result");
				// The id is sent as typed, as friend_code; the fid used for offers (300001) comes
				// from the result.
				Assert.Equal("300001001", game.Last("FriendSearch").Fields["friend_code"]);
				Assert.True(game.Shows("player3"));
				Tap(game, Yes, "the offer's dialog");
				game.RunUntil(() => game.Sent("FriendOffer"), "the offer request");
				Assert.Equal("300001", game.Last("FriendOffer").Fields["fid"]);
				Tap(game, Confirm, "the offer's confirmation");
				// Searching again after the offer gives a result that carries it, so Yes on its
				// dialog now sends FriendCancel.
				Tap(game, "_buttonBack", "the back button");
				Tap(game, "SimFriendIDsearch.prefab(Clone)/_button/_button", "the search dialog once more");
				Tap(game, FriendCell("SimFriendListView", 0), "the search's result with the offer");
				Tap(game, Yes, "the cancel's dialog");
				game.RunUntil(() => game.Sent("FriendCancel"), "the cancel request");
				Assert.Equal("300001", game.Last("FriendCancel").Fields["fid"]);
				// Only the two searches with an id reach the server; the empty one never did.
				Assert.Equal(2, game.Server.Requests.Count(r => r.Path.EndsWith("/FriendSearch.do")));
			}
		}

		[Fact]
		public void OffersReceivedAreAcceptedAndDeniedAndASentOneCancelled()
		{
			using (var game = new StartedGame())
			{
				FriendTop(game);
				game.Do("tap " + Cell("SimFriendTopView", "SimCellText", (int)SimFriendTopCellType.Offered));
				Tap(game, FriendCell("SimFriendOfferedListView", 0), "the offers received");
				Assert.True(game.Shows("offer1") && game.Shows("offer2"));
				Tap(game, Third, "the offer's dialog");
				game.RunUntil(() => game.Sent("FriendAccept"), "the accept request");
				Assert.Equal("400001", game.Last("FriendAccept").Fields["fid"]);
				Tap(game, Confirm, "the accept's confirmation");
				// After the accept, the offer left at cell 0 is offer2, so the second button
				// denies 400002.
				Tap(game, FriendCell("SimFriendOfferedListView", 0), "the offers left");
				Tap(game, Second, "the offer's dialog");
				game.RunUntil(() => game.Sent("FriendDeny"), "the deny request");
				Assert.Equal("400002", game.Last("FriendDeny").Fields["fid"]);
				Tap(game, Confirm, "the deny's confirmation");
				Assert.False(game.Shows("offer1") || game.Shows("offer2"));
				// The second tab switches the same offered-list view to the offers the player
				// sent.
				Tap(game, "_tabButton[1]/_button", "the sent offers' tab");
				Tap(game, FriendCell("SimFriendOfferedListView", 0), "the sent offers");
				Assert.True(game.Shows("sent1"));
				Tap(game, Yes, "the cancel's dialog");
				game.RunUntil(() => game.Sent("FriendCancel"), "the cancel request");
				Assert.Equal("500001", game.Last("FriendCancel").Fields["fid"]);
			}
		}

		[Fact]
		public void BattleRecordListsThePlayersAndOffersToOne()
		{
			using (var game = new StartedGame())
			{
				FriendTop(game);
				game.Do("tap " + Cell("SimFriendTopView", "SimCellText", (int)SimFriendTopCellType.Search));
				// The Helper cell of the search's top leads to the battle record, whose players
				// are offered to like search results.
				Tap(game, Cell("SimFriendSearchTopView", "SimCellText", (int)SimFriendSearchTopCellType.Helper), "the search's top");
				Tap(game, FriendCell("SimFriendListView", 0), "the battle record");
				Assert.True(game.Sent("FriendBattleRecord"));
				Assert.True(game.Shows("record1") && game.Shows("record2"));
				Tap(game, Yes, "the offer's dialog");
				game.RunUntil(() => game.Sent("FriendOffer"), "the offer request");
				Assert.Equal("600001", game.Last("FriendOffer").Fields["fid"]);
			}
		}

		[Fact]
		public void NearbyPlayersRegisterTheLocationThenCancelThenFindAndOffer()
		{
			using (var game = new StartedGame())
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => Window<SimHomeWindow>() && Host.Commands.Find("_buttonSuguFriend") != null, "the home window");
				// The window counts as open anywhere in the window list, so the loop stops as soon
				// as it exists, after at most 10 taps.
				for (int i = 0; i < 10 && !Window<SimFriendSuguWindow>(); i++) game.Do("tap _buttonSuguFriend#1", 30);
				Tap(game, "SimFriendSuguTap.prefab(Clone)/_button", "the nearby players' button");
				Tap(game, Confirm, "the location's confirmation");
				// The search's cancel button shows only while the search runs (its registration, then its
				// first find): tapped a frame after it shows, once it takes taps.
				for (int i = 0; i < 3000 && Host.Commands.Find("SimFriendLoading.prefab(Clone)/_button") == null; i++) game.Run(1);
				game.Run(1);
				game.Do("tap SimFriendLoading.prefab(Clone)/_button");
				game.RunUntil(() => game.Sent("NearFriendRequestRemove"), "the cancelled search's removal");
				// The registration sent before the cancel carries a pos_x of 0.
				Assert.Equal("0", game.Last("NearFriendRequestRegist").Fields["pos_x"]);
				Assert.False(Window<SimFriendSuguListWindow>());
				Tap(game, Confirm, "the cancel's confirmation");
				// The second search is not cancelled and goes through to the list of nearby
				// players.
				Tap(game, "SimFriendSuguTap.prefab(Clone)/_button", "the nearby players' button again");
				Tap(game, FriendCell("SimFriendListView", 0), "the nearby players found");
				Assert.True(game.Sent("NearFriendRequestFind"));
				Assert.True(game.Shows("near1"));
				Tap(game, Yes, "the offer's dialog");
				game.RunUntil(() => game.Sent("NearFriendRequestOffer"), "the offer request");
				Assert.Equal("700001", game.Last("NearFriendRequestOffer").Fields["fid"]);
			}
		}
	}
}
