using System.Linq;
using Simulation;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The social parts the quest screens reach, from the start: Lobi recording (no recorder is present)
	// and the platform's achievements (never signed in).
	public class SocialTests
	{
		// The quest detail asks the game's own check: with recording turned on in the player's settings
		// but no recorder, its record buttons stay hidden and a tap on the start button opens no dialog.
		[Fact]
		public void QuestDetailsRecordButtonIsHiddenWithoutARecorder()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				BattleFlowTests.OpenQuest(game, 0, () => SimLobiSetting.useRecord = true);
				game.RunUntil(() => Host.Commands.Windows().LastOrDefault() is SimQuestDetailWindow && Host.Commands.Find("_buttonSolo") != null, "the quest detail");
				var rec = Object.FindObjectsOfType(typeof(SimUILobiRecButton)).Cast<SimUILobiRecButton>().Single();
				Assert.False(rec.buttonStart.isDisplay);
				Assert.False(rec.buttonStop.isDisplay);
				game.Do("tap _buttonRecordStart", 30);
				Assert.Empty(Object.FindObjectsOfType(typeof(SimUILobiRecDialog)));
				Assert.False(SimLobiSetting.isRecordReservation);
				Assert.True(Host.Commands.Windows().LastOrDefault() is SimQuestDetailWindow);
			}
		}

		// At level 30 the quest map's achievements step has two to report (20001, 20002): the game looks up each
		// one's platform id in the base data the server sent and hands those on to the start's
		// SocialPlatformManager, which never signs in and logs what it was given; the quest map goes on.
		[Fact]
		public void QuestMapReportsTheLevelsAchievementsByTheirPlatformIds()
		{
			var console = System.Console.Out;
			var log = new System.IO.StringWriter();
			try
			{
				using (var game = new StartedGame(nextTutorialId: 0))
				{
					game.Server.Set("level", 30);
					BattleFlowTests.OpenQuest(game, 0, () => System.Console.SetOut(log));
					game.RunUntil(() => Host.Commands.Windows().LastOrDefault() is SimQuestDetailWindow, "the quest detail, from the quest map");
					System.Console.SetOut(console);
					Assert.Matches("achievements not reported: gp20001,gp20002\\s", log.ToString());
				}
			}
			finally { System.Console.SetOut(console); }
		}
	}
}
