/*
 * Answers the gacha lineup request locally: cmdEntry builds one fixed SimJsonGachaLineup and
 * passes it to Done. SimSeqHttpRequestGachaLineup creates this class in phase 0 of its
 * cmdDummyServer.
 */
namespace Simulation {
	public class SimSeqDummyServerGachaLineup : global::DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGachaLineup request_;

		public SimSeqDummyServerGachaLineup(SimSeqHttpRequestGachaLineup request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			// Fields not set here keep their class defaults: res, stat, competition and medal are
			// 0, msg and hash are empty, and tradeBanner, banners and tickers are zero-length
			// arrays. The reply holds two gacha lineups, ids 1 and 100, with two gachas and one
			// gacha. It also holds three trade lineups, the third with no trades given.
			SimJsonGachaLineup result = new SimJsonGachaLineup{ ticket = 10, fp = 234, gachaLineup = new SimJsonGachaLineupData[]{
				new SimJsonGachaLineupData{ lineupId = 1, isOpen = true, gacha = new SimJsonGachaData[]{
					new SimJsonGachaData{ gachaId = 1001, gachaType = 2, singleItemNum = 5, multiItemNum = 50, isMulti = true, multiNum = 10, multiStar = true, isTicket = true, rate = new float[]{ 2.0f, 10.0f, 10.0f }},
					new SimJsonGachaData{ gachaId = 1000, gachaType = 1, singleItemNum = 200, isMulti = true, multiNum = 10, isRateUp = true, rate = new float[]{ 2.0f, 10.0f, 10.0f }, rateUp = new float[]{ 3.0f, 15.0f, 20.0f }}
				}},
				new SimJsonGachaLineupData{ lineupId = 100, isOpen = true, gacha = new SimJsonGachaData[]{
					new SimJsonGachaData{ gachaId = 1002, gachaType = 2, singleItemNum = 5, multiItemNum = 50, isMulti = true, multiNum = 10, multiStar = true, isTicket = true, isRateUp = true, rate = new float[]{ 2.0f, 10.0f, 10.0f }, rateUp = new float[]{ 10.0f, 22.4f, 25.67f }},
				}}
			}, tradeLineup = new SimJsonTradeLineupData[]{
				new SimJsonTradeLineupData{ lineupId = 1, trade = new SimJsonTradeData[]{
					new SimJsonTradeData{ tradeId = 1, itemId = 1010450000, num = 1, medal = 123, isLarge = true },
					new SimJsonTradeData{ tradeId = 2, itemId = 1011010000, num = 1, medal = 245, isLarge = true }
				}},
				new SimJsonTradeLineupData{ lineupId = 2, trade = new SimJsonTradeData[]{
					new SimJsonTradeData{ tradeId = 1, itemId = 1010450000, num = 1, medal = 123 },
					new SimJsonTradeData{ tradeId = 2, itemId = 1011010000, num = 1, medal = 245 }
				}},
				new SimJsonTradeLineupData{ lineupId = 3 }
			}};
			Done(result);
		}
	}
}
