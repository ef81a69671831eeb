/*
 * Defines the competition solo battle result response and its serializer. DeserializeJsonData
 * picks out res, msg and stat plus the nested questResult and compeResult objects. It verifies
 * each one's type and then checks the leftover object. SerializeJsonData writes the same five keys
 * back, and the text methods wrap both with parsing and pretty printing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeSoloBattleResult
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		/// <summary>
		/// The nested result objects start as fresh instances, so they are non-null even when
		/// deserialization leaves them unset.
		/// </summary>
		public SimJsonQuestResultData questResult = new SimJsonQuestResultData();
		public SimJsonCompeResultData compeResult = new SimJsonCompeResultData();
	}	// class SimJsonCompeSoloBattleResult

	public class SimJsonCompeSoloBattleResultSerializer
	{
		// JSONテキストデシリアライズ
		public static SimJsonCompeSoloBattleResult Deserialize(string __jsonText)
		{
			SysJsonData jdata = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jdata);
		}

		// JSONテキストシリアライズ
		public static string Serialize(SimJsonCompeSoloBattleResult __data)
		{
			return SerializeJsonData(__data).ToString(/*__pretty_print:*/ true, /*__visible_unprintable:*/ true);
		}

		// SysJsonDataデシリアライズ
		public static SimJsonCompeSoloBattleResult DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonCompeSoloBattleResult result = new SimJsonCompeSoloBattleResult();

			SysJsonData jres = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleResult.res", ref jres, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// The long is narrowed to int, so a value outside the int range wraps in an
				// unchecked context.
				result.res = (int)jres.GetLong();
			}
			SysJsonData jmsg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleResult.msg", ref jmsg, /*__requireType:*/ SysJsonType.String, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.msg = jmsg.GetString();
			}
			SysJsonData jstat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleResult.stat", ref jstat, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.stat = (int)jstat.GetLong();
			}
			SysJsonData jquestResult = __jsonData.Pickout("questResult");
			// Both nested objects are required here, unlike res; when Verify returns false, the
			// instance built by the class stays in place.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleResult.questResult", ref jquestResult, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.questResult = SimJsonQuestResultDataSerializer.DeserializeJsonData(jquestResult);
			}
			SysJsonData jcompeResult = __jsonData.Pickout("compeResult");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleResult.compeResult", ref jcompeResult, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.compeResult = SimJsonCompeResultDataSerializer.DeserializeJsonData(jcompeResult);
			}

			// The leftover check comes after every Pickout, so a field added to this type needs
			// its Pickout above this call.
			SysJsonUtil.VerifyEmptyObject("SimJsonCompeSoloBattleResult", __jsonData);
			return result;
		}

		// SysJsonDataシリアライズ
		public static SysJsonData SerializeJsonData(SimJsonCompeSoloBattleResult __data)
		{
			SysJsonData jresult = SysJsonData.CreateDictionary();

			jresult["res"] = __data.res;
			jresult["msg"] = __data.msg;
			jresult["stat"] = __data.stat;
			// The nested objects go straight to their serializers, which depends on the non-null
			// instances the class creates.
			jresult["questResult"] = SimJsonQuestResultDataSerializer.SerializeJsonData(__data.questResult);
			jresult["compeResult"] = SimJsonCompeResultDataSerializer.SerializeJsonData(__data.compeResult);
			return jresult;
		}
	}	// class SimJsonCompeSoloBattleResultSerializer

}	// namespace Simulation
