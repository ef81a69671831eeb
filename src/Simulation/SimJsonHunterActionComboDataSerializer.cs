//
// Json Serializer for SimJsonHunterActionComboData
//
// This file is auto-generated.
//
// So, do not touch this file.
//
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Maps SimJsonHunterActionComboData to and from SysJsonData, delegating each combos entry to
    /// SimJsonHunterActionComboParamDataSerializer.
    /// </summary>
    public class SimJsonHunterActionComboDataSerializer
    {
        public SimJsonHunterActionComboDataSerializer()
        {
        }

        /// <summary>
        /// Parses the text into a SysJsonData tree, then maps it with DeserializeJsonData.
        /// </summary>
        public static SimJsonHunterActionComboData Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// Goes through SerializeJsonData and then renders the resulting tree as text.
        /// </summary>
        public static string Serialize(SimJsonHunterActionComboData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        /// <summary>
        /// comboId and combos are taken with Pickout and checked by Verify. A failed check leaves
        /// comboId at zero and combos as the empty array the class starts with.
        /// </summary>
        public static SimJsonHunterActionComboData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonHunterActionComboData data = new SimJsonHunterActionComboData();
            {
                SysJsonData __key = __jsonData.Pickout("comboId");
                if (SysJsonUtil.Verify("SimJsonHunterActionComboData.comboId", ref __key, SysJsonType.Long, true))
                {
                    // comboId is read as long and cast to Int32, so only its low 32 bits are kept
                    // in an unchecked context.
                    data.comboId = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("combos");
                if (SysJsonUtil.Verify("SimJsonHunterActionComboData.combos", ref __key, SysJsonType.List, true))
                {
                    // The array length comes from the JSON list's Count, and element i is mapped
                    // from JSON element i. An empty list yields a zero-length array.
                    data.combos = new SimJsonHunterActionComboParamData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.combos[__i0] = SimJsonHunterActionComboParamDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            // This runs after both expected keys have been taken with Pickout, so it checks only
            // what remains in the object.
            SysJsonUtil.VerifyEmptyObject("SimJsonHunterActionComboData", __jsonData);
            return data;
        }

        /// <summary>
        /// comboId is widened to Int64, and combos are added one entry at a time as serialized
        /// objects.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonHunterActionComboData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["comboId"] = (SysJsonData)(Int64)__data.comboId;
            __jsonData["combos"] = SysJsonData.CreateList();
            foreach (SimJsonHunterActionComboParamData __e in __data.combos)
            {
                __jsonData["combos"].Add(SimJsonHunterActionComboParamDataSerializer.SerializeJsonData(__e));
            }
            return __jsonData;
        }
    }
}
