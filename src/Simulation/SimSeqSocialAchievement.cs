/*
 * Builds a list of achievement IDs from the cached quest list and the player level, then reports
 * them to the social platform manager in one call. cmdEntry is a phase state machine that uses
 * goto to fall through the world check (100/101), the level thresholds (200), the report (1000)
 * and completion (9999), so a run entered at phase 0 finishes within that one call.
 */
using System;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
    public class SimSeqSocialAchievement : SysSequenceBase
    {
		private SimSeqHttpRequestQuestList questList_ = null;
		/// <summary>
		/// Player level tested against the thresholds in phase 200. It is fixed when the sequence
		/// is constructed.
		/// </summary>
		private int level_;
		private List<int> achievementList_ = new List<int>();

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="level">レベル（負の場合は現在のレベル）</param>
		public SimSeqSocialAchievement (int level = -1) : base ()
		{
			level_ = level;
			// Any negative argument, including the default -1, uses the level in the cached home
			// data, so SimParamManager.jsonHome must already be loaded at construction.
			if(level_ < 0)
			{
				level_ = SimParamManager.jsonHome.userParam.level;
			}
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
		}

		
		/// <summary>
		/// エントリー
		/// </summary>
		protected override void cmdEntry()
		{
			switch(phase)
			{
				case 0:
				phase = 0;
				goto case 100;

				case 100:
				phase = 100;
				// With no cached quest list, no world achievements are added and only level
				// achievements are checked.
				if(SimParamManager.jsonQuestList == null)
				{
					goto case 200;
				}

				phase++;
				goto case 101;

				case 101:
				phase = 101;

				foreach(SimJsonWorldData jsonWorld in SimParamManager.jsonQuestList.world)
				{
					// A world counts as cleared only when none of its quests has numClear of zero.
					// A world with an empty quest array also counts, because Array.Exists finds
					// nothing. Worlds whose id is not one of the six listed add nothing.
					bool unlockWorld = !Array.Exists<SimJsonQuestData>(jsonWorld.quest, q => q.numClear == 0);
					if(unlockWorld)
					{
						switch(jsonWorld.worldId)
						{
							case 100:
								achievementList_.Add(10001);
								break;
							
							case 200:
								achievementList_.Add(10002);
								break;

							case 300:
								achievementList_.Add(10003);
								break;

							case 400:
								achievementList_.Add(10004);
								break;

							case 500:
								achievementList_.Add(10005);
								break;

							case 600:
                                achievementList_.Add(10006);
								break;
						}
					}
				}

				goto case 200;

				case 200:
				phase = 200;
				
				
				// The thresholds add up: at level 45 the list gets 20001, 20002 and 20003.
				if(level_ >= 20)
				{
					achievementList_.Add(20001);
				}
				
				if(level_ >= 30)
				{
					achievementList_.Add(20002);
				}
				
				if(level_ >= 40)
				{
					achievementList_.Add(20003);
				}
				
				if(level_ >= 50)
				{
					achievementList_.Add(20004);
				}
				
				if(level_ >= 60)
				{
					achievementList_.Add(20005);
				}
				
				if(level_ >= 70)
				{
					achievementList_.Add(20006);
				}
				
				if(level_ >= 80)
				{
					achievementList_.Add(20007);
				}
				
				if(level_ >= 90)
				{
					achievementList_.Add(20008);
				}
				
				if(level_ >= 100)
				{
					achievementList_.Add(20009);
				}
				
				goto case 1000;

				case 1000:
				{
					phase = 1000;
					// An empty list sends no report. The singleton must be a
					// SocialPlatformManagerPotato, because the as cast gives null for any other
					// type.
					if(achievementList_.Count > 0) 
					{
						SocialPlatformManagerPotato socialPlatformManager = SysSingletonBase<SocialPlatformManager>.instance as SocialPlatformManagerPotato;
						socialPlatformManager.ReportAchievements(achievementList_.ToArray());
					}
					goto case 9999;
				}
				
				case 9999:
				phase = 9999;
				Done(null);
				break;
			}
		}
		
		private void release_()
		{


		}
    }
}
