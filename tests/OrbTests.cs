using System.Linq;
using Simulation;
using Xunit;
using static Game.Tests.EquipTests;

namespace Game.Tests
{
	// Orbs, souls, the monster book and profiles from home, through the start. The player holds orbs
	// 5001 and 5002 (orb1, level 1) and 5003 (orb2), the recipes of both, souls 40000001 (5) and
	// 40000002 (3); weapon 101 has one empty orb slot.
	public class OrbTests
	{
		// The cell of that index on a menu made of text cells (the orb menu, the soul menu...).
		static string MenuCell(string view, int index)
		{
			return "UIPanel(" + view + ")/Center/SimUIScrollView.prefab(Clone)/_trsCellRoot/SimCellText.prefab(Clone)/_button#" + index;
		}

		// The orb icon the item-get dialog shows.
		static SimUIOrbIcon GotOrb(StartedGame game)
		{
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimItemGetDialogWindow), "the item-get dialog");
			game.Run(30);
			return Host.Commands.Find("_iconRoot/SimUICommonIcon.prefab(Clone)/SimUIOrbIcon.prefab(Clone)").GetComponent<SimUIOrbIcon>();
		}

		[Fact]
		public void CreateSendsTheRecipesOrbAndShowsTheOrbTheServerAdded()
		{
			using (var game = Home())
			{
				Cell<SimOrbWindow>(game, SimEquipCellType.Orb_Menu);
				TapTo<SimOrbGenerateSelectWindow>(game, MenuCell("SimOrbView", (int)SimOrbCelltype.Orb_Generation));
				TapTo<SimOrbGenerateWindow>(game, "SimUIOrbIcon.prefab(Clone)/_button#0");
				TapUntil(game, "_startButton", () => game.Sent("OrbCreate"), "OrbCreate");
				Assert.Equal("30000001", game.Last("OrbCreate").Fields["orbId"]);
				// The dialog shows the last orb of the equip data asked again: the one the server added.
				Assert.Equal(30000001, GotOrb(game).orbBaseData.id);
				Assert.Equal(5004, SimParamManager.jsonEquipDatas.orb.Last().uniqueId);
				// Leaving the recipe list tells the server its new marks were seen.
				Host.Commands.Execute("tap _okButtonSingle");
				TapUntil(game, "_buttonBack", () => game.Sent("OrbRecipeIsNewOff"), "OrbRecipeIsNewOff");
			}
		}

		[Fact]
		public void EquipOnAGearThenRemoveSendsTheGearsOrbsAndTheSlotShowsTheChosenOrb()
		{
			using (var game = Home())
			{
				Cell<SimOrbWindow>(game, SimEquipCellType.Orb_Menu);
				TapTo<SimOrbChangeSelectWindow>(game, MenuCell("SimOrbView", (int)SimOrbCelltype.Orb_Equip));
				TapUntil(game, "SimUIGearIcon.prefab(Clone)/_button#0", () => game.Sent("OrbTryEquip"), "OrbTryEquip");
				Assert.Equal("101,0,0,0,0,", game.Last("OrbTryEquip").Fields["equip"]);
				TapTo<SimOrbChangeWindow>(game, "_orbPlates/_orbPlates/_buttonEquip");
				// Orb2 (5003), the second icon, is tried in the slot; leaving the list marks the orbs seen.
				TapUntil(game, "SimUIOrbIcon.prefab(Clone)/_button#1", () => game.Sent("OrbIsNewOff"), "OrbIsNewOff");
				game.RunUntil(() => game.Last("OrbTryEquip").Fields["equip"] == "101,5003,0,0,0,", "the tried orb");
				TapTo<SimOrbChangeDialogWindow>(game, "_buttonOrbOk");
				TapUntil(game, "_buttonOk", () => game.Sent("OrbEquip"), "OrbEquip");
				Assert.Equal("101,5003,0,0,0,", game.Last("OrbEquip").Fields["equip"]);
				game.RunUntil(() => Host.Commands.Find("_orbPlates/_orbPlates/_buttonRemove") != null, "the slot's remove button");
				Assert.Equal("orb2", Host.Commands.Find("_orbPlates/_orbPlates/_labelName").GetComponent<UILabel>().text);

				// Removing an orb the server holds asks first; Yes sends it.
				const string yes = "_trsButton2[1]/SimDialogButton.prefab(Clone)/_button";
				TapUntil(game, "_orbPlates/_orbPlates/_buttonRemove", () => Host.Commands.Find(yes) != null, "the removal's question");
				TapUntil(game, yes, () => game.Sent("OrbRemove"), "OrbRemove");
				Assert.Equal("5003", game.Last("OrbRemove").Fields["uniqueId"]);
				game.RunUntil(() => Host.Commands.Find("_orbPlates/_orbPlates/_buttonEquip") != null, "the empty slot");
				Assert.Equal("101,0,0,0,0,", game.Last("OrbTryEquip").Fields["equip"]);
				// The orb list opened again holds its icons under its own window: orb1 (5001) first.
				TapTo<SimOrbChangeWindow>(game, "_orbPlates/_orbPlates/_buttonEquip");
				TapUntil(game, "UIPanel(SimOrbSelectView)/Center/SimIconGallery.prefab(Clone)/SimUIScrollView.prefab(Clone)/_scrollView/SimUICommonIcon.prefab(Clone)/SimUIOrbIcon.prefab(Clone)/_button#0", () => game.Last("OrbTryEquip").Fields["equip"] == "101,5001,0,0,0,", "the orb chosen from the list opened again");
			}
		}

		[Fact]
		public void GrowSendsTheChosenOrbAndShowsItAtTheLevelTheServerGave()
		{
			using (var game = Home())
			{
				Cell<SimOrbWindow>(game, SimEquipCellType.Orb_Menu);
				TapTo<SimOrbStrengthMenuWindow>(game, MenuCell("SimOrbView", (int)SimOrbCelltype.Orb_Strength));
				TapTo<SimOrbStrengthSelectWindow>(game, MenuCell("SimOrbStrengthMenuView", 1));
				// Orb2 (5003), the second icon.
				TapTo<SimOrbStrengthWindow>(game, "SimUIOrbIcon.prefab(Clone)/_button#1");
				TapUntil(game, "_strStartButton", () => game.Sent("OrbGrow"), "OrbGrow");
				Assert.Equal("5003", game.Last("OrbGrow").Fields["uniqueId"]);
				Assert.Equal(30000002, GotOrb(game).orbBaseData.id);
				Assert.Equal("Lv2", Host.Commands.Find("_iconRoot/SimUICommonIcon.prefab(Clone)/SimUIOrbIcon.prefab(Clone)/_labelLevel").GetComponent<UILabel>().text);
			}
		}

		[Fact]
		public void SellSendsTheOrbAndAddsTheGoldTheServerGave()
		{
			using (var game = Home())
			{
				Cell<SimOrbWindow>(game, SimEquipCellType.Orb_Menu);
				TapTo<SimOrbSellWindow>(game, MenuCell("SimOrbView", (int)SimOrbCelltype.Orb_Delivery));
				// orb1 (two), then orb2 (one): both orb1, the slider at its end.
				TapTo<SimOrbDeliveryDialogWindow>(game, "SimUIOrbIcon.prefab(Clone)/_button#0");
				game.Do("type _deliverySlider 1");
				TapUntil(game, "_deliveryButton", () => game.Sent("OrbSell"), "OrbSell");
				var sell = game.Last("OrbSell").Fields;
				Assert.Equal(new[] { "30000001", "1", "2" }, new[] { sell["orbId"], sell["level"], sell["num"] });
				// The reply's 100 gold (50 each) on the 5000 held; its medal is shown as got; orb2 is left.
				game.RunUntil(() => Labels(game).Contains("5100"), "the gold after selling");
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimItemGetDialogWindow), "the medal got");
				Assert.Equal(new long[] { 5003 }, SimParamManager.jsonEquipDatas.orb.Select(o => o.uniqueId));
			}
		}

		[Fact]
		public void SoulBoxThenSellSendsTheSoulAndShowsTheSoulsLeft()
		{
			using (var game = Home())
			{
				Cell<SimSoulWindow>(game, SimEquipCellType.Soul_Menu);
				TapTo<SimSoulSelectWindow>(game, MenuCell("SimSoulView", 1));
				TapUntil(game, "_buttonBack", () => game.Sent("SoulIsNewOff"), "SoulIsNewOff");
				TapTo<SimSoulSellSelectWindow>(game, MenuCell("SimSoulView", 0));
				// Soul2, the second icon.
				TapTo<SimSoulDeliveryDialogWindow>(game, "SimUISoulIcon.prefab(Clone)/_button#1");
				TapUntil(game, "_deliveryButton", () => game.Sent("SoulSell"), "SoulSell");
				var sell = game.Last("SoulSell").Fields;
				Assert.Equal(new[] { "40000002", "1" }, new[] { sell["soulId"], sell["num"] });
				// One soul at its price of 20; the equip data asked again holds soul2's two left, soul1's five.
				game.RunUntil(() => Labels(game).Contains("5020"), "the gold after selling");
				game.RunUntil(() => SimParamManager.jsonEquipDatas.soul[1].num == 2, "the souls left");
				Assert.Equal(5, SimParamManager.jsonEquipDatas.soul[0].num);

				// The sell list opened again: all five of soul1 sold; the list shows soul2's two alone.
				TapUntil(game, "_buttonBack", () => !Host.Commands.Windows().Any(w => w is SimSoulSellSelectWindow), "the soul menu");
				TapTo<SimSoulSellSelectWindow>(game, MenuCell("SimSoulView", 0));
				TapTo<SimSoulDeliveryDialogWindow>(game, "SimUISoulIcon.prefab(Clone)/_button#0");
				game.Do("type _deliverySlider 1");
				TapUntil(game, "_deliveryButton", () => game.Server.Requests.Count(r => r.Path.EndsWith("/SoulSell.do")) == 2, "the second SoulSell");
				sell = game.Last("SoulSell").Fields;
				Assert.Equal(new[] { "40000001", "5" }, new[] { sell["soulId"], sell["num"] });
				game.RunUntil(() => Labels(game).Contains("5070"), "the gold after the second sale");
				Assert.Equal(new[] { "×2" }, Labels(game).Where(l => l.StartsWith("×")));
			}
		}

		[Fact]
		public void MonsterBookAsksItsListsAndAMonsterShowsItsDetail()
		{
			using (var game = Home())
			{
				Cell<SimReferenceWindow>(game, SimEquipCellType.Monster_Dictionary);
				game.RunUntil(() => new[] { "MonsterList", "GachaLineup", "GachaQuestList", "QuestList" }.All(game.Sent), "the book's four lists");
				TapUntil(game, "SimUIGearIcon.prefab(Clone)/_button#1", () => game.Sent("MonsterDetail"), "MonsterDetail");
				Assert.Equal("1300000002", game.Last("MonsterDetail").Fields["monsterId"]);
				game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimMonsterDetailProfileWindow), "the monster's profile");
				game.RunUntil(() => Labels(game).Contains("length1"), "the detail's length");
				Assert.Contains("monster2", Labels(game));
				Assert.Contains("7", Labels(game));
			}
		}

		[Fact]
		public void MonsterBookOpensFromTheOptions()
		{
			using (var game = Home())
			{
				TapTo<SimHomeOptionListWindow>(game, "_buttonMiniMenu");
				TapTo<SimReferenceWindow>(game, MenuCell("SimHomeOptionListView", (int)SimHomeOptionCellType.Dictionary));
				game.RunUntil(() => game.Sent("MonsterList"), "MonsterList");
			}
		}

		[Fact]
		public void ProfileFromHomesCharacterShowsThePlayerHomeHeld()
		{
			using (var game = Home())
			{
				TapTo<SimHomeProfileEasyWindow>(game, "_buttons#0");
				int asked = game.Server.Requests.Length;
				TapTo<SimHunterDetailWindow>(game, "SimCharaProfileEasy_Launch.prefab(Clone)/_button");
				game.RunUntil(() => Labels(game).Contains("100001"), "the player's friend code");
				Assert.Contains("player1", Labels(game));
				Assert.Contains("degree1", Labels(game));
				Assert.DoesNotContain(game.Server.Requests.Skip(asked), r => !r.Path.EndsWith("/BadgeInfo.do"));
			}
		}
	}
}
