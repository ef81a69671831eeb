/*
 * Describes one affect entry, made of two integers, guard and condFlag, plus a nested
 * SimJsonAffectParamData, and converts it to and from JSON. The nested parameter is handed to
 * SimJsonAffectParamDataSerializer in both directions, so this serializer handles only its own two
 * integer keys and the embedding of the nested object.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
    /// <summary>
    /// アフェクト毎に詳細な情報
    /// </summary>
    public class SimJsonMonsterAffectParamData
    {
        /// <summary>
        /// このアフェクトがヒットする判定
        /// </summary>
        public int guard;

        /// <summary>
        /// このアフェクト成功となる条件
        /// </summary>
        public int condFlag;

        /// <summary>
        /// アフェクトのパラメータ
        /// </summary>
        public SimJsonAffectParamData parameter = new SimJsonAffectParamData();
    }

    /// <summary>
    /// アフェクト毎に詳細な情報のJSONシリアライザー
    /// </summary>
    public class SimJsonMonsterAffectParamDataSerializer
    {
        /// <summary>
        /// テキストからデータに変換
        /// </summary>
        public static SimJsonMonsterAffectParamData Deserialize(string __jsonText)
        {
            var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// データからテキストに変換
        /// </summary>
        public static string Serialize(SimJsonMonsterAffectParamData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// JSONデータからデータに変換
        /// </summary>
        public static SimJsonMonsterAffectParamData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // parameter starts as a new SimJsonAffectParamData, so even when the parameter check
            // returns false the result holds a non-null parameter object.
            var data = new SimJsonMonsterAffectParamData();

            // このアフェクトがヒットする判定
            {
                var wk = __jsonData.Pickout("guard");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAffectParamData.guard", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.guard = (int)wk.GetLong();
                }
            }

            // このアフェクト成功となる条件
            {
                var wk = __jsonData.Pickout("condFlag");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAffectParamData.condFlag", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.condFlag = (int)wk.GetLong();
                }
            }

            // アフェクトのパラメータ
            {
                var wk = __jsonData.Pickout("parameter");
                // parameter is checked as SysJsonType.Dictionary, not List, because it maps to one
                // nested object.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAffectParamData.parameter", ref wk, DRAROTEC.SysJsonType.Dictionary, true, Double.MinValue, Double.MaxValue, null)) {
                    // The nested node is mapped by SimJsonAffectParamDataSerializer, and its
                    // result replaces the default object created along with this instance.
                    data.parameter = SimJsonAffectParamDataSerializer.DeserializeJsonData(wk);
                }
            }

            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonMonsterAffectParamData", __jsonData);
            return data;
        }

        /// <summary>
        /// データからJSONデータに変換
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonMonsterAffectParamData __data)
        {
            var jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // このアフェクトがヒットする判定
            jsonData["guard"] = __data.guard;

            // このアフェクト成功となる条件
            jsonData["condFlag"] = __data.condFlag;

            // アフェクトのパラメータ
            jsonData["parameter"] = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.parameter);

            // parameter is embedded as one nested dictionary rather than flattened into this
            // object, mirroring how DeserializeJsonData reads it.
            return jsonData;
        }
    }
}
