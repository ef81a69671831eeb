using DRAROTEC;
namespace Simulation {
	/// <summary>
	/// Converts the lineup reply between JSON and SimJsonGachaLineup.
	/// </summary>
	public class SimJsonGachaLineupSerializer {

		public SimJsonGachaLineupSerializer() {
		}

		public static SimJsonGachaLineup Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGachaLineup __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Reads res, msg and stat first; the request class reads these back through GetResCode,
		/// GetErrorMessage and GetResStatus.
		/// </summary>
		public static SimJsonGachaLineup DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonGachaLineup __data = new SimJsonGachaLineup();
			SysJsonData __data_18 = __jsonData.Pickout("res");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.res", ref __data_18, SysJsonType.Long, true)) {
				__data.res = (int) __data_18.GetLong();
			}
			SysJsonData __data_3 = __jsonData.Pickout("msg");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.msg", ref __data_3, SysJsonType.String, false)) {
				__data.msg = __data_3.GetString();
			}
			SysJsonData __data_11 = __jsonData.Pickout("stat");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.stat", ref __data_11, SysJsonType.Long, false)) {
				__data.stat = (int) __data_11.GetLong();
			}
			SysJsonData __data_27 = __jsonData.Pickout("hash");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.hash", ref __data_27, SysJsonType.String, true)) {
				__data.hash = __data_27.GetString();
			}
			SysJsonData __data_35 = __jsonData.Pickout("gachaLineup");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.gachaLineup", ref __data_35, SysJsonType.List, true)) {
				// The array is sized from the JSON list. An empty list gives an empty array, and
				// an element that fails its own checks is still stored.
				__data.gachaLineup = new SimJsonGachaLineupData[__data_35.Count];
				for (int __cur_id = 0; __cur_id < __data_35.Count; ++__cur_id) {
					__data.gachaLineup[__cur_id] = SimJsonGachaLineupDataSerializer.DeserializeJsonData(__data_35[__cur_id]);
				}
			}
			SysJsonData __data_45 = __jsonData.Pickout("ticket");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.ticket", ref __data_45, SysJsonType.Long, true)) {
				__data.ticket = (int) __data_45.GetLong();
			}
			SysJsonData __data_53 = __jsonData.Pickout("fp");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.fp", ref __data_53, SysJsonType.Long, true)) {
				__data.fp = (int) __data_53.GetLong();
			}
			SysJsonData __data_60 = __jsonData.Pickout("competition");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.competition", ref __data_60, SysJsonType.Long, true)) {
				__data.competition = (int) __data_60.GetLong();
			}
			SysJsonData __data_67 = __jsonData.Pickout("tradeLineup");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tradeLineup", ref __data_67, SysJsonType.List, true)) {
				__data.tradeLineup = new SimJsonTradeLineupData[__data_67.Count];
				for (int __cur_id = 0; __cur_id < __data_67.Count; ++__cur_id) {
					__data.tradeLineup[__cur_id] = SimJsonTradeLineupDataSerializer.DeserializeJsonData(__data_67[__cur_id]);
				}
			}
			SysJsonData __data_77 = __jsonData.Pickout("tradeBanner");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tradeBanner", ref __data_77, SysJsonType.List, true)) {
				__data.tradeBanner = new SimJsonTradeBannerData[__data_77.Count];
				for (int __cur_id = 0; __cur_id < __data_77.Count; ++__cur_id) {
					__data.tradeBanner[__cur_id] = SimJsonTradeBannerDataSerializer.DeserializeJsonData(__data_77[__cur_id]);
				}
			}
			SysJsonData __data_86 = __jsonData.Pickout("banners");
			// Unlike the other lists, banners is passed to Verify with false as its last argument.
			// If the check fails, the array stays empty.
			if (SysJsonUtil.Verify("SimJsonGachaLineup.banners", ref __data_86, SysJsonType.List, false)) {
				__data.banners = new SimJsonBannerData[__data_86.Count];
				for (int __cur_id = 0; __cur_id < __data_86.Count; ++__cur_id) {
					__data.banners[__cur_id] = SimJsonBannerDataSerializer.DeserializeJsonData(__data_86[__cur_id]);
				}
			}
			SysJsonData __data_95 = __jsonData.Pickout("medal");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.medal", ref __data_95, SysJsonType.Long, true)) {
				__data.medal = (int) __data_95.GetLong();
			}
			SysJsonData __data_102 = __jsonData.Pickout("tickers");
			if (SysJsonUtil.Verify("SimJsonGachaLineup.tickers", ref __data_102, SysJsonType.List, false)) {
				// Each ticker is read with GetString without a per-element type check.
				__data.tickers = new string[__data_102.Count];
				for (int __cur_id = 0; __cur_id < __data_102.Count; ++__cur_id) {
					__data.tickers[__cur_id] = __data_102[__cur_id].GetString();
				}
			}
			// Called last so that it inspects only the keys the reads above did not consume.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaLineup", __jsonData);
			return __data;
		}
		/// <summary>
		/// Each list key is created by Add calls inside a loop, so nothing in this method writes a
		/// list key when its array is empty.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonGachaLineup __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["res"] = (long) __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long) __data.stat;
			__jsonData["hash"] = __data.hash;
			{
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
					__jsonData["tickers"].Add(__cur_data);
				}
			}
			return __jsonData;
		}
	}
}
