/*
 * Converts the competition solo battle parameter response between JSON text, a SysJsonData tree
 * and a SimJsonCompeSoloBattleParameter object. Deserialize parses the text and passes the tree to
 * DeserializeJsonData. That method takes each known key out with Pickout and checks its type with
 * SysJsonUtil.Verify. It then copies scalars, hands nested objects and list items to their own
 * serializers, and checks the leftover object with VerifyEmptyObject. Serialize goes the other
 * way: SerializeJsonData builds a dictionary with the same keys, which is then printed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeSoloBattleParameterSerializer
	{
		// JSONテキストデシリアライズ
		public static SimJsonCompeSoloBattleParameter Deserialize(string __jsonText)
		{
			SysJsonData jdata = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jdata);
		}

		// JSONテキストシリアライズ
		public static string Serialize(SimJsonCompeSoloBattleParameter __data)
		{
			// Both printing flags are passed as true, so the text comes out pretty-printed with
			// unprintable characters made visible.
			return SerializeJsonData(__data).ToString(/*__pretty_print:*/ true, /*__visible_unprintable:*/ true);
		}

		// SysJsonDataデシリアライズ
		public static SimJsonCompeSoloBattleParameter DeserializeJsonData(SysJsonData __jsonData)
		{
			// Deserialization starts from a default-constructed object, so any field whose key
			// fails Verify keeps the value the class gives it.
			SimJsonCompeSoloBattleParameter result = new SimJsonCompeSoloBattleParameter();

			SysJsonData jres = __jsonData.Pickout("res");
			// res is marked optional while msg and stat below are required; the bounds passed span
			// the whole double range, so they set no narrower range than double itself.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.res", ref jres, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// The long is narrowed to int; in an unchecked context a value outside the int
				// range wraps, for example 4294967297 becomes 1.
				result.res = (int)jres.GetLong();
			}
			SysJsonData jmsg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.msg", ref jmsg, /*__requireType:*/ SysJsonType.String, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.msg = jmsg.GetString();
			}
			SysJsonData jstat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.stat", ref jstat, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ false, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.stat = (int)jstat.GetLong();
			}
			SysJsonData jbattleParameter = __jsonData.Pickout("battleParameter");
			// The nested dictionary is passed whole to SimJsonBattleParameterDataSerializer; if
			// the key is absent or not a dictionary, battleParameter keeps its default.
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.battleParameter", ref jbattleParameter, /*__requireType:*/ SysJsonType.Dictionary, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(jbattleParameter);
			}
			SysJsonData jbattlePlayer = __jsonData.Pickout("battlePlayer");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.battlePlayer", ref jbattlePlayer, /*__requireType:*/ SysJsonType.List, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				// The array is sized to the JSON list's Count and filled index by index, so
				// element order matches the list and an empty list gives a zero-length array.
				result.battlePlayer = new SimJsonBattlePlayerData[jbattlePlayer.Count];
				for(var jbattlePlayerIdx = 0; jbattlePlayerIdx < jbattlePlayer.Count; jbattlePlayerIdx++) {
					result.battlePlayer[jbattlePlayerIdx] = SimJsonBattlePlayerDataSerializer.DeserializeJsonData(jbattlePlayer[jbattlePlayerIdx]);
				}
			}
			SysJsonData jbattleMonsterSet = __jsonData.Pickout("battleMonsterSet");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.battleMonsterSet", ref jbattleMonsterSet, /*__requireType:*/ SysJsonType.List, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.battleMonsterSet = new SimJsonBattleMonsterSet[jbattleMonsterSet.Count];
				for(var jbattleMonsterSetIdx = 0; jbattleMonsterSetIdx < jbattleMonsterSet.Count; jbattleMonsterSetIdx++) {
					result.battleMonsterSet[jbattleMonsterSetIdx] = SimJsonBattleMonsterSetSerializer.DeserializeJsonData(jbattleMonsterSet[jbattleMonsterSetIdx]);
				}
			}
			SysJsonData jbgTexture = __jsonData.Pickout("bgTexture");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.bgTexture", ref jbgTexture, /*__requireType:*/ SysJsonType.String, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.bgTexture = jbgTexture.GetString();
			}
			SysJsonData jcp = __jsonData.Pickout("cp");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.cp", ref jcp, /*__requireType:*/ SysJsonType.Long, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.cp = (int)jcp.GetLong();
			}
			SysJsonData jentryPlayer = __jsonData.Pickout("entryPlayer");
			if(SysJsonUtil.Verify(/*__path:*/ "SimJsonCompeSoloBattleParameter.entryPlayer", ref jentryPlayer, /*__requireType:*/ SysJsonType.List, /*__optional:*/ true, /*__min:*/ double.MinValue, /*__max:*/ double.MaxValue)) {
				result.entryPlayer = new SimJsonCompeEntryPlayerData[jentryPlayer.Count];
				for(var jentryPlayerIdx = 0; jentryPlayerIdx < jentryPlayer.Count; jentryPlayerIdx++) {
					result.entryPlayer[jentryPlayerIdx] = SimJsonCompeEntryPlayerDataSerializer.DeserializeJsonData(jentryPlayer[jentryPlayerIdx]);
				}
			}

			// This check runs only after every known key has gone through Pickout, so the Pickout
			// for any new field must be placed above it.
			SysJsonUtil.VerifyEmptyObject("SimJsonCompeSoloBattleParameter", __jsonData);
			return result;
		}

		// SysJsonDataシリアライズ
		public static SysJsonData SerializeJsonData(SimJsonCompeSoloBattleParameter __data)
		{
			SysJsonData jresult = SysJsonData.CreateDictionary();

			// Scalars are written unconditionally, so a field that was absent on input is written
			// out with its default value.
			jresult["res"] = __data.res;
			jresult["msg"] = __data.msg;
			jresult["stat"] = __data.stat;
			jresult["battleParameter"] = SimJsonBattleParameterDataSerializer.SerializeJsonData(__data.battleParameter);
			// Each element is serialized and appended under its key in array order; for a
			// zero-length array the loop body never runs and Add is never called for that key. The
			// arrays must not be null, since foreach over a null array throws
			// NullReferenceException.
			foreach(SimJsonBattlePlayerData it in __data.battlePlayer) {
				jresult["battlePlayer"].Add(SimJsonBattlePlayerDataSerializer.SerializeJsonData(it));
			}
			foreach(SimJsonBattleMonsterSet it in __data.battleMonsterSet) {
				jresult["battleMonsterSet"].Add(SimJsonBattleMonsterSetSerializer.SerializeJsonData(it));
			}
			jresult["bgTexture"] = __data.bgTexture;
			jresult["cp"] = __data.cp;
			foreach(SimJsonCompeEntryPlayerData it in __data.entryPlayer) {
				jresult["entryPlayer"].Add(SimJsonCompeEntryPlayerDataSerializer.SerializeJsonData(it));
			}
			return jresult;
		}
	}	// class SimJsonCompeSoloBattleParameterSerializer

}	// namespace Simulation
