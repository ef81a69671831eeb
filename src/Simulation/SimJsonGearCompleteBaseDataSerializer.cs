using System;

namespace Simulation
{
    /// <summary>
    /// Converts SimJsonGearCompleteBaseData to and from JSON with the same Pickout and Verify
    /// pattern as the burst serializer.
    /// </summary>
    public class SimJsonGearCompleteBaseDataSerializer
    {
        public static SimJsonGearCompleteBaseData Deserialize(string __jsonText)
        {
            // The whole text is parsed up front, so a syntax error surfaces before any field check
            // runs.
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonGearCompleteBaseData __data)
        {
            // The two flags only shape the text that ToString produces; the set of fields written
            // stays the same.
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonGearCompleteBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // Any field that is missing or fails Verify keeps its constructor default, which is
            // zero for numbers and empty for strings.
            SimJsonGearCompleteBaseData result = new SimJsonGearCompleteBaseData();
            // Pickout detaches each key as it is read, so the final check sees only unread keys.
            DRAROTEC.SysJsonData wk_1 = __jsonData.Pickout("id");					// Long.
            // id, name and detail are required; the condition, weapon, classis, familia and affect
            // fields are optional.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.id", ref wk_1, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                // GetLong returns 64 bits and the cast to Int32 is unchecked, so values outside
                // the Int32 range wrap silently.
                result.id = (Int32)wk_1.GetLong();
            }
            DRAROTEC.SysJsonData wk_2 = __jsonData.Pickout("name");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.name", ref wk_2, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.name = wk_2.GetString();
            }
            DRAROTEC.SysJsonData wk_3 = __jsonData.Pickout("detail");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.detail", ref wk_3, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.detail = wk_3.GetString();
            }
            // The two condition groups use parallel fields with suffixes 1 and 2, read in the same
            // order.
            DRAROTEC.SysJsonData wk_4 = __jsonData.Pickout("condId1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.condId1", ref wk_4, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condId1 = (Int32)wk_4.GetLong();
            }
            DRAROTEC.SysJsonData wk_5 = __jsonData.Pickout("weapon1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.weapon1", ref wk_5, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.weapon1 = (Int32)wk_5.GetLong();
            }
            DRAROTEC.SysJsonData wk_6 = __jsonData.Pickout("classis1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.classis1", ref wk_6, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.classis1 = (Int32)wk_6.GetLong();
            }
            DRAROTEC.SysJsonData wk_7 = __jsonData.Pickout("familia1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.familia1", ref wk_7, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.familia1 = (Int32)wk_7.GetLong();
            }
            DRAROTEC.SysJsonData wk_8 = __jsonData.Pickout("affectId1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectId1", ref wk_8, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectId1 = (Int32)wk_8.GetLong();
            }
            DRAROTEC.SysJsonData wk_9 = __jsonData.Pickout("condId2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.condId2", ref wk_9, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condId2 = (Int32)wk_9.GetLong();
            }
            DRAROTEC.SysJsonData wk_10 = __jsonData.Pickout("weapon2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.weapon2", ref wk_10, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.weapon2 = (Int32)wk_10.GetLong();
            }
            DRAROTEC.SysJsonData wk_11 = __jsonData.Pickout("classis2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.classis2", ref wk_11, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.classis2 = (Int32)wk_11.GetLong();
            }
            DRAROTEC.SysJsonData wk_12 = __jsonData.Pickout("familia2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.familia2", ref wk_12, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.familia2 = (Int32)wk_12.GetLong();
            }
            DRAROTEC.SysJsonData wk_13 = __jsonData.Pickout("affectId2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectId2", ref wk_13, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectId2 = (Int32)wk_13.GetLong();
            }
            DRAROTEC.SysJsonData wk_14 = __jsonData.Pickout("affectRate");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectRate", ref wk_14, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectRate = (Int32)wk_14.GetLong();
            }
            DRAROTEC.SysJsonData wk_15 = __jsonData.Pickout("affectTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectTime", ref wk_15, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                // affectTime is the only double in this record; it is narrowed to float on load.
                result.affectTime = (System.Single)wk_15.GetDouble();
            }
            DRAROTEC.SysJsonData wk_16 = __jsonData.Pickout("affectExp");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectExp", ref wk_16, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectExp = (Int32)wk_16.GetLong();
            }
            DRAROTEC.SysJsonData wk_17 = __jsonData.Pickout("param1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.param1", ref wk_17, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param1 = (Int32)wk_17.GetLong();
            }
            DRAROTEC.SysJsonData wk_18 = __jsonData.Pickout("param2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.param2", ref wk_18, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param2 = (Int32)wk_18.GetLong();
            }
            // Must stay after every Pickout; if it moved earlier, known fields would be reported
            // as unknown.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearCompleteBaseData", __jsonData);
            return result;
        }

        /// <summary>
        /// Every field is written, defaults included, so the output always carries the full key
        /// set.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearCompleteBaseData __data)
        {
            DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary();
			{
				// Each field is turned into SysJsonData by implicit conversion before it is stored
				// under its key.
				DRAROTEC.SysJsonData wk_1 = __data.id;
				result["id"] = wk_1;
			}
			{
				DRAROTEC.SysJsonData wk_2 = __data.name;
				result["name"] = wk_2;
			}
			{
				DRAROTEC.SysJsonData wk_3 = __data.detail;
				result["detail"] = wk_3;
			}
			{
				DRAROTEC.SysJsonData wk_4 = __data.condId1;
				result["condId1"] = wk_4;
			}
			{
				DRAROTEC.SysJsonData wk_5 = __data.weapon1;
				result["weapon1"] = wk_5;
			}
			{
				DRAROTEC.SysJsonData wk_6 = __data.classis1;
				result["classis1"] = wk_6;
			}
			{
				DRAROTEC.SysJsonData wk_7 = __data.familia1;
				result["familia1"] = wk_7;
			}
			{
				DRAROTEC.SysJsonData wk_8 = __data.affectId1;
				result["affectId1"] = wk_8;
			}
			{
				DRAROTEC.SysJsonData wk_9 = __data.condId2;
				result["condId2"] = wk_9;
			}
			{
				DRAROTEC.SysJsonData wk_10 = __data.weapon2;
				result["weapon2"] = wk_10;
			}
			{
				DRAROTEC.SysJsonData wk_11 = __data.classis2;
				result["classis2"] = wk_11;
			}
			{
				DRAROTEC.SysJsonData wk_12 = __data.familia2;
				result["familia2"] = wk_12;
			}
			{
				DRAROTEC.SysJsonData wk_13 = __data.affectId2;
				result["affectId2"] = wk_13;
			}
			{
				DRAROTEC.SysJsonData wk_14 = __data.affectRate;
				result["affectRate"] = wk_14;
			}
			{
				DRAROTEC.SysJsonData wk_15 = __data.affectTime;
				result["affectTime"] = wk_15;
			}
			{
				DRAROTEC.SysJsonData wk_16 = __data.affectExp;
				result["affectExp"] = wk_16;
			}
			{
				DRAROTEC.SysJsonData wk_17 = __data.param1;
				result["param1"] = wk_17;
			}
			{
				DRAROTEC.SysJsonData wk_18 = __data.param2;
				result["param2"] = wk_18;
			}
            return result;
        }
    }
}
