/*
 * Defines the competition top response and its serializer. The response gathers ranking reports,
 * event start and event info, battle history, hunter rank info, quest data and rule data.
 * Deserialization picks out each key and verifies its type and whether it is required. It copies
 * scalars, fills the ranking report array item by item, passes every nested dictionary to that
 * type's serializer, and then checks the leftover object. Serialization writes all keys back into
 * a new dictionary, and the text methods wrap the tree conversions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeTop
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		/// <summary>
		/// Every reference field starts non-null: the array as a zero-length array and the nested
		/// objects as fresh instances. SerializeJsonData can therefore iterate and pass them
		/// without null checks, unless a caller sets one to null.
		/// </summary>
		public SimJsonCompeRankingReport[] rankingReport = new SimJsonCompeRankingReport[0];
		public SimJsonCompeEventBegin eventBegin = new SimJsonCompeEventBegin();
		public SimJsonCompeBattleHistory battleHistory = new SimJsonCompeBattleHistory();
		public SimJsonCompeEventInfo eventInfo = new SimJsonCompeEventInfo();
		public SimJsonCompeHunterRankInfo hunterRankInfo = new SimJsonCompeHunterRankInfo();
		public SimJsonQuestData questData = new SimJsonQuestData();
		public SimJsonCompeRuleData compeRuleData = new SimJsonCompeRuleData();
	}	// class SimJsonCompeTop

	public class SimJsonCompeTopSerializer
	{
		// JSONテキストデシリアライズ
		public static SimJsonCompeTop Deserialize(string __jsonText)
		{
			SysJsonData jdata = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jdata);
		}

		// JSONテキストシリアライズ
		public static string Serialize(SimJsonCompeTop __data)
		{
			return SerializeJsonData(__data).ToString(/*__pretty_print:*/ true, /*__visible_unprintable:*/ true);
		}

		// SysJsonDataデシリアライズ
		public static SimJsonCompeTop DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonCompeTop result = new SimJsonCompeTop();

			SysJsonData jres = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.res", ref jres, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// The narrowing cast keeps only the low 32 bits in an unchecked context, so a res
				// above int.MaxValue becomes a wrapped value.
				result.res = (int)jres.GetLong();
			}
			SysJsonData jmsg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.msg", ref jmsg, /*__requireType:*/ SysJsonType.String, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.msg = jmsg.GetString();
			}
			SysJsonData jstat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.stat", ref jstat, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.stat = (int)jstat.GetLong();
			}
			SysJsonData jrankingReport = __jsonData.Pickout("rankingReport");
			// rankingReport, eventBegin and eventInfo are required, while battleHistory,
			// hunterRankInfo, questData and compeRuleData are optional; any that fails Verify
			// keeps its default.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.rankingReport", ref jrankingReport, /*__requireType:*/ SysJsonType.List, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// The array is sized from the list's Count and filled in order by
				// SimJsonCompeRankingReportSerializer; a list of three items yields a
				// three-element array at indices 0 to 2.
				result.rankingReport = new SimJsonCompeRankingReport[jrankingReport.Count];
				for(var jrankingReportIdx = 0; jrankingReportIdx < jrankingReport.Count; jrankingReportIdx++) {
					result.rankingReport[jrankingReportIdx] = SimJsonCompeRankingReportSerializer.DeserializeJsonData(jrankingReport[jrankingReportIdx]);
				}
			}
			SysJsonData jeventBegin = __jsonData.Pickout("eventBegin");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.eventBegin", ref jeventBegin, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.eventBegin = SimJsonCompeEventBeginSerializer.DeserializeJsonData(jeventBegin);
			}
			SysJsonData jbattleHistory = __jsonData.Pickout("battleHistory");
			// An absent or non-dictionary battleHistory leaves the fresh default instance, not
			// null.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.battleHistory", ref jbattleHistory, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.battleHistory = SimJsonCompeBattleHistorySerializer.DeserializeJsonData(jbattleHistory);
			}
			SysJsonData jeventInfo = __jsonData.Pickout("eventInfo");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.eventInfo", ref jeventInfo, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.eventInfo = SimJsonCompeEventInfoSerializer.DeserializeJsonData(jeventInfo);
			}
			SysJsonData jhunterRankInfo = __jsonData.Pickout("hunterRankInfo");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.hunterRankInfo", ref jhunterRankInfo, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.hunterRankInfo = SimJsonCompeHunterRankInfoSerializer.DeserializeJsonData(jhunterRankInfo);
			}
			SysJsonData jquestData = __jsonData.Pickout("questData");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.questData", ref jquestData, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.questData = SimJsonQuestDataSerializer.DeserializeJsonData(jquestData);
			}
			SysJsonData jcompeRuleData = __jsonData.Pickout("compeRuleData");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeTop.compeRuleData", ref jcompeRuleData, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.compeRuleData = SimJsonCompeRuleDataSerializer.DeserializeJsonData(jcompeRuleData);
			}

			// This check must stay after the last Pickout; a field added below it would be seen as
			// left over.
			SysJsonUtil.VerifyEmptyObject("SimJsonCompeTop", __jsonData);
			return result;
		}

		// SysJsonDataシリアライズ
		public static SysJsonData SerializeJsonData(SimJsonCompeTop __data)
		{
			SysJsonData jresult = SysJsonData.CreateDictionary();

			jresult["res"] = __data.res;
			jresult["msg"] = __data.msg;
			jresult["stat"] = __data.stat;
			// With the zero-length default array, this loop adds nothing under rankingReport.
			foreach(SimJsonCompeRankingReport it in __data.rankingReport) {
				jresult["rankingReport"].Add(SimJsonCompeRankingReportSerializer.SerializeJsonData(it));
			}
			jresult["eventBegin"] = SimJsonCompeEventBeginSerializer.SerializeJsonData(__data.eventBegin);
			// Optional objects are still always written, so an absent battleHistory on input comes
			// back as its default instance on output.
			jresult["battleHistory"] = SimJsonCompeBattleHistorySerializer.SerializeJsonData(__data.battleHistory);
			jresult["eventInfo"] = SimJsonCompeEventInfoSerializer.SerializeJsonData(__data.eventInfo);
			jresult["hunterRankInfo"] = SimJsonCompeHunterRankInfoSerializer.SerializeJsonData(__data.hunterRankInfo);
			jresult["questData"] = SimJsonQuestDataSerializer.SerializeJsonData(__data.questData);
			jresult["compeRuleData"] = SimJsonCompeRuleDataSerializer.SerializeJsonData(__data.compeRuleData);
			return jresult;
		}
	}	// class SimJsonCompeTopSerializer

}	// namespace Simulation
