/*
 * Converts the daily rank list response between JSON text, a parsed SysJsonData tree and a
 * SimJsonCompeDailyRankList object. Deserialize parses the text and hands the tree to
 * DeserializeJsonData, which takes out each known key with Pickout, checks its type with
 * SysJsonUtil.Verify, copies it into a new object and then passes what is left to
 * VerifyEmptyObject. Serialize goes the other way through SerializeJsonData, which builds a
 * dictionary of the same keys and renders it with ToString. In both directions, entries of the two
 * player lists are handed one at a time to SimJsonCompeRankPlayerDataSerializer.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Converts SimJsonCompeDailyRankList to and from JSON text.
	/// </summary>
	public class SimJsonCompeDailyRankListSerializer
	{
		/// <summary>
		/// The class keeps no state, so parsing is left to SysJsonData and all field work to
		/// DeserializeJsonData.
		/// </summary>
		public static SimJsonCompeDailyRankList Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonCompeDailyRankList __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		/// <summary>
		/// The keys are picked out in the same order as they are written out below.
		/// </summary>
		public static SimJsonCompeDailyRankList DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeDailyRankList __data = new SimJsonCompeDailyRankList ();
			DRAROTEC.SysJsonData res = __jsonData.Pickout ("res");
			// When Verify returns false, the field is not assigned and keeps the value the new
			// object started with.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.res", ref res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				// The long is cast to int without a range check, so a value beyond int range
				// wraps: for example, 2147483648 becomes -2147483648. The same applies to point,
				// friendRank, friendNum and totalRank.
				__data.res = (int)res.GetLong ();
			}
			DRAROTEC.SysJsonData msg = __jsonData.Pickout ("msg");
			// msg and stat pass false as the fourth argument of Verify, while every other key here
			// passes true.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.msg", ref msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				__data.msg = msg.GetString ();
			}
			DRAROTEC.SysJsonData stat = __jsonData.Pickout ("stat");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.stat", ref stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				__data.stat = (int)stat.GetLong ();
			}
			DRAROTEC.SysJsonData point = __jsonData.Pickout ("point");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.point", ref point, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.point = (int)point.GetLong ();
			}
			DRAROTEC.SysJsonData friendRank = __jsonData.Pickout ("friendRank");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.friendRank", ref friendRank, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.friendRank = (int)friendRank.GetLong ();
			}
			DRAROTEC.SysJsonData friendNum = __jsonData.Pickout ("friendNum");
			// friendNum is read on its own and is not checked against the length of
			// friendRankList.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.friendNum", ref friendNum, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.friendNum = (int)friendNum.GetLong ();
			}
			DRAROTEC.SysJsonData friendRankList = __jsonData.Pickout ("friendRankList");
			// A list with no entries gives an array of length 0, the same result as when the check
			// fails.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.friendRankList", ref friendRankList, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// The array is sized from the list's Count, so 3 entries give indexes 0 to 2, and
				// each slot is built from the entry at the same index.
				__data.friendRankList = new SimJsonCompeRankPlayerData[friendRankList.Count];
				for (int i = 0; i < friendRankList.Count; ++i)
				{
					__data.friendRankList[i] = SimJsonCompeRankPlayerDataSerializer.DeserializeJsonData (friendRankList[i]);
				}
			}
			DRAROTEC.SysJsonData totalRank = __jsonData.Pickout ("totalRank");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.totalRank", ref totalRank, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.totalRank = (int)totalRank.GetLong ();
			}
			DRAROTEC.SysJsonData totalRankList = __jsonData.Pickout ("totalRankList");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeDailyRankList.totalRankList", ref totalRankList, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				__data.totalRankList = new SimJsonCompeRankPlayerData[totalRankList.Count];
				for (int i = 0; i < totalRankList.Count; ++i)
				{
					__data.totalRankList[i] = SimJsonCompeRankPlayerDataSerializer.DeserializeJsonData (totalRankList[i]);
				}
			}
			// Runs after the last Pickout so that only keys with no matching field are left for
			// it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonCompeDailyRankList", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonCompeDailyRankList __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			// Each int is widened to long before it is stored, which reverses the cast on reading,
			// so in-range values come back unchanged.
			__jsonData["res"] = ((long)__data.res);
			__jsonData["msg"] = (__data.msg);
			__jsonData["stat"] = ((long)__data.stat);
			__jsonData["point"] = ((long)__data.point);
			__jsonData["friendRank"] = ((long)__data.friendRank);
			__jsonData["friendNum"] = ((long)__data.friendNum);
			// When friendRankList is empty no key is written, while friendRank and friendNum are
			// always written.
			foreach(SimJsonCompeRankPlayerData friendRankList in __data.friendRankList)
			{
				// friendRankList must not be null, because foreach over a null array throws;
				// elements are serialized and added in array order.
				__jsonData["friendRankList"].Add (SimJsonCompeRankPlayerDataSerializer.SerializeJsonData (friendRankList));
			}
			__jsonData["totalRank"] = ((long)__data.totalRank);
			foreach(SimJsonCompeRankPlayerData totalRankList in __data.totalRankList)
			{
				// totalRankList has the same non-null requirement and keeps the same element
				// order.
				__jsonData["totalRankList"].Add (SimJsonCompeRankPlayerDataSerializer.SerializeJsonData (totalRankList));
			}
			return __jsonData;
		}
	}
}
