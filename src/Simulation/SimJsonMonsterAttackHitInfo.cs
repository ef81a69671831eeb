/*
 * Holds the per-hit values of a monster attack as eight int fields and converts them to and from
 * JSON. DeserializeJsonData reads each key with the same Long check and int narrowing, so a key
 * whose check returns false leaves that field at 0, and SerializeJsonData writes the eight keys
 * back in the same order. SimJsonMonsterActionParamDataSerializer calls both methods once for each
 * entry of its hitInfos array.
 */
using System;

namespace Simulation
{
    /// <summary>
    /// ヒット単位のパラメータ（複数あり）
    /// </summary>
    public class SimJsonMonsterAttackHitInfo
    {
        /// <summary>
        /// 発生フレーム
        /// </summary>
        public int frame;

        /// <summary>
        /// 発動率
        /// </summary>
        public int rate;

        /// <summary>
        /// ガード属性
        /// </summary>
        public int guard;

        /// <summary>
        /// 縮小率
        /// </summary>
        public int shrinkRate;

        /// <summary>
        /// ダウン率
        /// </summary>
        public int downRate;

        /// <summary>
        /// 参照先アフェクトid
        /// </summary>
        public int affectRef;

        /// <summary>
        /// 対象者アフェクトid
        /// </summary>
        public int affectTarget;

        /// <summary>
        /// モンスター属性
        /// </summary>
        public int attribute;
    }

    /// <summary>
    /// ヒット単位のパラメータ（複数あり）のJSONシリアライザー
    /// </summary>
    public class SimJsonMonsterAttackHitInfoSerializer
    {
        /// <summary>
        /// テキストからデータに変換
        /// </summary>
        public static SimJsonMonsterAttackHitInfo Deserialize(string __jsonText)
        {
            var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// データからテキストに変換
        /// </summary>
        public static string Serialize(SimJsonMonsterAttackHitInfo __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// JSONデータからデータに変換
        /// </summary>
        public static SimJsonMonsterAttackHitInfo DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // All eight fields are plain ints with no initialiser, so a new object starts with
            // every field at 0.
            var data = new SimJsonMonsterAttackHitInfo();

            // 発生フレーム
            {
                // The key is taken from __jsonData before Verify, and the path string passed to
                // Verify names this type and field, a pattern every field here follows.
                var wk = __jsonData.Pickout("frame");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.frame", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // The long-to-int cast is unchecked by default, so a frame of 2147483648 in
                    // the input wraps to -2147483648.
                    data.frame = (int)wk.GetLong();
                }
            }

            // 発動率
            {
                var wk = __jsonData.Pickout("rate");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.rate", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.rate = (int)wk.GetLong();
                }
            }

            // ガード属性
            {
                var wk = __jsonData.Pickout("guard");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.guard", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // This guard key belongs to the hit entry and is read here independently of
                    // the guard key that SimJsonMonsterAffectParamDataSerializer reads.
                    data.guard = (int)wk.GetLong();
                }
            }

            // 縮小率
            {
                var wk = __jsonData.Pickout("shrinkRate");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.shrinkRate", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // shrinkRate here is per hit, and the action record's own shrinkRate key is
                    // read by SimJsonMonsterActionParamDataSerializer.
                    data.shrinkRate = (int)wk.GetLong();
                }
            }

            // ダウン率
            {
                var wk = __jsonData.Pickout("downRate");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.downRate", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.downRate = (int)wk.GetLong();
                }
            }

            // 参照先アフェクトid
            {
                var wk = __jsonData.Pickout("affectRef");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.affectRef", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.affectRef = (int)wk.GetLong();
                }
            }

            // 対象者アフェクトid
            {
                var wk = __jsonData.Pickout("affectTarget");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.affectTarget", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.affectTarget = (int)wk.GetLong();
                }
            }

            // モンスター属性
            {
                var wk = __jsonData.Pickout("attribute");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterAttackHitInfo.attribute", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.attribute = (int)wk.GetLong();
                }
            }

            // This check runs after all eight Pickout calls, and because each hitInfos element
            // passes through here, it is made on every element separately.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonMonsterAttackHitInfo", __jsonData);
            return data;
        }

        /// <summary>
        /// データからJSONデータに変換
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonMonsterAttackHitInfo __data)
        {
            // A fresh dictionary is created on every call, so each hit entry serialized for an
            // action becomes its own nested object.
            var jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // 発生フレーム
            jsonData["frame"] = __data.frame;

            // 発動率
            jsonData["rate"] = __data.rate;

            // ガード属性
            jsonData["guard"] = __data.guard;

            // 縮小率
            jsonData["shrinkRate"] = __data.shrinkRate;

            // ダウン率
            jsonData["downRate"] = __data.downRate;

            // 参照先アフェクトid
            jsonData["affectRef"] = __data.affectRef;

            // 対象者アフェクトid
            jsonData["affectTarget"] = __data.affectTarget;

            // モンスター属性
            jsonData["attribute"] = __data.attribute;

            // The result is returned as a tree so the caller can append it to a list node, as the
            // hitInfos loop does.
            return jsonData;
        }
    }
}
