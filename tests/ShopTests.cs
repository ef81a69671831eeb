/*
 * Drives the shop, the present box and the missions from the home window, tapping through the
 * host's command strings and checking both what the screen shows and the requests the test server
 * recorded. Each test reaches home through Home, then alternates taps with RunUntil waits so a
 * button is tapped only once it exists. Field checks read the latest request of a path, so the
 * order of taps decides which request is asserted.
 */
using System.Linq;
using Simulation;
using Xunit;

namespace Game.Tests
{
	// From home, against the server stand-in, with the start's taps: the shop, presents and missions.
	public class ShopTests
	{
		static void Home(StartedGame game)
		{
			StartTests.FirstStart(game);
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimHomeWindow) && Host.Commands.Find("_buttonPresent") != null, "the home window");
			// RunUntil already adds 15 frames once home shows; these 30 more let the home window
			// settle before its buttons are tapped.
			game.Run(30);
		}

		/// <summary>
		/// True when any open window is of type T, not only the top one.
		/// </summary>
		internal static bool Window<T>() { return Host.Commands.Windows().Any(w => w is T); }

		// A yes/no dialog's Yes (its second button, after No); a confirm dialog's one button.
		internal const string Yes = "_trsButton2[1]/SimDialogButton.prefab(Clone)/_button";
		internal const string Confirm = "_trsButton1/SimDialogButton.prefab(Clone)/_button";

		/// <summary>
		/// Waits for the button, then taps it once; unlike a retrying tap it doesn't wait for any
		/// result, so the caller waits for the outcome itself.
		/// </summary>
		internal static void Tap(StartedGame game, string button, string what)
		{
			game.RunUntil(() => Host.Commands.Find(button) != null, what);
			game.Do("tap " + button);
		}

		[Fact]
		public void ShopBuysStaminaAndABoxAndShowsTheReply()
		{
			using (var game = new StartedGame())
			{
				Home(game);
				game.Do("tap _buttonShop");
				game.RunUntil(() => Window<SimShopWindow>() && Host.Commands.Find("_staminaButton") != null, "the shop's items");
				game.Run(30);
				Assert.True(game.Sent("ShopList"));
				// The stamina reads 20/30 before the purchase and is expected to read 30/30 once
				// the purchase's reply is applied.
				Assert.Contains("20/30", game.Screen());
				game.Do("tap _staminaButton");
				Tap(game, Yes, "the stamina's dialog");
				game.RunUntil(() => game.Sent("ShopBuy") && game.Shows("effect1"), "the stamina's result");
				Assert.Equal("2000", game.Last("ShopBuy").Fields["id"]);
				Assert.Contains("30/30", game.Screen());
				// Closes the stamina result's dialog so the box button can be tapped.
				game.Do("tap " + Confirm);
				game.Do("tap _boxButton");
				Tap(game, Yes, "the box's dialog");
				// Last reads the latest ShopBuy, so this waits until the box's purchase (id 1000),
				// not the earlier stamina one (2000), is the newest request.
				game.RunUntil(() => game.Last("ShopBuy").Fields["id"] == "1000" && game.Shows("5/105"), "the box's result");
			}
		}

		[Fact]
		public void PresentsReceiveOneThenAllAndShowWhatIsLeft()
		{
			using (var game = new StartedGame())
			{
				Home(game);
				game.Do("tap _buttonPresent");
				game.RunUntil(() => game.Shows("text101") && game.Shows("text102") && Host.Commands.Find("button_#1") != null, "the present list");
				// The list request carries the account 100001 in its potato field, the same
				// account the first start logs in with.
				Assert.Equal("100001", game.Last("PresentList").Fields["potato"]);
				// The second row, 101, leaves 102.
				game.Do("tap button_#1");
				game.RunUntil(() => Window<SimItemGetDialogWindow>(), "the received present");
				Assert.Equal("101", game.Last("PresentRecv").Fields["id"]);
				Assert.True(game.Sent("Home") && game.Sent("BadgeInfo"));
				Assert.DoesNotContain("text101", game.Screen());
				Assert.Contains("text102", game.Screen());
				Assert.Contains("1/200", game.Screen());
				// The box again lists 102 alone; all of it leaves none.
				game.Do("tap _okButtonSingle");
				game.RunUntil(() => !Window<SimItemGetDialogWindow>(), "the present list again");
				game.Do("tap _buttonBack", 30);
				game.Do("tap _buttonPresent");
				// Counting two PresentList requests makes sure the rows shown come from the
				// reopened list, not the first one.
				game.RunUntil(() => game.Server.Requests.Count(r => r.Path.EndsWith("/PresentList.do")) == 2 && game.Shows("text102") && Host.Commands.Find("button_#0") != null, "the present list reopened");
				Assert.DoesNotContain("text101", game.Screen());
				game.Do("tap SimPresentGetAll.prefab(Clone)");
				game.RunUntil(() => game.Last("PresentRecv").Fields["id"] == "102" && game.Shows("0/200"), "all presents received");
				Assert.DoesNotContain("text101", game.Screen());
				Assert.DoesNotContain("text102", game.Screen());
			}
		}

		[Fact]
		public void MissionsReceiveEachTabsRewardAndReportTheStoreMission()
		{
			using (var game = new StartedGame())
			{
				Home(game);
				game.Do("tap _buttonDailyMission#0");
				game.RunUntil(() => Window<SimDailyMissionWindow>() && game.Shows("normal1") && Host.Commands.Find("_buttonReceive") != null, "the normal missions");
				// Each tuple holds a tab's request path, the request field naming the mission, the
				// expected id and a caption that appears only once that mission is received.
				var tabs = new[] { ("NormalMissionRewardGet", "missionId", "1", "content1"), ("MissionRewardGet", "missionUniqueId", "201", "content201"), ("EventMissionRewardGet", "missionId", "301", "content301") };
				for (int tab = 0; tab < tabs.Length; tab++)
				{
					var (path, field, id, caption) = tabs[tab];
					// Tab 0 is already open, so only the later tabs are tapped first.
					if (tab > 0)
					{
						game.Do("tap _tabButton[" + tab + "]/_button");
						game.RunUntil(() => Host.Commands.Find("_buttonReceive") != null, "tab " + tab);
					}
					Assert.DoesNotContain(caption, game.Screen());
					game.Do("tap _buttonReceive");
					game.RunUntil(() => Window<SimItemGetDialogWindow>(), "the reward of tab " + tab);
					Assert.Equal(id, game.Last(path).Fields[field]);
					game.Do("tap _okButtonSingle");
					game.RunUntil(() => !Window<SimItemGetDialogWindow>() && game.Shows(caption), "the mission received on tab " + tab);
					// Each tab offers one reward here, so its receive button is gone after it.
					Assert.Null(Host.Commands.Find("_buttonReceive"));
				}
				// Back on tab 0, the second mission's button is the one that reports an
				// achievement, 103, to the server.
				game.Do("tap _tabButton[0]/_button");
				game.RunUntil(() => game.Shows("normal8"), "the normal missions again");
				game.Do("tap _buttonMission#1");
				game.RunUntil(() => game.Sent("ClientAchieve"), "the store mission's report");
				Assert.Equal("103", game.Last("ClientAchieve").Fields["achievementId"]);
			}
		}
	}
}
