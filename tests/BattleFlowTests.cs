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
		// A yes/no dialog's Yes (its second button, after No).
		const string Yes = "_trsButton2[1]/SimDialogButton.prefab(Clone)/_button";

		// Waits for the button, lets its screen take input, and taps it.
		static void Tap(StartedGame game, string button, string what)
		{
			game.RunUntil(() => Host.Commands.Find(button) != null, what);
			game.Run(10);
			game.Do("tap " + button);
		}

		// Taps attack button 1 until the battle leaves its scene or shows its result screen.
		internal static void AttackUntilOver(StartedGame game)
		{
			for (int i = 0; i < 200 && EngineHost.CurrentScene == "BattleScene" && Host.Commands.Find("screen") == null; i++)
			{
				if (Host.Commands.Find("_buttons[1]") != null) Host.Commands.Tap("_buttons[1]");
				game.Run(5);
			}
		}

		[Fact]
		public void TutorialsFirstBattleIsReportedThenItsStepsLeadHome()
		{
			using (var game = new StartedGame(nextTutorialId: 1))
			{
				StartTests.FirstStart(game);
				game.RunUntil(() => EngineHost.CurrentScene == "BattleScene", "the tutorial's battle scene");
				Tap(game, Yes, "the tutorial's skip-or-start dialog");
				AttackUntilOver(game);
				game.RunUntil(() => game.Sent("EndTutorial"), "EndTutorial");
				var paths = game.Server.Requests.Select(r => r.Path).ToList();
				Assert.True(paths.FindIndex(p => p.EndsWith("/BattleDetail.do")) < paths.FindIndex(p => p.EndsWith("/EndTutorial.do")));
				Assert.Equal("1", game.Last("EndTutorial").Fields["tutorialId"]);
				// The face, the name and the deck (the deck dialog's No goes back to the choice, its Yes on), then home.
				Tap(game, "_decideButton", "the tutorial's face step");
				Tap(game, Yes, "the face's dialog");
				game.RunUntil(() => Host.Commands.Find("_okButton") != null, "the tutorial's name step");
				game.Do("type _nameInput name1");
				game.Do("tap _okButton");
				Tap(game, Yes, "the name's dialog");
				Tap(game, "SimGearSetSelect.prefab(Clone)", "the tutorial's deck step");
				Tap(game, "_trsButton2[0]/SimDialogButton.prefab(Clone)/_button", "the deck's dialog");
				game.RunUntil(() => Host.Commands.Find(Yes) == null, "the deck's dialog closed");
				Tap(game, "SimGearSetSelect.prefab(Clone)", "the tutorial's deck step again");
				Assert.False(game.Sent("EquipSet"));
				Tap(game, Yes, "the deck's dialog again");
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimHomeWindow) && game.Shows("name1"), "the home window with the name given");
				Assert.True(game.Sent("EquipSet"));
			}
		}

		// From a first start to home (where atHome runs), then the quest map's quest icon i opened.
		internal static void OpenQuest(StartedGame game, int i, System.Action atHome = null)
		{
			StartTests.FirstStart(game);
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimHomeWindow), "the home window");
			atHome?.Invoke();
			game.Run(60);	// the home takes input once shown
			game.Do("tap _buttonQuest", 60);
			var icon = "SimUIQuestIconRoot[" + i + "]/SimQuestIcon.prefab(Clone)/_button";
			game.RunUntil(() => Host.Commands.Find(icon) != null, "the quest map's quest " + i);
			game.Do("tap " + icon, 60);
		}

		// The quest opened, solo with the helper and the first deck, into its battle.
		internal static void PlayQuest(StartedGame game)
		{
			game.Do("tap _buttonSolo", 60);
			// The list's view can be built before QuestHelper answers (resources load at once here),
			// leaving it empty; as a player would, the reload button asks again.
			var helper = "SimCellFriend_Launch.prefab(Clone)/_button";
			game.RunUntil(() => Host.Commands.Find(helper) != null || Host.Commands.Find("SimMenuSubReload.prefab(Clone)") != null, "the helper list");
			if (Host.Commands.Find(helper) == null) game.Do("tap SimMenuSubReload.prefab(Clone)", 60);
			game.RunUntil(() => Host.Commands.Find(helper) != null, "the helper list's helper");
			game.Do("tap " + helper, 60);
			game.RunUntil(() => Host.Commands.Find("SimQuestButtonOK.prefab(Clone)") != null, "the deck choice");
			game.Do("tap SimQuestButtonOK.prefab(Clone)");
			game.RunUntil(() => EngineHost.CurrentScene == "BattleScene", "the quest's battle scene");
		}

		[Fact]
		public void QuestFromHomeEndsInTheResultWindowWithTheReward()
		{
			var console = System.Console.Error;
			var errors = new System.IO.StringWriter();
			System.Console.SetError(errors);
			try
			{
				using (var game = new StartedGame(nextTutorialId: 0))
				{
					OpenQuest(game, 0);
					PlayQuest(game);
					Assert.Equal("101", game.Last("QuestSoloBattleParameter").Fields["questId"]);
					AttackUntilOver(game);
					game.Do("tap screen");
					game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimResultWindow) && game.Shows("1234"), "the result window with the reply's gold");
					Assert.Equal("1", game.Last("ResultQuestSoloBattle").Fields["result"]);
					// Touches take the result window through its steps back to the quest map.
					for (int i = 0; i < 20 && Host.Commands.Windows().Any(w => w is SimResultWindow); i++)
					{
						Host.Commands.Tap("_labelGold");
						game.Run(30);
					}
					game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimQuestMapWindow) && !Host.Commands.Windows().Any(w => w is SimResultWindow), "the quest map after the result");
					// Neither scene change, there or back, logs an exception.
					Assert.False(errors.ToString().Contains("Exception:"), errors.ToString());
				}
			}
			finally { System.Console.SetError(console); }
		}

		// The second quest shows its talk first; the story read is reported once the talk is over. It costs
		// more stamina (25) than the player has (20 of 30): Yes recovers it with CP, and the quest is played
		// to its result, which names that quest.
		[Fact]
		public void SecondQuestTellsItsStoryRecoversStaminaAndItsResultNamesIt()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 1);
				game.RunUntil(() => game.Shows("line1"), "the story's first line");
				game.Do("tap _buttonBG", 30);
				Assert.True(game.Shows("line2"));
				Assert.False(game.Sent("QuestScenarioRead"));
				game.Do("tap _buttonBG", 30);
				game.RunUntil(() => game.Sent("QuestScenarioRead"), "QuestScenarioRead");
				Assert.Equal("102", game.Last("QuestScenarioRead").Fields["questId"]);
				// The talk's prefabs are no longer held once it is over.
				var pool = (System.Collections.IDictionary)typeof(DRAROTEC.SysResourceRequestPool).GetField("requests_", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
				Assert.All(pool.Keys.Cast<string>().Where(k => k.Contains("/Talk/")), k => Assert.Equal(0, ((DRAROTEC.SysResourceRequest)pool[k]).refCount));
				Tap(game, "_buttonSolo", "the quest's detail");
				Assert.True(game.Shows("20/30"));
				Tap(game, Yes, "the stamina's dialog");
				game.RunUntil(() => game.Sent("UserRecoverAp") && game.Shows("30/30"), "the recovered stamina");
				Tap(game, "_trsButton1/SimDialogButton.prefab(Clone)/_button", "the recovery's dialog");
				PlayQuest(game);
				Assert.Equal("102", game.Last("QuestSoloBattleParameter").Fields["questId"]);
				AttackUntilOver(game);
				game.Do("tap screen");
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimResultWindow) && game.Shows("1234"), "the result window");
				Assert.True(game.Shows("quest2"));
				Assert.False(game.Shows("quest1"));
			}
		}

		// Owning stamina potions, the player recovers the second quest's stamina with one: one potion is
		// used, and the CP stays.
		[Fact]
		public void StaminaRecoveredWithAPotionUsesOne()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 1);
				game.RunUntil(() => game.Shows("line1"), "the story's first line");
				game.Do("tap _buttonBG", 30);
				game.Do("tap _buttonBG", 30);
				SimParamManager.jsonHome.userParam.potStamina = 2;
				Tap(game, "_buttonSolo", "the quest's detail");
				Tap(game, Yes, "the stamina's dialog");
				game.RunUntil(() => game.Sent("UserRecoverAp") && game.Shows("30/30"), "the recovered stamina");
				Assert.Equal("1", game.Last("UserRecoverAp").Fields["type"]);
				Assert.Equal(1, SimParamManager.jsonHome.userParam.potStamina);
				Assert.Equal(30, SimParamManager.jsonHome.userParam.cp);
			}
		}

		// A map icon whose quest the world's base data lacks (the second) is left out, and the map is built
		// all the same: the first quest opens.
		[Fact]
		public void MapIconWithoutItsQuestsDataLeavesTheOtherQuestsOpen()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 0, () =>
				{
					var world = SimParamManager.jsonGameBaseData.worldBase[0];
					world.questBase = world.questBase.Where(q => q.questId != 102).ToArray();
				});
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimQuestDetailWindow) && game.Shows("quest1"), "the first quest's detail", 300);
			}
		}

		// From the continue dialog: cancel, then the confirmation's OK retires; the tips come, and once
		// they are closed the battle is reported lost and the quest map comes back.
		static void Retire(StartedGame game)
		{
			Tap(game, "cancelButton", "the continue dialog");
			Tap(game, "okButton", "the retire confirmation");
			game.RunUntil(() => game.Shows("tips1"), "the tips");
			Assert.False(game.Sent("ResultQuestSoloBattle"));
			game.Do("tap okButton");
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimQuestMapWindow), "the quest map after the loss");
			Assert.Equal("2", game.Last("ResultQuestSoloBattle").Fields["result"]);
		}

		// With no attack the monster's strike fells both hunters and the continue dialog comes; retired,
		// the battle ends as lost.
		[Fact]
		public void LostBattleRetiredIsReportedLost()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 0);
				PlayQuest(game);
				Retire(game);
				Assert.False(game.Sent("QuestContinue"));
			}
		}

		// Three fingers open the debug menu; its No Damage (RPG, Debug Flag) keeps both hunters standing through
		// the monster's strikes: no continue dialog.
		[Fact]
		public void DebugMenusNoDamageKeepsTheHuntersStanding()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 0, () =>
				{
					game.Do("touch 3", 2);
					Assert.Contains("gui: Debug Menu | Debug Log [Error] | Debug Log [Log] | Back | Top | Top /  | RPG", game.Screen());
					foreach (var text in new[] { "RPG", "Debug Flag", "No Damage" }) game.Do("tap " + text, 2);
					Assert.Contains("No Damage=True", game.Screen());
					// The toggle whose display's title repeats its text, turned off through #1; a spaced label's field.
					foreach (var line in new[] { "tap Top", "tap System", "tap デバッグ表示", "tap コマンド実行状態", "tap コマンド実行状態#1" }) game.Do(line, 2);
					Assert.Contains("コマンド実行状態=False", game.Screen());
					foreach (var line in new[] { "tap Top", "tap Simulation", "tap URLマルチ", "type mid 設定 98765" }) game.Do(line, 2);
					Assert.Contains("mid 設定 | 98765", game.Screen());
					game.Do("touch 3", 2);
					Assert.DoesNotContain("gui:", game.Screen());
				});
				PlayQuest(game);
				game.Run(700);
				Assert.Equal("BattleScene", EngineHost.CurrentScene);
				Assert.Null(Host.Commands.Find("cancelButton"));
			}
		}

		// With the equip change's tutorial still to do (the login's optional tutorials), the deck choice's equip
		// button asks first; Skip ends that tutorial (EndTutorial 101) and opens the equipment.
		[Fact]
		public void DeckChoicesEquipButtonSkipsItsTutorialAndOpensTheEquipment()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 0, () => SimParamManager.jsonLoginData.optTutorialIds = new[] { TutorialDef.OPTION_EQUIP_CHANGE });
				game.Do("tap _buttonSolo", 60);
				var helper = "SimCellFriend_Launch.prefab(Clone)/_button";
				game.RunUntil(() => Host.Commands.Find(helper) != null || Host.Commands.Find("SimMenuSubReload.prefab(Clone)") != null, "the helper list");
				if (Host.Commands.Find(helper) == null) game.Do("tap SimMenuSubReload.prefab(Clone)", 60);
				Tap(game, helper, "the helper list's helper");
				Tap(game, "SimQuestButtonEquipChange.prefab(Clone)", "the deck choice");
				Tap(game, "_trsButton2[0]/SimDialogButton.prefab(Clone)/_button", "the tutorial's skip-or-start dialog");
				game.RunUntil(() => game.Sent("EndTutorial"), "EndTutorial");
				Assert.Equal("101", game.Last("EndTutorial").Fields["tutorialId"]);
				game.RunUntil(() => Host.Commands.Windows().LastOrDefault() is SimEquipGearWindow, "the equipment");
			}
		}

		// The battle's CP pays one continue (QuestContinue); felled again, the continue dialog's buy button
		// opens the CP products at the store's price, and a product's price button starts a purchase with the
		// server that the billing answers unpaid: the game's failure dialog, no CP, the continue dialog again.
		[Fact]
		public void LostBattleContinuesOnceThenBuyingCpEndsUnpaid()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				OpenQuest(game, 0);
				PlayQuest(game);
				Tap(game, "okButton", "the continue dialog");
				game.RunUntil(() => game.Sent("QuestContinue"), "QuestContinue");
				Tap(game, "retireButton", "the continue dialog with no continue left");
				game.RunUntil(() => Host.Commands.Find("_buttonPrice") != null && game.Shows("price1"), "the CP products at the store's price");
				Assert.True(game.Sent("ShopList"));
				Assert.Contains("name1", game.Screen());
				game.Do("tap _buttonPrice");
				const string confirm = "_trsButton1/SimDialogButton.prefab(Clone)/_button";
				game.RunUntil(() => Host.Commands.Find(confirm) != null, "the game's answer to the unpaid purchase");
				Assert.Equal("product1", game.Last("StartIapPurchaseGoogle").Fields["product_id"]);
				Assert.False(game.Sent("CompleteIapPurchaseGoogle"));
				Assert.Equal(0u, InAppPurchase.GetTransactionNum());
				Assert.Equal(22, SimParamManager.jsonHome.userParam.cp);
				game.Do("tap " + confirm);
				Tap(game, "cancelButton", "the CP products");
				game.RunUntil(() => Host.Commands.Find("retireButton") != null, "the continue dialog again");
				Retire(game);
			}
		}
	}
}
