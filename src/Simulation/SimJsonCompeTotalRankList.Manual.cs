/*
 * Defines the competition total ranking response and its serializer. The response holds a point
 * total, a friend rank and an overall rank, a friend count, and two ranked player lists.
 * DeserializeJsonData reads each key with Pickout and Verify, narrows the numbers to int, and
 * builds both arrays item by item through SimJsonCompeRankPlayerDataSerializer. It then checks the
 * leftover object. SerializeJsonData writes every key back, and the text methods wrap these with
 * parsing and pretty printing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeTotalRankList
	{
		public int res;
		public int stat;
		public int point;
		public int friendRank;
		public int friendNum;
		public int totalRank;
		public string msg = string.Empty;
		/// <summary>
		/// Both lists default to zero-length arrays, so a response without them still yields empty,
		/// non-null lists.
		/// </summary>
		public SimJsonCompeRankPlayerData[] friendRankList = new SimJsonCompeRankPlayerData[0];
		public SimJsonCompeRankPlayerData[] totalRankList = new SimJsonCompeRankPlayerData[0];
	}	// class SimJsonCompeTotalRankList

	public class SimJsonCompeTotalRankListSerializer
	{
		// JSONテキストデシリアライズ
		public static SimJsonCompeTotalRankList Deserialize(string __jsonText)
		{
			SysJsonData jdata = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jdata);
		}

		// JSONテキストシリアライズ
		public static string Serialize(SimJsonCompeTotalRankList __data)
		{
			return SerializeJsonData(__data).ToString(/*__pretty_print:*/ true, /*__visible_unprintable:*/ true);
		}

		// SysJsonDataデシリアライズ
		public static SimJsonCompeTotalRankList DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonCompeTotalRankList result = new SimJsonCompeTotalRankList();

			SysJsonData jres = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.res", ref jres, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.res = (int)jres.GetLong();
			}
			SysJsonData jmsg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.msg", ref jmsg, /*__requireType:*/ SysJsonType.String, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.msg = jmsg.GetString();
			}
			SysJsonData jstat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.stat", ref jstat, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.stat = (int)jstat.GetLong();
			}
			SysJsonData jpoint = __jsonData.Pickout("point");
			// Only msg and stat are required; point, the ranks and friendNum are optional and stay
			// 0 when absent, so after loading a 0 cannot be told apart from a missing key.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.point", ref jpoint, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// Each long is narrowed to int; in an unchecked context a point of 2147483648
				// would wrap to -2147483648.
				result.point = (int)jpoint.GetLong();
			}
			SysJsonData jfriendRank = __jsonData.Pickout("friendRank");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.friendRank", ref jfriendRank, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.friendRank = (int)jfriendRank.GetLong();
			}
			SysJsonData jfriendNum = __jsonData.Pickout("friendNum");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.friendNum", ref jfriendNum, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.friendNum = (int)jfriendNum.GetLong();
			}
			SysJsonData jfriendRankList = __jsonData.Pickout("friendRankList");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.friendRankList", ref jfriendRankList, /*__requireType:*/ SysJsonType.List, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// Friend and total lists are built the same way: the array length equals the
				// list's Count, and index i holds the i-th item.
				result.friendRankList = new SimJsonCompeRankPlayerData[jfriendRankList.Count];
				for(var jfriendRankListIdx = 0; jfriendRankListIdx < jfriendRankList.Count; jfriendRankListIdx++) {
					result.friendRankList[jfriendRankListIdx] = SimJsonCompeRankPlayerDataSerializer.DeserializeJsonData(jfriendRankList[jfriendRankListIdx]);
				}
			}
			SysJsonData jtotalRank = __jsonData.Pickout("totalRank");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.totalRank", ref jtotalRank, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.totalRank = (int)jtotalRank.GetLong();
			}
			SysJsonData jtotalRankList = __jsonData.Pickout("totalRankList");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTotalRankList.totalRankList", ref jtotalRankList, /*__requireType:*/ SysJsonType.List, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.totalRankList = new SimJsonCompeRankPlayerData[jtotalRankList.Count];
				for(var jtotalRankListIdx = 0; jtotalRankListIdx < jtotalRankList.Count; jtotalRankListIdx++) {
					result.totalRankList[jtotalRankListIdx] = SimJsonCompeRankPlayerDataSerializer.DeserializeJsonData(jtotalRankList[jtotalRankListIdx]);
				}
			}

			// The leftover check follows every Pickout, so the Pickout for any new key must go
			// above it.
			SysJsonUtil.VerifyEmptyObject("SimJsonCompeTotalRankList", __jsonData);
			return result;
		}

		// SysJsonDataシリアライズ
		public static SysJsonData SerializeJsonData(SimJsonCompeTotalRankList __data)
		{
			SysJsonData jresult = SysJsonData.CreateDictionary();

			jresult["res"] = __data.res;
			jresult["msg"] = __data.msg;
			jresult["stat"] = __data.stat;
			// Scalars are written even when they were absent on input, appearing as 0.
			jresult["point"] = __data.point;
			jresult["friendRank"] = __data.friendRank;
			jresult["friendNum"] = __data.friendNum;
			// Both lists are appended element by element in array order; an empty array adds
			// nothing, and a null array would throw NullReferenceException in foreach.
			foreach(SimJsonCompeRankPlayerData it in __data.friendRankList) {
				jresult["friendRankList"].Add(SimJsonCompeRankPlayerDataSerializer.SerializeJsonData(it));
			}
			jresult["totalRank"] = __data.totalRank;
			foreach(SimJsonCompeRankPlayerData it in __data.totalRankList) {
				jresult["totalRankList"].Add(SimJsonCompeRankPlayerDataSerializer.SerializeJsonData(it));
			}
			return jresult;
		}
	}	// class SimJsonCompeTotalRankListSerializer

}	// namespace Simulation
