/*
 * Tests that start a game, reach home, then drive its options, profile, notices, device change,
 * links, debug menus and guild screens by tapping and typing named objects with game.Do. Each step
 * waits with RunUntil until a window, an object or a sent request shows up, and the test then
 * checks the fields of the last request of that name and what the screen shows. Home, Option, Name
 * and OptionCell form the usual path: reach home, open the mini menu, find the cell by its button
 * number, and tap it under its indexed name. Each test owns its StartedGame in a using block.
 * Tests that swap the UI culture or a console writer put it back in a finally block.
 */
using System;
using System.Linq;
using DRAROTEC;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Options, download, social, the guild and the debug menus from home, through the start's taps.
	public class OptionTests
	{
		/// <summary>
		/// With first set, the first start's taps run. Otherwise the title's start button is
		/// tapped, as on a later start from a kept save. Both ways end when the home window and its
		/// mini-menu button are there, then 30 more frames pass before the caller taps.
		/// </summary>
		internal static void Home(StartedGame game, bool first = true)
		{
			if (first) StartTests.FirstStart(game);
			else
			{
				// The tap waits until both hold: the start button exists and a VersionCheck
				// request has gone out.
				game.RunUntil(() => Host.Commands.Find("_buttonGameStart") != null && game.Sent("VersionCheck"), "the title's start button");
				game.Do("tap _buttonGameStart", 30);
			}
			// The home window only has to be among the open windows, and the mini-menu button must
			// exist because Option taps it first.
			game.RunUntil(() => Host.Commands.Windows().Any(w => w is SimHomeWindow) && Host.Commands.Find("_buttonMiniMenu") != null, "the home window");
			game.Run(30);
		}

		/// <summary>
		/// This is the first active message dialog in the scene, or null. Inactive dialogs still in
		/// the scene don't count, so null is how tests see that a dialog has closed.
		/// </summary>
		static SimUIMessageDialog Dialog() { return UnityEngine.Object.FindObjectsOfType(typeof(SimUIMessageDialog)).Cast<SimUIMessageDialog>().FirstOrDefault(d => d.gameObject.activeInHierarchy); }

		/// <summary>
		/// True if any open window is a T, not just the top one. A window covered by another still
		/// counts, which is why closings are checked with !Shown.
		/// </summary>
		static bool Shown<T>() { return Host.Commands.Windows().Any(w => w is T); }

		// The tap name of the object: its name with #i, as tap finds it.
		internal static string Name(GameObject go)
		{
			// The loop tries name#0, name#1 and so on until Find returns this very object. For
			// example, with three objects named X and go the second, it tries X#0, which is
			// another object, then X#1, which is go, and returns "X#1". If an index finds nothing
			// before go is reached, the result is null.
			for (int i = 0; ; i++)
			{
				var found = Host.Commands.Find(go.name + "#" + i);
				if (found == null) return null;
				if (found == go) return go.name + "#" + i;
			}
		}

		// From home, the options' cell of that kind.
		internal static void Option(StartedGame game, SimHomeOptionCellType cell)
		{
			// Opening the mini menu builds the option list. The cell is then polled for until its
			// button number appears.
			game.Do("tap _buttonMiniMenu", 30);
			game.RunUntil(() => Shown<SimHomeOptionListWindow>() && OptionCell(cell) != null, "the option list");
			// The tap targets the parent of the cell button's event listener, by its indexed name,
			// since the cells share object names.
			game.Do("tap " + Name(OptionCell(cell).button.eventListener.transform.parent.gameObject), 30);
		}

		// The title cell that shows the condition.
		static SimOptionHunterDegree Title(string condition)
		{
			// The title cell's label is a private field, so reflection reads msgText_ and compares
			// its text exactly with the condition.
			var text = typeof(SimOptionHunterDegree).GetField("msgText_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			return UnityEngine.Object.FindObjectsOfType(typeof(SimOptionHunterDegree)).Cast<SimOptionHunterDegree>().FirstOrDefault(c => c.gameObject.activeInHierarchy && ((UILabel)text.GetValue(c)).text == condition);
		}

		static SimUICellText OptionCell(SimHomeOptionCellType cell)
		{
			// The cell is matched by its button's buttonNo against the enum's integer value. The
			// result is null until an active cell with that number exists, so callers poll it.
			return UnityEngine.Object.FindObjectsOfType(typeof(SimUICellText)).Cast<SimUICellText>().FirstOrDefault(c => c.gameObject.activeInHierarchy && c.button.buttonNo == (int)cell);
		}

		[Fact]
		public void SoundVolumeAndLanguageAreKeptForALaterStart()
		{
			// The UI culture is set to Japanese before the first start so that the language check
			// at 224 holds. The device's culture is restored in finally, even when an assertion
			// fails.
			var device = System.Globalization.CultureInfo.CurrentUICulture;
			System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("ja-JP");
			try
			{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Assert.Equal(SysLanguage.Japanese, SysLanguageSetting.language);
				Option(game, SimHomeOptionCellType.Option);
				game.RunUntil(() => Shown<SimOptionSoundWindow>() && Host.Commands.Find("BGMVolume") != null, "the sound window");
				// The two volume sliders are typed directly. Then English is chosen and set, which
				// raises a dialog whose _button#2 accepts the change.
				game.Do("type BGMVolume 0.25");
				game.Do("type SEVolume 0.5");
				game.Do("tap mLanguageEnglishBtn");
				game.Do("tap mLanguageSetBtn", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the change-language dialog");
				game.Do("tap _button#2");
				// Accepting restarts the game into the Title scene, and the first game is disposed
				// once that scene is reached.
				game.RunUntil(() => EngineHost.CurrentScene == "Title", "the restart after the language change");
			}
			// keepSave starts the second game on the first one's save. Home then goes through the
			// title's start button, not the first-start taps.
			using (var game = new StartedGame(nextTutorialId: 0, keepSave: true))
			{
				Home(game, false);
				// 0.25 and 0.5 are exact in binary floating point, so plain equality works on the
				// kept volumes.
				Assert.Equal(0.25f, SysAudioPlayer.BGMMasterVolume);
				Assert.Equal(0.5f, SysAudioPlayer.SEMasterVolume);
				Assert.Equal(SysLanguage.English, SysLanguageSetting.language);
			}
			}
			finally { System.Globalization.CultureInfo.CurrentUICulture = device; }
		}

		[Fact]
		public void ProfileNameAndCommentGoToUpdateProfileAndAnEmptyNameIsRestored()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.Profile);
				// The name field is typed only after the window is shown and its Profile request
				// has gone out.
				game.RunUntil(() => Shown<SimOptionProfileWindow>() && game.Sent("Profile") && Host.Commands.Find("_userNameInput") != null, "the profile window");
				game.Do("type _userNameInput hunterB");
				game.Do("type _txtCommentInput helloall");
				game.Do("tap _buttonBack");
				// Back both sends UpdateProfile and returns to the option list, so the wait needs
				// the request, the list, and the profile window gone.
				game.RunUntil(() => game.Sent("UpdateProfile") && Shown<SimHomeOptionListWindow>() && !Shown<SimOptionProfileWindow>(), "the profile sent");
				Assert.Equal("hunterB", game.Last("UpdateProfile").Fields["userName"]);
				Assert.Equal("helloall", game.Last("UpdateProfile").Fields["comment"]);
				Assert.Contains("hunterB", game.Screen());

				// An emptied name is put back by the profile itself: nothing changed, nothing sent.
				game.Do("tap _buttonBack", 30);
				Option(game, SimHomeOptionCellType.Profile);
				game.RunUntil(() => Shown<SimOptionProfileWindow>() && Host.Commands.Find("_userNameInput") != null, "the profile window again");
				// The text after the name is empty, so the field is cleared.
				game.Do("type _userNameInput ");
				game.Do("tap _buttonBack");
				game.RunUntil(() => !Shown<SimOptionProfileWindow>(), "the profile closed");
				// Exactly one UpdateProfile across the whole test proves that the cleared name
				// sent nothing.
				Assert.Single(game.Server.Requests, r => r.Path.EndsWith("/UpdateProfile.do"));
				Assert.Contains("hunterB", game.Screen());
			}
		}

		[Fact]
		public void FaceFromOptionFaceListGoesToOptionFaceSet()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.Profile);
				game.RunUntil(() => Shown<SimOptionProfileWindow>() && Host.Commands.Find("_changeFace") != null, "the profile window");
				game.Do("tap _changeFace", 30);
				// The face window counts as open only after OptionFaceList has gone out and its
				// decide button exists.
				game.RunUntil(() => Shown<SimFaceSelectWindow>() && game.Sent("OptionFaceList") && Host.Commands.Find("_decideButton") != null, "the face window");
				game.Do("tap _decideButton", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the face confirm dialog");
				game.Do("tap _button#2");
				game.RunUntil(() => game.Sent("OptionFaceSet") && Shown<SimOptionProfileWindow>() && !Shown<SimFaceSelectWindow>(), "the face set");
				// The player's face 1 is the first of the list, face 3.
				Assert.Equal("3", game.Last("OptionFaceSet").Fields["face"]);
				// The reply is also kept in the player data, so the face shows there as 3.
				Assert.Equal(3, SimParamManager.jsonPlayerData.hunter.face);
			}
		}

		[Fact]
		public void TitleIsReadThenSetThroughUpdateProfile()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.Profile);
				game.RunUntil(() => Shown<SimOptionProfileWindow>() && Host.Commands.Find("_changeDegree") != null, "the profile window");
				game.Do("tap _changeDegree", 30);
				// The titles window is polled, with a limit of 600, until a title cell shows
				// condition2.
				game.RunUntil(() => Shown<SimOptionProfileDegreeWindow>() && Title("condition2") != null, "the titles window", 600);
				// The tap goes to that cell's own button under its indexed name, because title
				// cells share object names.
				game.Do("tap " + Name(Title("condition2").Button.gameObject), 30);
				game.RunUntil(() => Shown<SimOptionProfileDegreeDialogWindow>() && game.Sent("DegreeRead"), "the title's dialog", 600);
				Assert.Equal("2", game.Last("DegreeRead").Fields["degreeId"]);
				// buttonChange_ in the title's dialog sets the title, which goes out in
				// UpdateProfile.
				game.Do("tap buttonChange_", 30);
				game.RunUntil(() => game.Sent("UpdateProfile") && Shown<SimOptionProfileWindow>() && !Shown<SimOptionProfileDegreeDialogWindow>(), "the title set", 600);
				Assert.Equal("2", game.Last("UpdateProfile").Fields["degreeId"]);
				// The profile, read again, answers the chosen title back on its plate.
				game.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(SimOptionProfileFront)).Cast<SimOptionProfileFront>()
					.Any(f => f.gameObject.activeInHierarchy && f.GetComponentInChildren<SimUIHunterDegree>().GetComponentInChildren<UILabel>().text == "degree2"), "the chosen title in the profile", 600);
			}
		}

		[Fact]
		public void NoticesFromOptionGetAreToggledAndSentWithOptionSet()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.Notice);
				// The first friend button exists only after OptionGet has answered, and tapping it
				// toggles the friend notice.
				game.RunUntil(() => Shown<SimNoticeSetupWindow>() && game.Sent("OptionGet") && Host.Commands.Find("_friendButton[0]") != null, "the notices window", 600);
				game.Do("tap _friendButton[0]");
				// Back leaves the window and sends OptionSet with every setting, the two untouched
				// ones included.
				game.Do("tap _buttonBack");
				game.RunUntil(() => game.Sent("OptionSet") && !Shown<SimNoticeSetupWindow>(), "the notices sent", 600);
				// stamina and compe as OptionGet answered them, friend turned on.
				Assert.Equal("stamina,1:compe,1:friend,1", game.Last("OptionSet").Fields["p"]);
			}
		}

		[Fact]
		public void DeviceChangeSendsThePasswordAndShowsTheId()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.ChangePlatform);
				game.RunUntil(() => Shown<SimOptionKisyuhenWindow>() && Host.Commands.Find("_password02") != null, "the device change window", 600);
				// The user id is on screen as soon as the window opens, before anything is typed.
				Assert.Contains("100001", game.Screen());
				// Both password fields get the same text, then the setup button sends it and the
				// caution window follows.
				game.Do("type _password01 abcd1234");
				game.Do("type _password02 abcd1234");
				game.Do("tap _setupButton", 30);
				game.RunUntil(() => game.Sent("Password") && Shown<SimOptionKisyuhenCautionWindow>(), "the password sent", 600);
				Assert.Equal("abcd1234", game.Last("Password").Fields["password"]);
				// After 30 more frames there is still only one Password request, so the send did
				// not repeat.
				game.Run(30);
				Assert.Single(game.Server.Requests, r => r.Path.EndsWith("/Password.do"));
			}
		}

		[Fact]
		public void LicenseAndSupportShowTheirPagesAndPolicyAndPrivacyOpenTheBrowser()
		{
			// Console.Out is captured only around the Policy and Privacy taps, where the OpenURL
			// lines are written. It is put back before the regex check, and again in finally.
			var console = Console.Out;
			var log = new System.IO.StringWriter();
			try
			{
				using (var game = new StartedGame(nextTutorialId: 0))
				{
					Home(game);
					Console.SetOut(log);
					Option(game, SimHomeOptionCellType.Policy);
					// The option list stays open after Policy, so the Privacy cell is tapped
					// directly and not through Option.
					game.Do("tap " + Name(OptionCell(SimHomeOptionCellType.Privacy).button.eventListener.transform.parent.gameObject), 30);
					Console.SetOut(console);
					// The pattern needs both OpenURL lines in order, terms then mprivacy, with any
					// host.
					Assert.Matches("OpenURL: http://[^ ]*/terms\\s+OpenURL: http://[^ ]*/mprivacy", log.ToString());
					game.Do("tap " + Name(OptionCell(SimHomeOptionCellType.License).button.eventListener.transform.parent.gameObject), 30);
					game.RunUntil(() => game.Shows("license_android"), "the license page", 600);
					// _button#0 closes the license page. The wait then needs its text gone and the
					// Support cell back.
					game.Do("tap _button#0", 30);
					game.RunUntil(() => !game.Shows("license_android") && OptionCell(SimHomeOptionCellType.Support) != null, "the license closed", 600);
					game.Do("tap " + Name(OptionCell(SimHomeOptionCellType.Support).button.eventListener.transform.parent.gameObject), 30);
					game.RunUntil(() => Shown<SimOptionSupportWindow>() && Host.Commands.Find("_buttonSupport") != null, "the support window", 600);
					game.Do("tap _buttonSupport", 30);
					// Support opens a web view window that shows the reply's url5.
					game.RunUntil(() => Shown<SimWebViewWindow>() && game.Shows("url5"), "the support page", 600);
				}
			}
			finally { Console.SetOut(console); }
		}

		// From home, the footer's guild button to the camp.
		static void Camp(StartedGame game)
		{
			// Camp taps the footer's guild button and waits for the camp window, its GuildChatGet
			// request and the close button, then 30 more frames.
			game.Do("tap mButtonGuild", 30);
			game.RunUntil(() => Shown<SimGuildCampWindow>() && game.Sent("GuildChatGet") && Host.Commands.Find("mCloseButton") != null, "the guild camp", 600);
			game.Run(30);
		}

		[Fact]
		public void GuildCampShowsTheGuildAndItsChat()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Camp(game);
				// Entering the camp has already sent GetGuildData with the player's own user id.
				Assert.Equal("100001", game.Last("GetGuildData").Fields["userId"]);
				game.RunUntil(() => game.Shows("guild1") && game.Shows("message1"), "the guild's name and chat", 600);
				// A touch reaches the camp's pinch view, which reads the screen's clip: nothing is thrown.
				var console = Console.Error;
				var log = new System.IO.StringWriter();
				// Console.Error is captured only around the tap and restored in finally, so any
				// logged exception text is checked afterwards.
				Console.SetError(log);
				try { game.Do("tap mCloseButton"); }
				finally { Console.SetError(console); }
				Assert.DoesNotContain("Exception", log.ToString());
				// The chat plate's input is typed by the plate's prefab name.
				game.Do("type SimGuildChatPlate.prefab(Clone) hellochat");
				game.Do("tap mSendButton", 30);
				// A second GuildChatGet means the chat was read again after GuildChatPut.
				game.RunUntil(() => game.Sent("GuildChatPut") && game.Server.Requests.Count(r => r.Path.EndsWith("/GuildChatGet.do")) == 2, "the chat sent", 600);
				Assert.Equal("hellochat", game.Last("GuildChatPut").Fields["message"]);
				game.Run(10);
			}
		}

		[Fact]
		public void GuildOfficeCreatesAGuild()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Camp(game);
				game.Do("tap SimGuildOfficeIcon.prefab(Clone)", 30);
				game.RunUntil(() => Shown<SimGuildOfficeTopWindow>() && Host.Commands.Find("mCreateButton") != null, "the office", 600);
				game.Run(10);
				// The create dialog has two inputs and two pop-up lists, reached as #0 and #1.
				// Pop-ups are typed with the item text to choose.
				game.Do("type SimGuildOfficeCreateDialog.prefab(Clone)/mInput#0 guildN");
				game.Do("type SimGuildOfficeCreateDialog.prefab(Clone)/mInput#1 hello");
				game.Do("type SimGuildOfficeCreateDialog.prefab(Clone)/mPopupList#0 policy2");
				game.Do("type SimGuildOfficeCreateDialog.prefab(Clone)/mPopupList#1 join2");
				game.Do("tap mCreateButton", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the create question", 600);
				game.Do("tap _button#2", 30);
				game.RunUntil(() => game.Sent("GuildCreate") && Dialog() != null, "the guild created", 600);
				Assert.Equal("guildN", game.Last("GuildCreate").Fields["name"]);
				Assert.Equal("hello", game.Last("GuildCreate").Fields["comment"]);
				// policy2 goes out as guildType 2, and join2 as guildOfferType 1.
				Assert.Equal("2", game.Last("GuildCreate").Fields["guildType"]);
				Assert.Equal("1", game.Last("GuildCreate").Fields["guildOfferType"]);
				game.Do("tap _button#0", 30);
				game.RunUntil(() => Dialog() == null, "the created dialog closed", 600);
			}
		}

		[Fact]
		public void GuildOfficeSearchListsGuildSearchsGuilds()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Camp(game);
				game.Do("tap SimGuildOfficeIcon.prefab(Clone)", 30);
				game.RunUntil(() => Shown<SimGuildOfficeTopWindow>() && Host.Commands.Find("mCreateButton") != null, "the office", 600);
				game.Run(10);
				// mButtonObject#1 is the office's second tab, the one with the search button.
				game.Do("tap mButtonObject#1", 30);
				game.RunUntil(() => Host.Commands.Find("mSearchButton") != null, "the search tab", 600);
				game.Do("tap mSearchButton", 30);
				game.RunUntil(() => Shown<SimGuildOfficeSearchResultWindow>() && game.Sent("GuildSearch") && game.Shows("guild2") && Host.Commands.Find("mJoinButton") != null, "the guilds found", 600);
				// The result's own search dialog: its name shows, its filter goes back to the search tab.
				game.Do("type SimGuildOfficeSearchResultDialog.prefab(Clone)/mInput guildQ");
				Assert.True(game.Shows("guildQ"));
				game.Do("tap SimGuildOfficeSearchResultDialog.prefab(Clone)/mSearchButton");
				game.Do("tap mFilterButton", 30);
				game.RunUntil(() => !Shown<SimGuildOfficeSearchResultWindow>() && Host.Commands.Find("mSearchButton") != null, "back to the search tab", 600);
				game.Do("tap mSearchButton", 30);
				game.RunUntil(() => Shown<SimGuildOfficeSearchResultWindow>() && game.Shows("guild2") && Host.Commands.Find("mJoinButton") != null, "the guilds found again", 600);
				game.Do("tap mGuildDetailButton", 30);
				game.RunUntil(() => Shown<SimGuildOfficeGuildDetailWindow>(), "guild2's detail", 600);
				game.Do("tap _buttonBack", 30);
				game.RunUntil(() => !Shown<SimGuildOfficeGuildDetailWindow>() && Host.Commands.Find("mJoinButton") != null, "back to the guilds found", 600);

				// Joining asks, then tells the request is made (the first commit sends nothing for it).
				game.Do("tap mJoinButton", 30);
				game.RunUntil(() => Dialog() != null && Host.Commands.Find("_button#2") != null, "the join question", 600);
				game.Do("tap _button#2", 30);
				// The wait needs a dialog that is still open but whose _button#2 no longer lies in
				// a message dialog, so the question has given way to the notice.
				game.RunUntil(() => Dialog() != null && Host.Commands.Find("_button#2")?.GetComponentInParent<SimUIMessageDialog>() == null, "the join told", 600);
				game.Do("tap _button#0", 30);
				// OK on the notice closes it and the result window too.
				game.RunUntil(() => Dialog() == null && !Shown<SimGuildOfficeSearchResultWindow>(), "the join done", 600);
			}
		}

		[Fact]
		public void InviteAsksToSignInAndShowsTheSignInError()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Option(game, SimHomeOptionCellType.Invite);
				// Invite first asks to sign in, and _button#2 accepts.
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the sign-in question", 600);
				game.Do("tap _button#2", 30);
				// The wait ends on the sign-in manager's last response starting with "Error", with
				// a dialog up.
				game.RunUntil(() => Dialog() != null && SysSingletonBase<FacebookManager>.instance.lastResponse.StartsWith("Error"), "the sign-in error", 600);
				Assert.False(SysSingletonBase<FacebookManager>.instance.IsLoggedIn);
				// A failed sign-in stays signed out and sends no CheckFbUserIdInGame.
				Assert.False(game.Sent("CheckFbUserIdInGame"));
				game.Do("tap _button#0", 30);
				game.RunUntil(() => Dialog() == null, "the error closed", 600);
				// The sign-in answers on a later frame, so the sequence ends and Back leaves the options.
				game.Do("tap _buttonBack", 30);
				game.RunUntil(() => !Shown<SimHomeOptionListWindow>() && Shown<SimHomeWindow>(), "home after the options", 600);
			}
		}

		[Fact]
		public void DebugMenusRegisterTheirPages()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				// Each debug window's private infos_ list is read by reflection, and titles maps
				// it to the page titles in order.
				var infos = typeof(SysDebugMenuWindow).GetField("infos_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				Func<SysDebugMenuWindow, string[]> titles = w => ((System.Collections.Generic.List<SysDebugMenuInfo>)infos.GetValue(w)).Select(i => i.title).ToArray();
				// RPG with its log button, the system flags, then SimRoot's page with its five.
				Assert.Equal(new[] { "RPG", "System", "Simulation" }, titles(SysDebugMenu.rootWindow).Where(t => !t.Contains("（")).ToArray());
				Assert.Equal(new[] { "Debug Flag" }, titles(Rpg.RpgDebugMenu.rootWindow));
				Assert.Equal(5, titles(SimDebugMenu.rootWindow).Length);
			}
		}

		[Fact]
		public void GuildHallDonatesSetsAndLeaves()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				// The guild role is set on the server before Home, so every reply from the start
				// on carries it.
				game.Server.Set("guildRole", 0);
				Home(game);
				Camp(game);
				game.Do("tap SimGuildHallIcon.prefab(Clone)", 30);
				game.RunUntil(() => Shown<SimGuildHallWindow>() && Host.Commands.Find("mSettingsButton") != null, "the hall", 600);

				// Settings: the typed name and comment go to GuildSetting; the hall shows the name it answers.
				game.Do("tap mSettingsButton", 30);
				game.RunUntil(() => Shown<SimGuildHallSettingsWindow>() && Host.Commands.Find("mGuildName") != null, "the hall settings", 600);
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildName guildZ");
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildComment hi");
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildPolicy policy3");
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildJoin join2");
				// mSettingsButton#1 is the settings window's own button, the second object of that
				// name after the hall's.
				game.Do("tap mSettingsButton#1", 30);
				// The wait needs both GuildSetting sent and the guild data's name taken from the
				// reply.
				game.RunUntil(() => game.Sent("GuildSetting") && SimParamManager.guildManager.guildData.guildName == "guildZ", "the settings sent", 600);
				Assert.Equal("hi", game.Last("GuildSetting").Fields["comment"]);
				Assert.Equal("3", game.Last("GuildSetting").Fields["guildType"]);
				Assert.Equal("1", game.Last("GuildSetting").Fields["guildOfferType"]);
				game.Do("tap _button#0", 30);
				game.RunUntil(() => Dialog() == null, "the settings' dialog closed", 600);
				game.Do("tap _buttonBack", 30);
				// The hall shows the new policy and join choices once the settings window is gone.
				game.RunUntil(() => Shown<SimGuildHallWindow>() && !Shown<SimGuildHallSettingsWindow>() && game.Shows("policy3") && game.Shows("join2") && Host.Commands.Find("mTabButton#1") != null, "back in the hall", 600);
				// Opened again (a new copy of the prefab, with pull-downs of its own), the settings save other choices.
				game.Do("tap mSettingsButton", 30);
				game.RunUntil(() => Shown<SimGuildHallSettingsWindow>() && Host.Commands.Find("mGuildPolicy") != null, "the hall settings again", 600);
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildPolicy policy2");
				game.Do("type SimGuildHallSettings.prefab(Clone)/mGuildJoin join1");
				game.Do("tap mSettingsButton#1", 30);
				// A second GuildSetting request together with its dialog marks the second save.
				game.RunUntil(() => game.Server.Requests.Count(r => r.Path.EndsWith("/GuildSetting.do")) == 2 && Dialog() != null, "the settings sent again", 600);
				Assert.Equal("2", game.Last("GuildSetting").Fields["guildType"]);
				// join1 goes out as guildOfferType 0, where join2 went out as 1.
				Assert.Equal("0", game.Last("GuildSetting").Fields["guildOfferType"]);
				game.Do("tap _button#0", 30);
				game.RunUntil(() => Dialog() == null, "the settings' dialog closed again", 600);
				game.Do("tap _buttonBack", 30);
				game.RunUntil(() => !Shown<SimGuildHallSettingsWindow>() && game.Shows("policy2") && Host.Commands.Find("mTabButton#1") != null, "back in the hall after the settings", 600);

				// Donation: the gold slider sets the amount, GuildDonation gets it.
				game.Do("tap mTabButton#1", 30);
				game.Do("tap mDonationButton", 30);
				game.RunUntil(() => Shown<SimGuildDonationWindow>() && Host.Commands.Find("mSliderGold") != null, "the donation window", 600);
				// The gold slider is typed to 0.1. The asserts tie that to a 500 donation and 4500
				// gold left.
				game.Do("type mSliderGold 0.1");
				game.Do("tap mGoldDonationButton", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the donation question", 600);
				game.Do("tap _button#2", 30);
				game.RunUntil(() => game.Sent("GuildDonation") && Dialog() != null, "the donation sent", 600);
				Assert.Equal("500", game.Last("GuildDonation").Fields["donation"]);
				Assert.Equal(4500, SimParamManager.jsonHome.userParam.gold);
				game.Do("tap _button#0", 30);
				game.RunUntil(() => Dialog() == null, "the donation's dialog closed", 600);
				game.Do("tap _buttonBack", 30);
				game.RunUntil(() => Shown<SimGuildHallWindow>() && !Shown<SimGuildDonationWindow>() && Host.Commands.Find("mTabButton#0") != null, "back in the hall again", 600);

				// Leaving, as a member (not the master): asked, then GuildRemove, then home.
				game.Do("tap mTabButton#0", 30);
				game.Do("tap mRemoveButton", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the leave question", 600);
				game.Do("tap _button#2", 30);
				game.RunUntil(() => game.Sent("GuildRemove") && Dialog() != null, "the leave sent", 600);
				game.Do("tap _button#0", 30);
				// OK on the leave notice ends at home, with the hall closed.
				game.RunUntil(() => Shown<SimHomeWindow>() && !Shown<SimGuildHallWindow>(), "home after leaving", 600);
			}
		}

		[Fact]
		public void GuildLodgeListsMembersAndExpelsOne()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Camp(game);
				game.Do("tap SimGuildLodgeIcon.prefab(Clone)", 30);
				game.RunUntil(() => Shown<SimGuildLodgeWindow>() && game.Sent("GuildMemberList") && game.Shows("member2") && Host.Commands.Find("mButton#1") != null, "the lodge's members", 600);
				// The first place's row: its rank icon and its number agree.
				var first = UnityEngine.Object.FindObjectsOfType(typeof(SimUIGuildLodgeCellText)).Cast<SimUIGuildLodgeCellText>().Single(c => c.iconType == SimGuildLodgeRankIconType.Rank_1);
				Assert.Equal("1.", first.rankNoLabelText.text);
				// One's own row: the reply names oneself, so the game's own check leaves nothing to expel.
				game.Do("tap mButton#1", 30);
				// mButton#1 is the player's own row, and GetGuildMemberData goes out with the
				// player's id.
				game.RunUntil(() => Shown<SimGuildPlayerDetailWindow>() && game.Sent("GetGuildMemberData") && Host.Commands.Find("mExpulsionButton") != null, "one's own detail", 600);
				Assert.Equal("100001", game.Last("GetGuildMemberData").Fields["userId"]);
				Assert.Equal("player1", Host.Commands.Find("SimDetailHunterTitle.prefab(Clone)/_labelName").GetComponent<UILabel>().text);
				// The expulsion tap gets 60 frames, and still no dialog opens for the player's own
				// row.
				game.Do("tap mExpulsionButton", 60);
				Assert.Null(Dialog());
				game.Do("tap _buttonBack", 30);
				game.RunUntil(() => !Shown<SimGuildPlayerDetailWindow>() && Host.Commands.Find("mButton#0") != null, "back in the lodge", 600);
				game.Do("tap mButton#0", 30);
				// A second GetGuildMemberData request tells member2's detail apart from the first
				// one.
				game.RunUntil(() => Shown<SimGuildPlayerDetailWindow>() && game.Server.Requests.Count(r => r.Path.EndsWith("/GetGuildMemberData.do")) == 2 && Host.Commands.Find("mExpulsionButton") != null, "member2's detail", 600);
				Assert.Equal("2", game.Last("GetGuildMemberData").Fields["userId"]);
				game.Do("tap mExpulsionButton", 30);
				game.RunUntil(() => Host.Commands.Find("_button#2") != null, "the expulsion question", 600);
				game.Do("tap _button#2", 30);
				game.RunUntil(() => game.Sent("GuildExpulsion") && Dialog() != null, "the expulsion sent", 600);
				// The reply removes user 2 from the kept member list.
				Assert.Equal("2", game.Last("GuildExpulsion").Fields["expulsionUserId"]);
				Assert.DoesNotContain(SimParamManager.guildManager.guildMemberList, m => m.userId == 2);
			}
		}

		[Fact]
		public void GuildShopListsItsGoods()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				Home(game);
				Camp(game);
				game.Do("tap SimGuildShopIcon.prefab(Clone)", 30);
				// The shop is ready once GuildShopList has gone out, goods1 shows and a buy button
				// exists.
				game.RunUntil(() => Shown<SimGuildShopWindow>() && game.Sent("GuildShopList") && game.Shows("goods1") && Host.Commands.Find("mBuyButton") != null, "the guild shop's goods", 600);
				// Buying shows the first commit's placeholder dialog.
				game.Do("tap mBuyButton", 30);
				// The test ends on the dialog being open, and disposing the game closes
				// everything.
				game.RunUntil(() => Dialog() != null, "the buy dialog", 600);
			}
		}
	}
}
