/*
 * Holds a monster's list of affect entries and converts it to and from JSON. DeserializeJsonData
 * maps the affects list element by element through SimJsonMonsterAffectParamDataSerializer, and
 * SerializeJsonData does the reverse by appending one nested dictionary per entry.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
    /// <summary>
    /// モンスターアフェクトパラメータのデータ
    /// </summary>
    public class SimJsonMonsterAffectData
    {
        /// <summary>
        /// アフェクト毎に詳細な情報
        /// </summary>
        public SimJsonMonsterAffectParamData[] affects = new SimJsonMonsterAffectParamData[0];
    }

    /// <summary>
    /// モンスターアフェクトパラメータのデータのJSONシリアライザー
    /// </summary>
    public class SimJsonMonsterAffectDataSerializer
    {
        /// <summary>
        /// テキストからデータに変換
        /// </summary>
        public static SimJsonMonsterAffectData Deserialize(string __jsonText)
        {
            var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// データからテキストに変換
        /// </summary>
        public static string Serialize(SimJsonMonsterAffectData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// JSONデータからデータに変換
        /// </summary>
        public static SimJsonMonsterAffectData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // affects starts as an empty array, so when the affects check returns false the result
            // holds a zero-length array rather than null.
            var data = new SimJsonMonsterAffectData();

            // アフェクト毎に詳細な情報
            {
                var wk = __jsonData.Pickout("affects");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAffectData.affects", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    // The array length is taken from wk.Count, so a list of three affect objects
                    // gives three entries, each mapped in order.
                    data.affects = new SimJsonMonsterAffectParamData[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.affects[i0] = SimJsonMonsterAffectParamDataSerializer.DeserializeJsonData(wk[i0]);
                    }
                }
            }

            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonMonsterAffectData", __jsonData);
            return data;
        }

        /// <summary>
        /// データからJSONデータに変換
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonMonsterAffectData __data)
        {
            var jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // アフェクト毎に詳細な情報
            foreach (var wk0 in __data.affects) {
                // foreach throws NullReferenceException if affects has been set to null, and an
                // empty array never touches the affects key here.
                jsonData["affects"].Add(SimJsonMonsterAffectParamDataSerializer.SerializeJsonData(wk0));
            }

            return jsonData;
        }
    }
}
