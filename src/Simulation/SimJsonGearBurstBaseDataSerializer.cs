using System;

namespace Simulation
{
    /// <summary>
    /// Converts SimJsonGearBurstBaseData to and from JSON through DRAROTEC.SysJsonData, one record per
    /// call.
    /// </summary>
    public class SimJsonGearBurstBaseDataSerializer
    {
        /// <summary>
        /// Parses the text into a tree first, so a malformed document fails before any field is
        /// read.
        /// </summary>
        public static SimJsonGearBurstBaseData Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonGearBurstBaseData __data)
        {
            // Both flags are passed straight to SysJsonData.ToString; they control only the text
            // layout, not which fields are written.
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonGearBurstBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // Fields that are absent or rejected by Verify keep the defaults of a freshly
            // constructed object.
            SimJsonGearBurstBaseData result = new SimJsonGearBurstBaseData();
            // Pickout removes the key from the tree, which is what lets the final empty-object
            // check see only unread leftovers.
            DRAROTEC.SysJsonData wk_1 = __jsonData.Pickout("id");					// Long.
            // The fourth argument marks the field required; here id, detail and property are
            // required and every later field is optional.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.id", ref wk_1, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                // The JSON value is read as a 64-bit long and narrowed to Int32 with an unchecked
                // cast, so a value outside the Int32 range wraps instead of failing; 4294967297
                // becomes 1.
                result.id = (Int32)wk_1.GetLong();
            }
            DRAROTEC.SysJsonData wk_2 = __jsonData.Pickout("detail");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.detail", ref wk_2, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.detail = wk_2.GetString();
            }
            DRAROTEC.SysJsonData wk_3 = __jsonData.Pickout("property");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.property", ref wk_3, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                result.property = (Int32)wk_3.GetLong();
            }
            DRAROTEC.SysJsonData wk_4 = __jsonData.Pickout("capacity");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.capacity", ref wk_4, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.capacity = (Int32)wk_4.GetLong();
            }
            DRAROTEC.SysJsonData wk_5 = __jsonData.Pickout("damageExp");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.damageExp", ref wk_5, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.damageExp = (Int32)wk_5.GetLong();
            }
            DRAROTEC.SysJsonData wk_6 = __jsonData.Pickout("damageMax");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.damageMax", ref wk_6, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.damageMax = (Int32)wk_6.GetLong();
            }
            DRAROTEC.SysJsonData wk_7 = __jsonData.Pickout("param1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param1", ref wk_7, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param1 = (Int32)wk_7.GetLong();
            }
            DRAROTEC.SysJsonData wk_8 = __jsonData.Pickout("param2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param2", ref wk_8, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param2 = (Int32)wk_8.GetLong();
            }
            DRAROTEC.SysJsonData wk_9 = __jsonData.Pickout("param3");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param3", ref wk_9, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param3 = (Int32)wk_9.GetLong();
            }
            DRAROTEC.SysJsonData wk_10 = __jsonData.Pickout("param4");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param4", ref wk_10, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param4 = (Int32)wk_10.GetLong();
            }
            DRAROTEC.SysJsonData wk_11 = __jsonData.Pickout("affect1");					// Dictionary.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.affect1", ref wk_11, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)))
            {
                // Nested objects are handed to the affect serializer, which reads them with the
                // same rules as this method.
                result.affect1 = SimJsonAffectParamDataSerializer.DeserializeJsonData(wk_11);
            }
            DRAROTEC.SysJsonData wk_12 = __jsonData.Pickout("target1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.target1", ref wk_12, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.target1 = (Int32)wk_12.GetLong();
            }
            DRAROTEC.SysJsonData wk_13 = __jsonData.Pickout("allowGuard1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.allowGuard1", ref wk_13, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.allowGuard1 = (Int32)wk_13.GetLong();
            }
            DRAROTEC.SysJsonData wk_14 = __jsonData.Pickout("condFlag1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.condFlag1", ref wk_14, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condFlag1 = (Int32)wk_14.GetLong();
            }
            DRAROTEC.SysJsonData wk_15 = __jsonData.Pickout("affect2");					// Dictionary.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.affect2", ref wk_15, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)))
            {
                result.affect2 = SimJsonAffectParamDataSerializer.DeserializeJsonData(wk_15);
            }
            DRAROTEC.SysJsonData wk_16 = __jsonData.Pickout("target2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.target2", ref wk_16, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.target2 = (Int32)wk_16.GetLong();
            }
            DRAROTEC.SysJsonData wk_17 = __jsonData.Pickout("allowGuard2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.allowGuard2", ref wk_17, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.allowGuard2 = (Int32)wk_17.GetLong();
            }
            DRAROTEC.SysJsonData wk_18 = __jsonData.Pickout("condFlag2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.condFlag2", ref wk_18, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condFlag2 = (Int32)wk_18.GetLong();
            }
            DRAROTEC.SysJsonData wk_19 = __jsonData.Pickout("delayDamageTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.delayDamageTime", ref wk_19, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                // Durations arrive as doubles and are narrowed to float, so very precise values
                // are rounded on load.
                result.delayDamageTime = (System.Single)wk_19.GetDouble();
            }
            DRAROTEC.SysJsonData wk_20 = __jsonData.Pickout("delayEffectTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.delayEffectTime", ref wk_20, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                result.delayEffectTime = (System.Single)wk_20.GetDouble();
            }
            DRAROTEC.SysJsonData wk_21 = __jsonData.Pickout("effect");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.effect", ref wk_21, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)))
            {
                result.effect = wk_21.GetString();
            }
            DRAROTEC.SysJsonData wk_22 = __jsonData.Pickout("shakeCamId");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.shakeCamId", ref wk_22, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)))
            {
                result.shakeCamId = wk_22.GetString();
            }
            // Runs after every known key has been picked out, so anything still in the tree is an
            // unknown field and gets reported under this type name.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearBurstBaseData", __jsonData);
            return result;
        }

        /// <summary>
        /// Writes every field, including ones still at their default, so a deserialize then
        /// serialize round trip emits keys that were absent in the source.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearBurstBaseData __data)
        {
            // Keys are added in declaration order; the output follows that order rather than the
            // order of any source text.
            DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary();
			{
				// Each value is wrapped by an implicit conversion to SysJsonData before it is
				// stored under its key.
				DRAROTEC.SysJsonData wk_1 = __data.id;
				result["id"] = wk_1;
			}
			{
				DRAROTEC.SysJsonData wk_2 = __data.detail;
				result["detail"] = wk_2;
			}
			{
				DRAROTEC.SysJsonData wk_3 = __data.property;
				result["property"] = wk_3;
			}
			{
				DRAROTEC.SysJsonData wk_4 = __data.capacity;
				result["capacity"] = wk_4;
			}
			{
				DRAROTEC.SysJsonData wk_5 = __data.damageExp;
				result["damageExp"] = wk_5;
			}
			{
				DRAROTEC.SysJsonData wk_6 = __data.damageMax;
				result["damageMax"] = wk_6;
			}
			{
				DRAROTEC.SysJsonData wk_7 = __data.param1;
				result["param1"] = wk_7;
			}
			{
				DRAROTEC.SysJsonData wk_8 = __data.param2;
				result["param2"] = wk_8;
			}
			{
				DRAROTEC.SysJsonData wk_9 = __data.param3;
				result["param3"] = wk_9;
			}
			{
				DRAROTEC.SysJsonData wk_10 = __data.param4;
				result["param4"] = wk_10;
			}
			{
				// The affect objects are written through the nested serializer's SerializeJsonData, to
				// match how they are read.
				DRAROTEC.SysJsonData wk_11 = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.affect1);
				result["affect1"] = wk_11;
			}
			{
				DRAROTEC.SysJsonData wk_12 = __data.target1;
				result["target1"] = wk_12;
			}
			{
				DRAROTEC.SysJsonData wk_13 = __data.allowGuard1;
				result["allowGuard1"] = wk_13;
			}
			{
				DRAROTEC.SysJsonData wk_14 = __data.condFlag1;
				result["condFlag1"] = wk_14;
			}
			{
				DRAROTEC.SysJsonData wk_15 = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.affect2);
				result["affect2"] = wk_15;
			}
			{
				DRAROTEC.SysJsonData wk_16 = __data.target2;
				result["target2"] = wk_16;
			}
			{
				DRAROTEC.SysJsonData wk_17 = __data.allowGuard2;
				result["allowGuard2"] = wk_17;
			}
			{
				DRAROTEC.SysJsonData wk_18 = __data.condFlag2;
				result["condFlag2"] = wk_18;
			}
			{
				DRAROTEC.SysJsonData wk_19 = __data.delayDamageTime;
				result["delayDamageTime"] = wk_19;
			}
			{
				DRAROTEC.SysJsonData wk_20 = __data.delayEffectTime;
				result["delayEffectTime"] = wk_20;
			}
			{
				DRAROTEC.SysJsonData wk_21 = __data.effect;
				result["effect"] = wk_21;
			}
			{
				DRAROTEC.SysJsonData wk_22 = __data.shakeCamId;
				result["shakeCamId"] = wk_22;
			}
            return result;
        }
    }
}
