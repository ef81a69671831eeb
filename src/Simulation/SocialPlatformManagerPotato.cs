/*
 * Reports achievements by turning the game's own achievement ids into the platform ids held in the
 * game base data, then passing them to the base manager's string-based ReportAchievements.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
    public class SocialPlatformManagerPotato : SocialPlatformManager
    {
        /// <summary>
        /// Default contructor.
        /// </summary>
        public SocialPlatformManagerPotato()
        {
        }

        public bool ReportAchievements(int[] achievementIDArray)
        {
            SimJsonSocialAchievementBaseData[] socialAchievementBaseData = SimParamManager.jsonGameBaseData.socialAchievementBaseData;
            var IDArray = new List<string>();

            foreach (int id in achievementIDArray)
            {
                // Ids without a matching uniq_id are skipped, and a repeated id adds its platform
                // id again; with no matches the base call gets an empty array.
                SimJsonSocialAchievementBaseData tmpData = Array.Find(socialAchievementBaseData, (SimJsonSocialAchievementBaseData t) => t.uniq_id == id);
                if (tmpData != null)
                {
                    IDArray.Add(tmpData.googleplay_games_id);
                }
            }

            return base.ReportAchievements(IDArray.ToArray());
        }

    }
}
