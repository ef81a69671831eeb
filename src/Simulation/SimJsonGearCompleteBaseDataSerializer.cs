/*
 * Turns JSON text into a SimJsonGearCompleteBaseData record and back. Deserialize parses the text
 * into a SysJsonData tree, and DeserializeJsonData copies each known key into a fresh record after
 * SysJsonUtil.Verify checks its type, narrowing longs to Int32 and the one double, affectTime, to
 * Single. SerializeJsonData does the reverse, writing all eighteen fields into a new dictionary
 * that Serialize renders as text. Both directions use the same key strings in the same order, so a
 * field added to the record must be added to both.
 */
using System;

namespace Simulation
{
    public class SimJsonGearCompleteBaseDataSerializer
    {
        /// <summary>
        /// Parses the whole text into a tree first; callers that already hold a SysJsonData tree
        /// can call DeserializeJsonData directly.
        /// </summary>
        public static SimJsonGearCompleteBaseData Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        /// <summary>
        /// The inverse of Deserialize: SerializeJsonData builds the dictionary, and ToString(true,
        /// true) renders it as text.
        /// </summary>
        public static string Serialize(SimJsonGearCompleteBaseData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// A field is set only when Verify returns true; otherwise it keeps the record's initial
        /// value, so name and detail stay empty strings and the numbers stay zero. id, name and
        /// detail pass true as Verify's fourth argument, and the other fifteen keys pass false. The
        /// range is always the full double span.
        /// </summary>
        public static SimJsonGearCompleteBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonGearCompleteBaseData result = new SimJsonGearCompleteBaseData();
            DRAROTEC.SysJsonData __id = __jsonData.Pickout("id");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.id", ref __id, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)))
            {
                // In an unchecked context the cast keeps only the low 32 bits of the long:
                // 2147483648 becomes -2147483648. Every Int32 field below is narrowed the same
                // way.
                result.id = (Int32)__id.GetLong();
            }
            DRAROTEC.SysJsonData __name = __jsonData.Pickout("name");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.name", ref __name, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.name = __name.GetString();
            }
            DRAROTEC.SysJsonData __detail = __jsonData.Pickout("detail");					// String.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.detail", ref __detail, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)))
            {
                result.detail = __detail.GetString();
            }
            // Two groups of five keys follow, condId, weapon, classis, familia and affectId, first
            // with suffix 1 and then with suffix 2. The key string, the Verify label and the field
            // name each carry the suffix separately, so all three must change together when one is
            // renamed.
            DRAROTEC.SysJsonData __condId1 = __jsonData.Pickout("condId1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.condId1", ref __condId1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condId1 = (Int32)__condId1.GetLong();
            }
            DRAROTEC.SysJsonData __weapon1 = __jsonData.Pickout("weapon1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.weapon1", ref __weapon1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.weapon1 = (Int32)__weapon1.GetLong();
            }
            DRAROTEC.SysJsonData __classis1 = __jsonData.Pickout("classis1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.classis1", ref __classis1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.classis1 = (Int32)__classis1.GetLong();
            }
            DRAROTEC.SysJsonData __familia1 = __jsonData.Pickout("familia1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.familia1", ref __familia1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.familia1 = (Int32)__familia1.GetLong();
            }
            DRAROTEC.SysJsonData __affectId1 = __jsonData.Pickout("affectId1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectId1", ref __affectId1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectId1 = (Int32)__affectId1.GetLong();
            }
            DRAROTEC.SysJsonData __condId2 = __jsonData.Pickout("condId2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.condId2", ref __condId2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.condId2 = (Int32)__condId2.GetLong();
            }
            DRAROTEC.SysJsonData __weapon2 = __jsonData.Pickout("weapon2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.weapon2", ref __weapon2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.weapon2 = (Int32)__weapon2.GetLong();
            }
            DRAROTEC.SysJsonData __classis2 = __jsonData.Pickout("classis2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.classis2", ref __classis2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.classis2 = (Int32)__classis2.GetLong();
            }
            DRAROTEC.SysJsonData __familia2 = __jsonData.Pickout("familia2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.familia2", ref __familia2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.familia2 = (Int32)__familia2.GetLong();
            }
            DRAROTEC.SysJsonData __affectId2 = __jsonData.Pickout("affectId2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectId2", ref __affectId2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectId2 = (Int32)__affectId2.GetLong();
            }
            DRAROTEC.SysJsonData __affectRate = __jsonData.Pickout("affectRate");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectRate", ref __affectRate, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectRate = (Int32)__affectRate.GetLong();
            }
            DRAROTEC.SysJsonData __affectTime = __jsonData.Pickout("affectTime");					// Double.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectTime", ref __affectTime, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue, null)))
            {
                // affectTime is the only key checked as Double. The cast to Single rounds it, so
                // 0.1 is stored as about 0.100000001, and a double beyond the Single range becomes
                // infinity.
                result.affectTime = (System.Single)__affectTime.GetDouble();
            }
            DRAROTEC.SysJsonData __affectExp = __jsonData.Pickout("affectExp");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.affectExp", ref __affectExp, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.affectExp = (Int32)__affectExp.GetLong();
            }
            DRAROTEC.SysJsonData __param1 = __jsonData.Pickout("param1");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.param1", ref __param1, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param1 = (Int32)__param1.GetLong();
            }
            DRAROTEC.SysJsonData __param2 = __jsonData.Pickout("param2");					// Long.
            if ((DRAROTEC.SysJsonUtil.Verify("SimJsonGearCompleteBaseData.param2", ref __param2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)))
            {
                result.param2 = (Int32)__param2.GetLong();
            }
            // This call receives the same __jsonData that every key above was picked from, so it
            // must stay after the last Pickout; a new field needs its Pickout placed above it.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearCompleteBaseData", __jsonData);
            return result;
        }

        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearCompleteBaseData __data)
        {
            // Writes all eighteen fields unconditionally, including those read with a false flag,
            // in the order DeserializeJsonData reads them. Each assignment relies on SysJsonData
            // converting implicitly from the field's type.
            DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary();
			{
				DRAROTEC.SysJsonData __id = __data.id;
				result["id"] = __id;
			}
			{
				DRAROTEC.SysJsonData __name = __data.name;
				result["name"] = __name;
			}
			{
				DRAROTEC.SysJsonData __detail = __data.detail;
				result["detail"] = __detail;
			}
			{
				DRAROTEC.SysJsonData __condId1 = __data.condId1;
				result["condId1"] = __condId1;
			}
			{
				DRAROTEC.SysJsonData __weapon1 = __data.weapon1;
				result["weapon1"] = __weapon1;
			}
			{
				DRAROTEC.SysJsonData __classis1 = __data.classis1;
				result["classis1"] = __classis1;
			}
			{
				DRAROTEC.SysJsonData __familia1 = __data.familia1;
				result["familia1"] = __familia1;
			}
			{
				DRAROTEC.SysJsonData __affectId1 = __data.affectId1;
				result["affectId1"] = __affectId1;
			}
			{
				DRAROTEC.SysJsonData __condId2 = __data.condId2;
				result["condId2"] = __condId2;
			}
			{
				DRAROTEC.SysJsonData __weapon2 = __data.weapon2;
				result["weapon2"] = __weapon2;
			}
			{
				DRAROTEC.SysJsonData __classis2 = __data.classis2;
				result["classis2"] = __classis2;
			}
			{
				DRAROTEC.SysJsonData __familia2 = __data.familia2;
				result["familia2"] = __familia2;
			}
			{
				DRAROTEC.SysJsonData __affectId2 = __data.affectId2;
				result["affectId2"] = __affectId2;
			}
			{
				DRAROTEC.SysJsonData __affectRate = __data.affectRate;
				result["affectRate"] = __affectRate;
			}
			{
				// Only the rounded Single is available here, so text that held 0.1 is written back
				// from the Single nearest 0.1, not from the original double.
				DRAROTEC.SysJsonData __affectTime = __data.affectTime;
				result["affectTime"] = __affectTime;
			}
			{
				DRAROTEC.SysJsonData __affectExp = __data.affectExp;
				result["affectExp"] = __affectExp;
			}
			{
				DRAROTEC.SysJsonData __param1 = __data.param1;
				result["param1"] = __param1;
			}
			{
				DRAROTEC.SysJsonData __param2 = __data.param2;
				result["param2"] = __param2;
			}
            return result;
        }
    }
}
