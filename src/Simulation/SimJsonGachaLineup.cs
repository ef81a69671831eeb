/*
 * Response object for the gacha lineup request. Strings and arrays start empty rather than null,
 * so a key that fails Verify still leaves a usable value.
 */
namespace Simulation {
	public class SimJsonGachaLineup {
		public int res;
		public string msg = string.Empty;
		public int stat;
		public string hash = string.Empty;
		public SimJsonGachaLineupData[] gachaLineup = new SimJsonGachaLineupData[0];
		public int ticket;
		public int fp;
		public int competition;
		public SimJsonTradeLineupData[] tradeLineup = new SimJsonTradeLineupData[0];
		public SimJsonTradeBannerData[] tradeBanner = new SimJsonTradeBannerData[0];
		public SimJsonBannerData[] banners = new SimJsonBannerData[0];
		public int medal;
		public string[] tickers = new string[0];
	}
}
