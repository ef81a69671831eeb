/*
 * Models a two-field record, a banner id and a scenario string, and maps it between JSON text,
 * SysJsonData and objects, checking the input for any keys beyond these two.
 */
using System;

namespace Simulation
{
	public class SimJsonCompeEventBegin
	{
		public int bannerId;
		/// <summary>
		/// Starts empty rather than null, so a scenario that was never read still converts as an
		/// empty string.
		/// </summary>
		public string scenario = string.Empty;

	} // class SimJsonCompeEventBegin

	public class SimJsonCompeEventBeginSerializer
	{
		public static SimJsonCompeEventBegin Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeEventBeginSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeEventBegin __data)
		{
			return SimJsonCompeEventBeginSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Both keys pass true as Verify's last argument, and if either check fails the field keeps
		/// 0 or the empty string.
		/// </summary>
		public static SimJsonCompeEventBegin DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeEventBegin __data = new SimJsonCompeEventBegin();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("bannerId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventBegin.bannerId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.bannerId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("scenario");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventBegin.scenario", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.scenario = __node.GetString();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeEventBegin", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeEventBegin __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["bannerId"] = (DRAROTEC.SysJsonData)(long)__data.bannerId;
			__jsonData["scenario"] = (DRAROTEC.SysJsonData)__data.scenario;
			return __jsonData;
		}

	} // class SimJsonCompeEventBeginSerializer

} // namespace Simulation
