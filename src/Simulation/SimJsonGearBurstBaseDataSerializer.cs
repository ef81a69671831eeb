/*
 * Turns JSON text into a SimJsonGearBurstBaseData record and back. Deserialize parses the text
 * into a SysJsonData tree and hands it to DeserializeJsonData. That method pulls out each known
 * key, checks its JSON type with SysJsonUtil.Verify, and copies it into a new record, narrowing
 * longs to Int32 and doubles to Single; the two affect objects go through
 * SimJsonAffectParamDataSerializer. Serialize runs the other way: SerializeJsonData builds a
 * dictionary holding every field under the same key names, and the result is rendered as text. The
 * two halves share only the key strings, so a key renamed on one side must be renamed on the
 * other.
 */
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
        /// Works in two steps: CreateFromJsonText builds the SysJsonData tree from the whole text,
        /// then DeserializeJsonData maps that tree onto a new record. Callers that already hold a
        /// tree can call DeserializeJsonData directly and skip the parse.
        /// </summary>
        public static SimJsonGearBurstBaseData Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        /// <summary>
        /// The inverse of Deserialize: SerializeJsonData builds the dictionary, and ToString(true,
        /// true) renders it as text.
        /// </summary>
        public static string Serialize(SimJsonGearBurstBaseData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Builds the record key by key. Each Verify call gets a label of the form type.field, the
        /// expected SysJsonType, a flag, a range and null. A field is assigned only when Verify
        /// returns true, so a value that fails its check leaves that field as the new record
        /// started. The range passed is always the full double span, so no key here is held to a
        /// narrower numeric interval.
        /// </summary>
        public static SimJsonGearBurstBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonGearBurstBaseData result = new SimJsonGearBurstBaseData();
            // Verify takes the picked value by ref, so it may replace __id before GetLong reads
            // it. id, detail and property pass true as the fourth argument; every later key passes
            // false.
            DRAROTEC.SysJsonData __id = __jsonData.Pickout("id");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.id", ref __id, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                // GetLong returns a 64-bit value, and in an unchecked context the cast keeps only
                // its low 32 bits: 2147483648 becomes -2147483648 and 4294967297 becomes 1. The
                // same holds for every Int32 field below.
                result.id = (Int32)__id.GetLong();
            }
            DRAROTEC.SysJsonData __detail = __jsonData.Pickout("detail");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.detail", ref __detail, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.detail = __detail.GetString();
            }
            DRAROTEC.SysJsonData __property = __jsonData.Pickout("property");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.property", ref __property, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                result.property = (Int32)__property.GetLong();
            }
            DRAROTEC.SysJsonData __capacity = __jsonData.Pickout("capacity");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.capacity", ref __capacity, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.capacity = (Int32)__capacity.GetLong();
            }
            DRAROTEC.SysJsonData __damageExp = __jsonData.Pickout("damageExp");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.damageExp", ref __damageExp, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.damageExp = (Int32)__damageExp.GetLong();
            }
            DRAROTEC.SysJsonData __damageMax = __jsonData.Pickout("damageMax");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.damageMax", ref __damageMax, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.damageMax = (Int32)__damageMax.GetLong();
            }
            DRAROTEC.SysJsonData __param1 = __jsonData.Pickout("param1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param1", ref __param1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param1 = (Int32)__param1.GetLong();
            }
            DRAROTEC.SysJsonData __param2 = __jsonData.Pickout("param2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param2", ref __param2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param2 = (Int32)__param2.GetLong();
            }
            DRAROTEC.SysJsonData __param3 = __jsonData.Pickout("param3");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param3", ref __param3, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param3 = (Int32)__param3.GetLong();
            }
            DRAROTEC.SysJsonData __param4 = __jsonData.Pickout("param4");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.param4", ref __param4, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param4 = (Int32)__param4.GetLong();
            }
            // affect1 is checked as a Dictionary rather than a Long, and only that sub-object is
            // handed to the nested serializer, apart from the surrounding keys.
            DRAROTEC.SysJsonData __affect1 = __jsonData.Pickout("affect1");					// Dictionary.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.affect1", ref __affect1, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)))
            {
                result.affect1 = SimJsonAffectParamDataSerializer.DeserializeJsonData(__affect1);
            }
            DRAROTEC.SysJsonData __target1 = __jsonData.Pickout("target1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.target1", ref __target1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.target1 = (Int32)__target1.GetLong();
            }
            DRAROTEC.SysJsonData __allowGuard1 = __jsonData.Pickout("allowGuard1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.allowGuard1", ref __allowGuard1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.allowGuard1 = (Int32)__allowGuard1.GetLong();
            }
            DRAROTEC.SysJsonData __condFlag1 = __jsonData.Pickout("condFlag1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.condFlag1", ref __condFlag1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condFlag1 = (Int32)__condFlag1.GetLong();
            }
            DRAROTEC.SysJsonData __affect2 = __jsonData.Pickout("affect2");					// Dictionary.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.affect2", ref __affect2, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)))
            {
                result.affect2 = SimJsonAffectParamDataSerializer.DeserializeJsonData(__affect2);
            }
            DRAROTEC.SysJsonData __target2 = __jsonData.Pickout("target2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.target2", ref __target2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.target2 = (Int32)__target2.GetLong();
            }
            DRAROTEC.SysJsonData __allowGuard2 = __jsonData.Pickout("allowGuard2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.allowGuard2", ref __allowGuard2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.allowGuard2 = (Int32)__allowGuard2.GetLong();
            }
            DRAROTEC.SysJsonData __condFlag2 = __jsonData.Pickout("condFlag2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.condFlag2", ref __condFlag2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condFlag2 = (Int32)__condFlag2.GetLong();
            }
            DRAROTEC.SysJsonData __delayDamageTime = __jsonData.Pickout("delayDamageTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.delayDamageTime", ref __delayDamageTime, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                // The cast to Single rounds the double: 0.1 is stored as about 0.100000001, and a
                // double beyond the Single range becomes infinity. delayEffectTime below is
                // narrowed the same way.
                result.delayDamageTime = (System.Single)__delayDamageTime.GetDouble();
            }
            DRAROTEC.SysJsonData __delayEffectTime = __jsonData.Pickout("delayEffectTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.delayEffectTime", ref __delayEffectTime, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                result.delayEffectTime = (System.Single)__delayEffectTime.GetDouble();
            }
            DRAROTEC.SysJsonData __effect = __jsonData.Pickout("effect");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.effect", ref __effect, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)))
            {
                result.effect = __effect.GetString();
            }
            DRAROTEC.SysJsonData __shakeCamId = __jsonData.Pickout("shakeCamId");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearBurstBaseData.shakeCamId", ref __shakeCamId, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)))
            {
                result.shakeCamId = __shakeCamId.GetString();
            }
            // This call receives the same __jsonData that every key above was picked from, so it
            // must stay last. A field added to the record needs its Pickout placed above this
            // call, not below it.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearBurstBaseData", __jsonData);
            return result;
        }

        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearBurstBaseData __data)
        {
            // Writes every field unconditionally, including those read with a false flag, in the
            // same key order that DeserializeJsonData reads them. Each assignment relies on
            // SysJsonData converting implicitly from the field's type.
            DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary();
			{
				DRAROTEC.SysJsonData __id = __data.id;
				result["id"] = __id;
			}
			{
				DRAROTEC.SysJsonData __detail = __data.detail;
				result["detail"] = __detail;
			}
			{
				DRAROTEC.SysJsonData __property = __data.property;
				result["property"] = __property;
			}
			{
				DRAROTEC.SysJsonData __capacity = __data.capacity;
				result["capacity"] = __capacity;
			}
			{
				DRAROTEC.SysJsonData __damageExp = __data.damageExp;
				result["damageExp"] = __damageExp;
			}
			{
				DRAROTEC.SysJsonData __damageMax = __data.damageMax;
				result["damageMax"] = __damageMax;
			}
			{
				DRAROTEC.SysJsonData __param1 = __data.param1;
				result["param1"] = __param1;
			}
			{
				DRAROTEC.SysJsonData __param2 = __data.param2;
				result["param2"] = __param2;
			}
			{
				DRAROTEC.SysJsonData __param3 = __data.param3;
				result["param3"] = __param3;
			}
			{
				DRAROTEC.SysJsonData __param4 = __data.param4;
				result["param4"] = __param4;
			}
			{
				// The affect objects are written through the nested serializer's SerializeJsonData, to
				// match how they are read.
				DRAROTEC.SysJsonData __affect1 = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.affect1);
				result["affect1"] = __affect1;
			}
			{
				DRAROTEC.SysJsonData __target1 = __data.target1;
				result["target1"] = __target1;
			}
			{
				DRAROTEC.SysJsonData __allowGuard1 = __data.allowGuard1;
				result["allowGuard1"] = __allowGuard1;
			}
			{
				DRAROTEC.SysJsonData __condFlag1 = __data.condFlag1;
				result["condFlag1"] = __condFlag1;
			}
			{
				DRAROTEC.SysJsonData __affect2 = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.affect2);
				result["affect2"] = __affect2;
			}
			{
				DRAROTEC.SysJsonData __target2 = __data.target2;
				result["target2"] = __target2;
			}
			{
				DRAROTEC.SysJsonData __allowGuard2 = __data.allowGuard2;
				result["allowGuard2"] = __allowGuard2;
			}
			{
				DRAROTEC.SysJsonData __condFlag2 = __data.condFlag2;
				result["condFlag2"] = __condFlag2;
			}
			{
				// Only the rounded Single is available here, so text that held 0.1 is written back
				// from the Single nearest 0.1, not from the original double.
				DRAROTEC.SysJsonData __delayDamageTime = __data.delayDamageTime;
				result["delayDamageTime"] = __delayDamageTime;
			}
			{
				DRAROTEC.SysJsonData __delayEffectTime = __data.delayEffectTime;
				result["delayEffectTime"] = __delayEffectTime;
			}
			{
				DRAROTEC.SysJsonData __effect = __data.effect;
				result["effect"] = __effect;
			}
			{
				DRAROTEC.SysJsonData __shakeCamId = __data.shakeCamId;
				result["shakeCamId"] = __shakeCamId;
			}
            return result;
        }
    }
}
