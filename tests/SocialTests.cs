using System.Linq;
using DRAROTEC;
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

		// At level 20 the quest map's achievements step has one to report (20001): it goes through the
		// start's SocialPlatformManager, which never signs in, and the quest map goes on.
		[Fact]
		public void QuestMapReportsAchievementsToTheUnsignedPlatform()
		{
			using (var game = new StartedGame(nextTutorialId: 0))
			{
				game.Server.Set("level", 20);
				BattleFlowTests.OpenQuest(game, 0);
				game.RunUntil(() => Host.Commands.Windows().LastOrDefault() is SimQuestDetailWindow, "the quest detail, from the quest map");
				Assert.Equal(20, SimParamManager.jsonHome.userParam.level);
				var platform = SysSingletonBase<SocialPlatformManager>.instance;
				Assert.IsType<SocialPlatformManagerPotato>(platform);
				Assert.False(platform.IsAuthenticated);
			}
		}
	}
}
