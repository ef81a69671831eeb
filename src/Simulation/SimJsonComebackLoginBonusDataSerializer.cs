/*
 * Converts SimJsonComebackLoginBonusData to and from JSON. Deserialize parses the text and
 * delegates to DeserializeJsonData. That method reads each of the eight keys with Pickout, checks
 * it with SysJsonUtil.Verify, and assigns it only on success; otherwise the class defaults (zero,
 * empty string, empty array) stay. The two reward lists are converted through
 * SimJsonRewardDataSerializer in both directions. Serialize builds a dictionary with
 * SerializeJsonData and renders it with ToString.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonComebackLoginBonusDataSerializer
	{
		/// <summary>
		/// Parses the text into a SysJsonData tree first; checking of the individual fields happens
		/// in DeserializeJsonData.
		/// </summary>
		public static SimJsonComebackLoginBonusData Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonComebackLoginBonusData __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		public static SimJsonComebackLoginBonusData DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonComebackLoginBonusData __data = new SimJsonComebackLoginBonusData ();
			DRAROTEC.SysJsonData banner = __jsonData.Pickout ("banner");
			// Every key here passes true as Verify's fourth argument. Numbers arrive as long and
			// are narrowed with (int), which in the default unchecked context keeps the low 32
			// bits.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.banner", ref banner, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.banner = (int)banner.GetLong ();
			}
			DRAROTEC.SysJsonData bg = __jsonData.Pickout ("bg");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.bg", ref bg, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.bg = (int)bg.GetLong ();
			}
			DRAROTEC.SysJsonData period = __jsonData.Pickout ("period");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.period", ref period, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				__data.period = period.GetString ();
			}
			DRAROTEC.SysJsonData title = __jsonData.Pickout ("title");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.title", ref title, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				__data.title = title.GetString ();
			}
			DRAROTEC.SysJsonData loginDays = __jsonData.Pickout ("loginDays");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.loginDays", ref loginDays, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.loginDays = (int)loginDays.GetLong ();
			}
			DRAROTEC.SysJsonData remainDays = __jsonData.Pickout ("remainDays");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.remainDays", ref remainDays, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.remainDays = (int)remainDays.GetLong ();
			}
			DRAROTEC.SysJsonData todayRewards = __jsonData.Pickout ("todayRewards");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.todayRewards", ref todayRewards, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// Replaces the empty default array with one of exactly Count slots; element i of
				// the JSON list becomes element i of the array.
				__data.todayRewards = new SimJsonRewardData[todayRewards.Count];
				for (int i = 0; i < todayRewards.Count; ++i)
				{
					__data.todayRewards[i] = SimJsonRewardDataSerializer.DeserializeJsonData (todayRewards[i]);
				}
			}
			DRAROTEC.SysJsonData tomorrowRewards = __jsonData.Pickout ("tomorrowRewards");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComebackLoginBonusData.tomorrowRewards", ref tomorrowRewards, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				__data.tomorrowRewards = new SimJsonRewardData[tomorrowRewards.Count];
				for (int i = 0; i < tomorrowRewards.Count; ++i)
				{
					__data.tomorrowRewards[i] = SimJsonRewardDataSerializer.DeserializeJsonData (tomorrowRewards[i]);
				}
			}
			// Called last, after every expected key has been picked out of __jsonData.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonComebackLoginBonusData", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonComebackLoginBonusData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			// The int fields are widened to long, the type the deserializer reads back with
			// GetLong, so a value like -5 round-trips unchanged.
			__jsonData["banner"] = ((long)__data.banner);
			__jsonData["bg"] = ((long)__data.bg);
			__jsonData["period"] = (__data.period);
			__jsonData["title"] = (__data.title);
			__jsonData["loginDays"] = ((long)__data.loginDays);
			__jsonData["remainDays"] = ((long)__data.remainDays);
			// Rewards are added one by one. An empty array adds nothing under the key, and a null
			// array makes foreach throw.
			foreach(SimJsonRewardData todayRewards in __data.todayRewards)
			{
				__jsonData["todayRewards"].Add (SimJsonRewardDataSerializer.SerializeJsonData (todayRewards));
			}
			foreach(SimJsonRewardData tomorrowRewards in __data.tomorrowRewards)
			{
				__jsonData["tomorrowRewards"].Add (SimJsonRewardDataSerializer.SerializeJsonData (tomorrowRewards));
			}
			return __jsonData;
		}
	}
}
