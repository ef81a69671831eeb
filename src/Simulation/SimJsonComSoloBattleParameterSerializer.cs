/*
 * Converts the reply of the solo battle parameter call between JSON text and a
 * SimJsonComSoloBattleParameter. Deserialize parses the text into a SysJsonData tree and hands it
 * to DeserializeJsonData. DeserializeJsonData pulls each named key out, checks its type with
 * SysJsonUtil.Verify and copies it into a new object. List keys are built element by element
 * through the serializers of their element types. Serialize goes the other way through
 * SerializeJsonData and renders the tree with ToString, and both directions cover the same eight
 * keys.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
	public class SimJsonComSoloBattleParameterSerializer
	{
		public static SimJsonComSoloBattleParameter Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonComSoloBattleParameter __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		public static SimJsonComSoloBattleParameter DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonComSoloBattleParameter __data = new SimJsonComSoloBattleParameter ();
			DRAROTEC.SysJsonData res = __jsonData.Pickout ("res");
			// Each key follows the same pattern: Pickout fetches the value by name, and Verify
			// receives it by ref together with a dotted field name, the expected SysJsonType and
			// an unrestricted double range. The field is assigned only when Verify returns true,
			// so a rejected value leaves whatever the constructor set. The (int) cast keeps only
			// the low 32 bits of the long in the default unchecked context, so 4294967297 would
			// become 1.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.res", ref res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.res = (int)res.GetLong ();
			}
			DRAROTEC.SysJsonData msg = __jsonData.Pickout ("msg");
			// msg and stat pass false as the fourth Verify argument, where every other key in this
			// method passes true.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.msg", ref msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				__data.msg = msg.GetString ();
			}
			DRAROTEC.SysJsonData stat = __jsonData.Pickout ("stat");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.stat", ref stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				__data.stat = (int)stat.GetLong ();
			}
			DRAROTEC.SysJsonData battlePlayer = __jsonData.Pickout ("battlePlayer");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.battlePlayer", ref battlePlayer, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// The array is sized from the JSON list's Count and filled in the same order, so
				// an empty list yields a zero-length array rather than null.
				__data.battlePlayer = new SimJsonBattlePlayerData[battlePlayer.Count];
				for (int i = 0; i < battlePlayer.Count; ++i)
				{
					__data.battlePlayer[i] = SimJsonBattlePlayerDataSerializer.DeserializeJsonData (battlePlayer[i]);
				}
			}
			DRAROTEC.SysJsonData battleMonsterSet = __jsonData.Pickout ("battleMonsterSet");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.battleMonsterSet", ref battleMonsterSet, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				__data.battleMonsterSet = new SimJsonBattleMonsterSet[battleMonsterSet.Count];
				for (int i = 0; i < battleMonsterSet.Count; ++i)
				{
					__data.battleMonsterSet[i] = SimJsonBattleMonsterSetSerializer.DeserializeJsonData (battleMonsterSet[i]);
				}
			}
			DRAROTEC.SysJsonData bgTexture = __jsonData.Pickout ("bgTexture");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.bgTexture", ref bgTexture, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				__data.bgTexture = bgTexture.GetString ();
			}
			DRAROTEC.SysJsonData cp = __jsonData.Pickout ("cp");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.cp", ref cp, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.cp = (int)cp.GetLong ();
			}
			DRAROTEC.SysJsonData entryPlayer = __jsonData.Pickout ("entryPlayer");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonComSoloBattleParameter.entryPlayer", ref entryPlayer, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				__data.entryPlayer = new SimJsonCompeEntryPlayerData[entryPlayer.Count];
				for (int i = 0; i < entryPlayer.Count; ++i)
				{
					__data.entryPlayer[i] = SimJsonCompeEntryPlayerDataSerializer.DeserializeJsonData (entryPlayer[i]);
				}
			}
			// Runs only after all eight keys have been picked out, so it sees the object as those
			// Pickout calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonComSoloBattleParameter", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonComSoloBattleParameter __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			__jsonData["res"] = ((long)__data.res);
			__jsonData["msg"] = (__data.msg);
			__jsonData["stat"] = ((long)__data.stat);
			// foreach over a null array throws NullReferenceException. With an empty array the
			// body never runs, so no Add is made under that key.
			foreach(SimJsonBattlePlayerData battlePlayer in __data.battlePlayer)
			{
				__jsonData["battlePlayer"].Add (SimJsonBattlePlayerDataSerializer.SerializeJsonData (battlePlayer));
			}
			foreach(SimJsonBattleMonsterSet battleMonsterSet in __data.battleMonsterSet)
			{
				__jsonData["battleMonsterSet"].Add (SimJsonBattleMonsterSetSerializer.SerializeJsonData (battleMonsterSet));
			}
			__jsonData["bgTexture"] = (__data.bgTexture);
			__jsonData["cp"] = ((long)__data.cp);
			foreach(SimJsonCompeEntryPlayerData entryPlayer in __data.entryPlayer)
			{
				__jsonData["entryPlayer"].Add (SimJsonCompeEntryPlayerDataSerializer.SerializeJsonData (entryPlayer));
			}
			return __jsonData;
		}
	}
}
