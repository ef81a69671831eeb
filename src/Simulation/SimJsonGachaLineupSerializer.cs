/*
 * Converts the whole gacha lineup response between JSON and SimJsonGachaLineup.
 * DeserializeJsonData takes out the status fields (res, msg, stat, hash), the counters (ticket,
 * fp, competition, medal) and five lists. It verifies each key and copies it only when Verify
 * returns true. Lineup, trade lineup, trade banner and banner elements go to their own
 * serializers, while tickers are plain strings. SerializeJsonData writes the same keys back,
 * appending list elements in array order. SimSeqHttpRequestGachaLineup calls DeserializeJsonData
 * on each parsed reply.
 */
using DRAROTEC;
namespace Simulation {
	public class SimJsonGachaLineupSerializer {

		public SimJsonGachaLineupSerializer() {
		}

		/// <summary>
		/// Use this when only the raw text is at hand; the HTTP request class parses its own tree
		/// and calls DeserializeJsonData instead.
		/// </summary>
		public static SimJsonGachaLineup Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGachaLineup __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGachaLineup DeserializeJsonData(SysJsonData __jsonData) {
			// Defaults come from SimJsonGachaLineup: 0 for ints, empty strings and zero-length
			// arrays, so any key that fails Verify leaves one of those.
			SimJsonGachaLineup __data = new SimJsonGachaLineup();
			SysJsonData __res = __jsonData.Pickout("res");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.res", ref __res, SysJsonType.Long, true)) {
				__data.res = (int) __res.GetLong();
			}
			SysJsonData __msg = __jsonData.Pickout("msg");
			// msg and stat pass false as Verify's last argument, as do banners and tickers below;
			// the other nine keys pass true.
			if (SysJsonUtil.Verify("SimJsonGachaLineup.msg", ref __msg, SysJsonType.String, false)) {
				__data.msg = __msg.GetString();
			}
			SysJsonData __stat = __jsonData.Pickout("stat");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.stat", ref __stat, SysJsonType.Long, false)) {
				__data.stat = (int) __stat.GetLong();
			}
			SysJsonData __hash = __jsonData.Pickout("hash");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.hash", ref __hash, SysJsonType.String, true)) {
				__data.hash = __hash.GetString();
			}
			SysJsonData __gachaLineup = __jsonData.Pickout("gachaLineup");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.gachaLineup", ref __gachaLineup, SysJsonType.List, true)) {
				// Every list here is rebuilt the same way: an array sized to the JSON Count and
				// filled by index, so JSON element k becomes array element k.
				__data.gachaLineup = new SimJsonGachaLineupData[__gachaLineup.Count];
				for (int __cur_id = 0; __cur_id < __gachaLineup.Count; ++__cur_id) {
					__data.gachaLineup[__cur_id] = SimJsonGachaLineupDataSerializer.DeserializeJsonData(__gachaLineup[__cur_id]);
				}
			}
			SysJsonData __ticket = __jsonData.Pickout("ticket");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.ticket", ref __ticket, SysJsonType.Long, true)) {
				__data.ticket = (int) __ticket.GetLong();
			}
			SysJsonData __fp = __jsonData.Pickout("fp");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.fp", ref __fp, SysJsonType.Long, true)) {
				__data.fp = (int) __fp.GetLong();
			}
			SysJsonData __competition = __jsonData.Pickout("competition");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.competition", ref __competition, SysJsonType.Long, true)) {
				__data.competition = (int) __competition.GetLong();
			}
			SysJsonData __tradeLineup = __jsonData.Pickout("tradeLineup");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tradeLineup", ref __tradeLineup, SysJsonType.List, true)) {
				__data.tradeLineup = new SimJsonTradeLineupData[__tradeLineup.Count];
				for (int __cur_id = 0; __cur_id < __tradeLineup.Count; ++__cur_id) {
					__data.tradeLineup[__cur_id] = SimJsonTradeLineupDataSerializer.DeserializeJsonData(__tradeLineup[__cur_id]);
				}
			}
			SysJsonData __tradeBanner = __jsonData.Pickout("tradeBanner");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tradeBanner", ref __tradeBanner, SysJsonType.List, true)) {
				__data.tradeBanner = new SimJsonTradeBannerData[__tradeBanner.Count];
				for (int __cur_id = 0; __cur_id < __tradeBanner.Count; ++__cur_id) {
					__data.tradeBanner[__cur_id] = SimJsonTradeBannerDataSerializer.DeserializeJsonData(__tradeBanner[__cur_id]);
				}
			}
			SysJsonData __banners = __jsonData.Pickout("banners");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.banners", ref __banners, SysJsonType.List, false)) {
				__data.banners = new SimJsonBannerData[__banners.Count];
				for (int __cur_id = 0; __cur_id < __banners.Count; ++__cur_id) {
					__data.banners[__cur_id] = SimJsonBannerDataSerializer.DeserializeJsonData(__banners[__cur_id]);
				}
			}
			SysJsonData __medal = __jsonData.Pickout("medal");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.medal", ref __medal, SysJsonType.Long, true)) {
				__data.medal = (int) __medal.GetLong();
			}
			SysJsonData __tickers = __jsonData.Pickout("tickers");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tickers", ref __tickers, SysJsonType.List, false)) {
				__data.tickers = new string[__tickers.Count];
				for (int __cur_id = 0; __cur_id < __tickers.Count; ++__cur_id) {
					// Only the list as a whole goes through Verify; each element is read straight
					// with GetString.
					__data.tickers[__cur_id] = __tickers[__cur_id].GetString();
				}
			}
			// Called after all thirteen Pickout calls, on the object they were taken from.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaLineup", __jsonData);
			return __data;
		}
		public static SysJsonData SerializeJsonData(SimJsonGachaLineup __data) {
			// Keys are written in the order they are read; ints widen to long without loss.
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["res"] = (long) __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long) __data.stat;
			__jsonData["hash"] = __data.hash;
			{
				// Each list key gets one Add per array element, in array order; zero-length arrays
				// add nothing.
				foreach (SimJsonGachaLineupData __cur_data in __data.gachaLineup) {
					__jsonData["gachaLineup"].Add(SimJsonGachaLineupDataSerializer.SerializeJsonData(__cur_data));
				}
			}
			__jsonData["ticket"] = (long) __data.ticket;
			__jsonData["fp"] = (long) __data.fp;
			__jsonData["competition"] = (long) __data.competition;
			{
				foreach (SimJsonTradeLineupData __cur_data in __data.tradeLineup) {
					__jsonData["tradeLineup"].Add(SimJsonTradeLineupDataSerializer.SerializeJsonData(__cur_data));
				}
			}
			{
				foreach (SimJsonTradeBannerData __cur_data in __data.tradeBanner) {
					__jsonData["tradeBanner"].Add(SimJsonTradeBannerDataSerializer.SerializeJsonData(__cur_data));
				}
			}
			{
				foreach (SimJsonBannerData __cur_data in __data.banners) {
					__jsonData["banners"].Add(SimJsonBannerDataSerializer.SerializeJsonData(__cur_data));
				}
			}
			__jsonData["medal"] = (long) __data.medal;
			{
				foreach (string __cur_data in __data.tickers) {
					// Ticker strings are added as they are, with no nested serializer.
					__jsonData["tickers"].Add(__cur_data);
				}
			}
			return __jsonData;
		}
	}
}
