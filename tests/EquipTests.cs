using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Equipment and gear from home, through the start: equip, the gear box, sell, strengthen, awaken.
	// The player holds two weapons (101 worn, 102) and three helmets (201 worn, 202, 203).
	public class EquipTests
	{
		internal static StartedGame Home()
		{
			var game = new StartedGame(nextTutorialId: 0);
			StartTests.FirstStart(game);
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is Simulation.SimHomeWindow), "the home window");
			return game;
		}

		// Taps NAME, again while nothing answers (as a player would while the screen still loads), until done holds.
		internal static void TapUntil(StartedGame game, string name, Func<bool> done, string what)
		{
			for (int i = 0; i < 60 && !done(); i++)
			{
				if (Host.Commands.Find(name) != null) Host.Commands.Execute("tap " + name);
				game.Run(10);
			}
			Assert.True(done(), "not reached: " + what + "\n" + game.Screen());
		}

		internal static void TapTo<T>(StartedGame game, string name)
		{
			TapUntil(game, name, () => Host.Commands.Windows().Any(w => w is T), typeof(T).Name);
			game.Run(30);
		}

		// The equip screen's cell of that kind.
		internal static void Cell<T>(StartedGame game, Simulation.SimEquipCellType cell)
		{
			TapTo<Simulation.SimEquipWindow>(game, "_buttonEquip");
			TapTo<T>(game, "SimCellText.prefab(Clone)/_button#" + (int)cell);
		}

		internal static string[] Labels(StartedGame game)
		{
			var line = game.Screen().Split('\n').First(l => l.StartsWith("labels: "));
			return line.Substring("labels: ".Length).TrimEnd('\r').Split(" | ");
		}

		// Equips the slot's gear at that place in the list (an icon under the list's window) and waits for the reply's deck.
		static Simulation.SimJsonHunterData Equip(StartedGame game, int slot, int gear)
		{
			var sent = game.Server.Requests.Length;
			TapTo<Simulation.SimEquipGearSelectWindow>(game, "_equipPlates[" + slot + "]/_buttonEquip");
			TapTo<Simulation.SimEquipGearChangeWindow>(game, "UIPanel(SimEquipGearSelectView)/Center/SimIconGallery.prefab(Clone)/SimUIScrollView.prefab(Clone)/_scrollView/SimUICommonIcon.prefab(Clone)/SimUIGearIcon.prefab(Clone)/_button#" + gear);
			TapUntil(game, "_buttonOk", () => game.Server.Requests.Skip(sent).Any(r => r.Path.EndsWith("/ChangeEquip.do")), "ChangeEquip");
			game.RunUntil(() => Host.Commands.Windows().Last() is Simulation.SimEquipDetailWindow, "back to the member's equipment");
			return Simulation.SimParamManager.jsonDeckDatas[0].hunterData[0];
		}

		[Fact]
		public void EquipChangesTheFirstMembersGearAndTheDeckShowsTheReply()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimEquipGearWindow>(game, Simulation.SimEquipCellType.Gear_Equip);
				TapTo<Simulation.SimEquipDetailWindow>(game, "_buttonChange");
				// The helmets tab: the worn helmet 201, then 202 and 203.
				Assert.Equal(203, Equip(game, 1, 2).helmet.uniqueId);
				Assert.StartsWith("1,1,101,203,0,0,", game.Last("ChangeEquip").Fields["equip"]);
				Assert.DoesNotContain("120", Labels(game));
				// The weapons tab, in the same detail window (its icons back from the pool): the worn weapon 101, then 102;
				// the reply's deck keeps the helmet chosen before.
				var member = Equip(game, 0, 1);
				var request = game.Last("ChangeEquip");
				Assert.StartsWith("1,1,102,203,0,0,", request.Fields["equip"]);
				Assert.Equal("1", request.Fields["deckNo"]);
				Assert.Equal(new long[] { 102, 203 }, new[] { member.weapon.uniqueId, member.helmet.uniqueId });
				// The reply's deck: the member's total power with the new weapon.
				Assert.Contains("120", Labels(game));
			}
		}

		[Fact]
		public void RecommendedGearIsSentOnTheConfirmationsYesAndNotOnItsNo()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimEquipGearWindow>(game, Simulation.SimEquipCellType.Gear_Equip);
				TapUntil(game, "_buttonStrongEdit", () => Host.Commands.Find("_buttonRelease") != null, "the recommended gear's choice");
				// OK, then the confirmation's No: back to the choice, nothing sent.
				ShopTests.Tap(game, "_buttonOk", "the choice's OK");
				ShopTests.Tap(game, "_trsButton2[0]/SimDialogButton.prefab(Clone)/_button", "the confirmation's No");
				game.RunUntil(() => Host.Commands.Find("_trsButton2[0]/SimDialogButton.prefab(Clone)/_button") == null, "the confirmation closed");
				game.Run(60);
				Assert.False(game.Sent("ChangeEquip"));
				ShopTests.Tap(game, "_buttonOk", "the choice's OK again");
				ShopTests.Tap(game, ShopTests.Yes, "the confirmation's Yes");
				game.RunUntil(() => game.Sent("ChangeEquip"), "ChangeEquip");
			}
		}

		[Fact]
		public void GearBoxFavoriteIsSentWhenTheDetailIsLeftAndNewMarksWhenTheBoxIsLeft()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimGearSelectWindow>(game, Simulation.SimEquipCellType.Gear_Box);
				TapTo<Simulation.SimGearDetailWindow>(game, "SimUIGearIcon.prefab(Clone)/_button#0");
				Assert.Contains("gear5", Labels(game));
				game.Do("tap _buttonFavorite");
				Assert.False(game.Sent("GearFavorite"));
				TapUntil(game, "_buttonBack", () => game.Sent("GearFavorite"), "GearFavorite");
				Assert.Equal("101", game.Last("GearFavorite").Fields["target"]);
				Assert.Equal("1", game.Last("GearFavorite").Fields["value"]);
				Assert.False(game.Sent("GearIsNewOff"));
				TapUntil(game, "_buttonBack", () => game.Sent("GearIsNewOff"), "GearIsNewOff");
			}
		}

		[Fact]
		public void SellTwoGearsSendsTheirIdsAddsTheirPriceAndLeavesTheRest()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimDeliverySelectWindow>(game, Simulation.SimEquipCellType.Gear_Delivery);
				// Nothing picked: the game's own check keeps OK off.
				game.Do("tap _okButton", 30);
				Assert.DoesNotContain(Host.Commands.Windows(), w => w is Simulation.SimDeliveryDialogWindow);
				// Rarity first: the weapons 101 and 102, then the helmets 201, 202, 203.
				game.Do("tap SimUIGearIcon.prefab(Clone)/_button#1");
				game.Do("tap SimUIGearIcon.prefab(Clone)/_button#4");
				TapTo<Simulation.SimDeliveryDialogWindow>(game, "_okButton");
				Assert.Contains("5000", Labels(game));
				TapUntil(game, "_okButton#0", () => game.Sent("GearSell"), "GearSell");
				game.RunUntil(() => Host.Commands.Windows().Last() is Simulation.SimDeliverySelectWindow && Labels(game).Contains("3/100"), "the gear left after selling");
				Assert.Equal("102,203,", game.Last("GearSell").Fields["target"]);
				// The game's own sum of the gear's prices (a weapon at 100, a helmet at 50) on the home's gold, and
				// the gear the next GetEquipData holds: the rest.
				Assert.Contains("5150", Labels(game));
				Assert.Equal(new long[] { 101, 201, 202 }, Simulation.SimParamManager.jsonEquipDatas.gear.Select(g => g.uniqueId).OrderBy(id => id));
			}
		}

		[Fact]
		public void StrengthenMergesTheRandomMaterialsAndShowsTheReplysLevel()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimStrengthGearSelectWindow>(game, Simulation.SimEquipCellType.Gear_Strengs);
				// The helmet 202 (the weapons 101 and 102, then the helmets 201, 202, 203).
				TapTo<Simulation.SimStrengthGearWindow>(game, "SimUIGearIcon.prefab(Clone)/_button#3");
				// Random picks the rarity-2 gear no one wears, the base aside: the helmet 203.
				game.Do("tap SimEquipRandomButton.prefab(Clone)");
				Assert.DoesNotContain("5", Labels(game));
				// Its 10 exp are just what Lv 2 needs: the preview shows Lv 2's values (55 for Lv 1's 50).
				Assert.Contains("55", Labels(game));
				TapTo<Simulation.SimStrengthAnimWindow>(game, "_strStartButton");
				Assert.Equal("202", game.Last("GearMerge").Fields["target"]);
				Assert.Equal("203,", game.Last("GearMerge").Fields["sacrifice"]);
				game.RunUntil(() => Labels(game).Contains("5"), "the strengthened gear's level from the reply");
				// Its OK: the reply's gear is the new base.
				TapUntil(game, "_okButton", () => Host.Commands.Windows().Last() is Simulation.SimStrengthGearWindow, "back to strengthening");
				Assert.Equal(202, Simulation.SimParamManager.strengthParameter.strengthGear.uniqueId);
				Assert.Contains("Lv 5", Labels(game));
			}
		}

		[Fact]
		public void AwakenSendsTheGearAndShowsItsNextAbility()
		{
			using (var game = Home())
			{
				Cell<Simulation.SimArousalGearSelectWindow>(game, Simulation.SimEquipCellType.Gear_Arousal);
				TapTo<Simulation.SimArousalGearWindow>(game, "SimUIGearIcon.prefab(Clone)/_button#0");
				TapTo<Simulation.SimArousalAnimWindow>(game, "_startButton");
				Assert.Equal("101", game.Last("GearAwake").Fields["target"]);
				// The reply's success: the gear's awakening 1 of 1 and its next ability.
				game.RunUntil(() => Labels(game).Contains("1/1") && Labels(game).Contains("ability2"), "the awakened gear");
			}
		}
	}
}
