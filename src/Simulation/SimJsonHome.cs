/*
 * Data for the reply to the home request: res, msg and stat as in the other responses, plus nested
 * system, user, friend, ranking, banner, bonus and menu data. Every array field starts as a
 * zero-length array, every nested object as a new instance and every String as empty. A freshly
 * constructed SimJsonHome, such as the one SimSeqDummyServerHome returns, therefore has no null
 * field. The Boolean and Int32 values default to false and zero.
 */
using System;


namespace Simulation
{
    public class SimJsonHome
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public SimJsonSystemInfo  systemInfo = new SimJsonSystemInfo();
        public SimJsonUserParam  userParam = new SimJsonUserParam();
        public SimJsonPlayerData[] friendList = new SimJsonPlayerData[0];
        public SimJsonFriendRankingRankData[] friendRankingRankList = new SimJsonFriendRankingRankData[0];
        public SimJsonBannerData[] banners = new SimJsonBannerData[0];
        public String[] tickers = new String[0];
        public SimJsonLoginBonusData  loginBonus = new SimJsonLoginBonusData();
        public SimJsonRentalBonusData  rentalBonus = new SimJsonRentalBonusData();
        public SimJsonMenuLimitData[] menuLimit = new SimJsonMenuLimitData[0];
        public String  eventMissionOpenScenario = String.Empty;
        public Boolean info = default(Boolean);
        public String  infoScenario = String.Empty;
        public Boolean sendDebugLog = default(Boolean);
        public Int32   sendDebugNum = default(Int32);
        public Int32   earlyLimit = default(Int32);
        public SimJsonRankingDecidedRewardData  rankingReward = new SimJsonRankingDecidedRewardData();
        public String[] invitedFbId = new String[0];
        public Int32   isGuild = default(Int32);
    }
}
