/*
 * Converts monster action parameter records between JSON text, the DRAROTEC.SysJsonData tree and
 * SimJsonMonsterActionParamData objects. Deserialize parses text into a tree and hands it to
 * DeserializeJsonData. DeserializeJsonData creates a fresh object and fills one field per key, and
 * each read is guarded by SysJsonUtil.Verify, so a field whose check returns false keeps the value
 * the new object started with. Integer-list keys become int arrays, and each hitInfos entry is
 * passed to SimJsonMonsterAttackHitInfoSerializer. Serialize runs the reverse path:
 * SerializeJsonData builds a dictionary, which is then rendered to text.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
    /// <summary>
    /// モンスターアクションパラメータのデータのJSONシリアライザー
    /// </summary>
    public class SimJsonMonsterActionParamDataSerializer
    {
        /// <summary>
        /// テキストからデータに変換
        /// </summary>
        public static SimJsonMonsterActionParamData Deserialize(string __jsonText)
        {
            // Parsing and mapping are kept apart so a tree already in hand can be mapped without
            // going through text, the way this file maps each hitInfos element through
            // SimJsonMonsterAttackHitInfoSerializer.DeserializeJsonData.
            var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// データからテキストに変換
        /// </summary>
        public static string Serialize(SimJsonMonsterActionParamData __data)
        {
            // The text is rendered from the tree built by SerializeJsonData, and every serializer
            // in this document passes the same two flags to ToString, so they all format their
            // output alike.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// JSONデータからデータに変換
        /// </summary>
        public static SimJsonMonsterActionParamData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // The result starts as a new object, so any key whose Verify call returns false leaves
            // that field at whatever this constructor gives it, rather than at a value from the
            // input.
            var data = new SimJsonMonsterActionParamData();

            // アクションの種類
            {
                // Verify receives wk by ref, so the value read below is whatever wk holds after
                // Verify returns, which is not necessarily what Pickout produced.
                var wk = __jsonData.Pickout("actionType");
                // The first argument names the type and field as a dotted string, the expected
                // type is Long, and the two numeric bounds are Double.MinValue and
                // Double.MaxValue, the widest a double allows; the field is assigned only when
                // Verify returns true.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.actionType", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // GetLong yields a 64-bit value that the cast narrows to int, and in an
                    // unchecked context the bits above the low 32 are dropped, so 4294967297 (2^32
                    // + 1) becomes 1 and 2147483648 becomes -2147483648.
                    data.actionType = (int)wk.GetLong();
                }
            }

            // アクションの分類フラグ
            {
                var wk = __jsonData.Pickout("actionFunc");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.actionFunc", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // actionFunc uses the same Long check and int narrowing as actionType, as does
                    // every integer scalar in this method; only the key and the target field
                    // change.
                    data.actionFunc = (int)wk.GetLong();
                }
            }

            // アクション名
            {
                var wk = __jsonData.Pickout("name");
                // String keys are checked against SysJsonType.String and read with GetString, and
                // a false result from Verify leaves name as the new object had it.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.name", ref wk, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
                    data.name = wk.GetString();
                }
            }

            // 演出エフェクト名
            {
                var wk = __jsonData.Pickout("effectName");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.effectName", ref wk, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
                    data.effectName = wk.GetString();
                }
            }

            // アニメーションの再生倍速（=１として、ジャンプなどで速めるときは１より大きい）
            {
                var wk = __jsonData.Pickout("speed");
                // speed is verified against SysJsonType.Double rather than Long, so it is read
                // with GetDouble instead of GetLong.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.speed", ref wk, DRAROTEC.SysJsonType.Double, true, Double.MinValue, Double.MaxValue, null)) {
                    // The double is narrowed to float, which keeps about seven significant digits,
                    // so 1.5 is stored exactly while 0.1 becomes 0.100000001490116....
                    data.speed = (float)wk.GetDouble();
                }
            }

            // ALAC用.Loop回数(1はループしない事を表す)
            {
                var wk = __jsonData.Pickout("loopCount");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.loopCount", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.loopCount = (int)wk.GetLong();
                }
            }

            {
                var wk = __jsonData.Pickout("loopCountC");
                // loopCountC has its own key and field, separate from loopCount, and is read with
                // the same Long check and int narrowing.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.loopCountC", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.loopCountC = (int)wk.GetLong();
                }
            }

            // アクションの再生タイムスケール
            {
                var wk = __jsonData.Pickout("timeScale");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.timeScale", ref wk, DRAROTEC.SysJsonType.Double, true, Double.MinValue, Double.MaxValue, null)) {
                    // timeScale and loopTimeScale go through the same Double check and float
                    // narrowing as speed.
                    data.timeScale = (float)wk.GetDouble();
                }
            }

            // Loop(除くLast)のタイムスケール
            {
                var wk = __jsonData.Pickout("loopTimeScale");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.loopTimeScale", ref wk, DRAROTEC.SysJsonType.Double, true, Double.MinValue, Double.MaxValue, null)) {
                    data.loopTimeScale = (float)wk.GetDouble();
                }
            }

            // アクションの許可
            {
                var wk = __jsonData.Pickout("permission");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.permission", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.permission = (int)wk.GetLong();
                }
            }

            // 切り替え判定可能フレーム 開始
            {
                var wk = __jsonData.Pickout("startFrameA");
                // The frame bounds are four independent start/end pairs labelled A to D, and
                // nothing in this method compares a start with its end, so their ordering is kept
                // exactly as the input gives it.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startFrameA", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.startFrameA = (int)wk.GetLong();
                }
            }

            // 切り替え判定可能フレーム 終了
            {
                var wk = __jsonData.Pickout("endFrameA");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.endFrameA", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.endFrameA = (int)wk.GetLong();
                }
            }

            // 切り替え判定不能フレーム 開始
            {
                var wk = __jsonData.Pickout("startFrameB");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startFrameB", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.startFrameB = (int)wk.GetLong();
                }
            }

            // 切り替え判定不能フレーム 終了
            {
                var wk = __jsonData.Pickout("endFrameB");
                // endFrameB is narrowed like the other frames, so a frame count above int.MaxValue
                // in the input wraps to a negative number.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.endFrameB", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.endFrameB = (int)wk.GetLong();
                }
            }

            // 切り替え判定可能フレーム 開始
            {
                var wk = __jsonData.Pickout("startFrameC");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startFrameC", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.startFrameC = (int)wk.GetLong();
                }
            }

            // 切り替え判定可能フレーム 終了
            {
                var wk = __jsonData.Pickout("endFrameC");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.endFrameC", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.endFrameC = (int)wk.GetLong();
                }
            }

            // 切り替え判定不能フレーム 開始
            {
                var wk = __jsonData.Pickout("startFrameD");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startFrameD", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.startFrameD = (int)wk.GetLong();
                }
            }

            // 切り替え判定不能フレーム 終了
            {
                var wk = __jsonData.Pickout("endFrameD");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.endFrameD", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.endFrameD = (int)wk.GetLong();
                }
            }

            // 弱点
            {
                var wk = __jsonData.Pickout("weakPoint");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.weakPoint", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // weakPoint, reactionDamageRate, reaction, trapAffect, shrinkRate,
                    // counterAction and startPos follow the same scalar pattern, each taken from
                    // its own key.
                    data.weakPoint = (int)wk.GetLong();
                }
            }

            // リアクションダメージ率
            {
                var wk = __jsonData.Pickout("reactionDamageRate");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.reactionDamageRate", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.reactionDamageRate = (int)wk.GetLong();
                }
            }

            // アクション成功時の移行先のステート名
            {
                var wk = __jsonData.Pickout("changeState");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.changeState", ref wk, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
                    // changeState is one of four string keys, with name, effectName and thenState,
                    // and all four are stored as GetString returns them.
                    data.changeState = wk.GetString();
                }
            }

            // リアクション
            {
                var wk = __jsonData.Pickout("reaction");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.reaction", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.reaction = (int)wk.GetLong();
                }
            }

            // トラップの効きの種類
            {
                var wk = __jsonData.Pickout("trapAffect");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.trapAffect", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.trapAffect = (int)wk.GetLong();
                }
            }

            // 通常縮小の縮む比率
            {
                var wk = __jsonData.Pickout("shrinkRate");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.shrinkRate", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.shrinkRate = (int)wk.GetLong();
                }
            }

            // カウンターアクション
            {
                var wk = __jsonData.Pickout("counterAction");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.counterAction", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.counterAction = (int)wk.GetLong();
                }
            }

            // 位置
            {
                var wk = __jsonData.Pickout("startPos");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startPos", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.startPos = (int)wk.GetLong();
                }
            }

            // 判定反転用距離（A）
            {
                var wk = __jsonData.Pickout("flipPosA");
                // List-typed keys are checked against SysJsonType.List and then copied into a new
                // int array sized from wk.Count, so [3, -1, 7] yields int[3] { 3, -1, 7 } and an
                // empty list yields a zero-length array.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipPosA", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipPosA = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        // Each element is read with GetLong and narrowed to int with the same
                        // wrap-around as the scalar fields, and only the list as a whole goes
                        // through Verify.
                        data.flipPosA[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用距離（B）
            {
                var wk = __jsonData.Pickout("flipPosB");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipPosB", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    // flipPosB, flipPosC and flipPosD repeat the flipPosA copy under their own
                    // keys, and the four arrays are independent and may differ in length.
                    data.flipPosB = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipPosB[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用距離（C）
            {
                var wk = __jsonData.Pickout("flipPosC");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipPosC", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipPosC = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipPosC[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用距離（D）
            {
                var wk = __jsonData.Pickout("flipPosD");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipPosD", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipPosD = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipPosD[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 初期ダメージ
            {
                var wk = __jsonData.Pickout("startDamage");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.startDamage", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // startDamage is a scalar read between the flipPos and flipDamage list groups,
                    // with the usual Long-to-int narrowing.
                    data.startDamage = (int)wk.GetLong();
                }
            }

            // 判定反転用ダメージ（A）
            {
                var wk = __jsonData.Pickout("flipDamageA");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipDamageA", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    // The flipDamage arrays are copied the same way as the flipPos arrays, and
                    // nothing ties flipDamageA's length to flipPosA's, so lists of sizes 2 and 3
                    // are both kept as they are.
                    data.flipDamageA = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipDamageA[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用ダメージ（B）
            {
                var wk = __jsonData.Pickout("flipDamageB");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipDamageB", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipDamageB = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipDamageB[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用ダメージ（C）
            {
                var wk = __jsonData.Pickout("flipDamageC");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipDamageC", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipDamageC = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipDamageC[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 判定反転用ダメージ（D）
            {
                var wk = __jsonData.Pickout("flipDamageD");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.flipDamageD", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    data.flipDamageD = new int[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        data.flipDamageD[i0] = (int)wk[i0].GetLong();
                    }
                }
            }

            // 条件ガード
            {
                var wk = __jsonData.Pickout("condGuard");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.condGuard", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    // condGuard, thenAction and the extra parameters below are scalar ints read
                    // with the same Long check.
                    data.condGuard = (int)wk.GetLong();
                }
            }

            // アクション判定成功の移行先のステート名
            {
                var wk = __jsonData.Pickout("thenState");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.thenState", ref wk, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
                    // thenState is stored separately from changeState, and each string comes from
                    // its own key.
                    data.thenState = wk.GetString();
                }
            }

            // アクション判定成功時の移行先アクションの指定
            {
                var wk = __jsonData.Pickout("thenAction");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.thenAction", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.thenAction = (int)wk.GetLong();
                }
            }

            // 追加デフォルトパラメータ1
            {
                var wk = __jsonData.Pickout("extraParam1");
                // extraParam1 to extraParam5 are five separate int fields, each read under its own
                // key rather than from a list.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.extraParam1", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.extraParam1 = (int)wk.GetLong();
                }
            }

            // 追加デフォルトパラメータ2
            {
                var wk = __jsonData.Pickout("extraParam2");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.extraParam2", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.extraParam2 = (int)wk.GetLong();
                }
            }

            // 追加デフォルトパラメータ3
            {
                var wk = __jsonData.Pickout("extraParam3");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.extraParam3", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.extraParam3 = (int)wk.GetLong();
                }
            }

            // 追加デフォルトパラメータ4
            {
                var wk = __jsonData.Pickout("extraParam4");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.extraParam4", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.extraParam4 = (int)wk.GetLong();
                }
            }

            // 追加デフォルトパラメータ5
            {
                var wk = __jsonData.Pickout("extraParam5");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.extraParam5", ref wk, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
                    data.extraParam5 = (int)wk.GetLong();
                }
            }

            // ヒット単位のパラメータ（複数あり）
            {
                var wk = __jsonData.Pickout("hitInfos");
                // hitInfos is also verified as a List, but each of its elements is a nested object
                // rather than a number.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonMonsterActionParamData.hitInfos", ref wk, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
                    // The array length is fixed from wk.Count before any element is mapped, so a
                    // list of two objects gives an array of two entries, filled in list order.
                    data.hitInfos = new SimJsonMonsterAttackHitInfo[wk.Count];
                    for (var i0 = 0; i0 < wk.Count; i0++) {
                        // Each element is handed to
                        // SimJsonMonsterAttackHitInfoSerializer.DeserializeJsonData, which builds
                        // its own object and runs its own VerifyEmptyObject on that element before
                        // this loop moves on.
                        data.hitInfos[i0] = SimJsonMonsterAttackHitInfoSerializer.DeserializeJsonData(wk[i0]);
                    }
                }
            }

            // This check runs only after every Pickout call above, so a field added to the type
            // needs its own Pickout block before this line for its key to be read before the
            // object is checked.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonMonsterActionParamData", __jsonData);
            // Fields whose Verify call returned false come back at their initial values, and this
            // method signals nothing for them itself.
            return data;
        }

        /// <summary>
        /// データからJSONデータに変換
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonMonsterActionParamData __data)
        {
            // Builds an empty dictionary node and writes one key per field, in the same order that
            // DeserializeJsonData reads them.
            var jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // アクションの種類
            jsonData["actionType"] = __data.actionType;

            // アクションの分類フラグ
            jsonData["actionFunc"] = __data.actionFunc;

            // アクション名
            jsonData["name"] = __data.name;

            // 演出エフェクト名
            jsonData["effectName"] = __data.effectName;

            // アニメーションの再生倍速（=１として、ジャンプなどで速めるときは１より大きい）
            jsonData["speed"] = __data.speed;

            // ALAC用.Loop回数(1はループしない事を表す)
            jsonData["loopCount"] = __data.loopCount;

            // loopCountC is written right after loopCount, matching its place in
            // DeserializeJsonData.
            jsonData["loopCountC"] = __data.loopCountC;

            // アクションの再生タイムスケール
            jsonData["timeScale"] = __data.timeScale;

            // Loop(除くLast)のタイムスケール
            jsonData["loopTimeScale"] = __data.loopTimeScale;

            // アクションの許可
            jsonData["permission"] = __data.permission;

            // 切り替え判定可能フレーム 開始
            jsonData["startFrameA"] = __data.startFrameA;

            // 切り替え判定可能フレーム 終了
            jsonData["endFrameA"] = __data.endFrameA;

            // 切り替え判定不能フレーム 開始
            jsonData["startFrameB"] = __data.startFrameB;

            // 切り替え判定不能フレーム 終了
            jsonData["endFrameB"] = __data.endFrameB;

            // 切り替え判定可能フレーム 開始
            jsonData["startFrameC"] = __data.startFrameC;

            // 切り替え判定可能フレーム 終了
            jsonData["endFrameC"] = __data.endFrameC;

            // 切り替え判定不能フレーム 開始
            jsonData["startFrameD"] = __data.startFrameD;

            // 切り替え判定不能フレーム 終了
            jsonData["endFrameD"] = __data.endFrameD;

            // 弱点
            jsonData["weakPoint"] = __data.weakPoint;

            // リアクションダメージ率
            jsonData["reactionDamageRate"] = __data.reactionDamageRate;

            // アクション成功時の移行先のステート名
            jsonData["changeState"] = __data.changeState;

            // リアクション
            jsonData["reaction"] = __data.reaction;

            // トラップの効きの種類
            jsonData["trapAffect"] = __data.trapAffect;

            // 通常縮小の縮む比率
            jsonData["shrinkRate"] = __data.shrinkRate;

            // カウンターアクション
            jsonData["counterAction"] = __data.counterAction;

            // 位置
            jsonData["startPos"] = __data.startPos;

            // 判定反転用距離（A）
            foreach (var wk0 in __data.flipPosA) {
                // Elements are appended one at a time through the flipPosA entry, so when the
                // array is empty the loop body never runs and this method never touches that key.
                // If the array is null, foreach throws NullReferenceException.
                jsonData["flipPosA"].Add(wk0);
            }

            // 判定反転用距離（B）
            foreach (var wk0 in __data.flipPosB) {
                // The flipPosB, flipPosC and flipPosD loops work the same way, each on its own
                // key, and each keeps its array's element order.
                jsonData["flipPosB"].Add(wk0);
            }

            // 判定反転用距離（C）
            foreach (var wk0 in __data.flipPosC) {
                jsonData["flipPosC"].Add(wk0);
            }

            // 判定反転用距離（D）
            foreach (var wk0 in __data.flipPosD) {
                jsonData["flipPosD"].Add(wk0);
            }

            // 初期ダメージ
            jsonData["startDamage"] = __data.startDamage;

            // 判定反転用ダメージ（A）
            foreach (var wk0 in __data.flipDamageA) {
                // The flipDamage arrays use the same append loop as flipPos, so the output list
                // for each holds the ints in array order.
                jsonData["flipDamageA"].Add(wk0);
            }

            // 判定反転用ダメージ（B）
            foreach (var wk0 in __data.flipDamageB) {
                jsonData["flipDamageB"].Add(wk0);
            }

            // 判定反転用ダメージ（C）
            foreach (var wk0 in __data.flipDamageC) {
                jsonData["flipDamageC"].Add(wk0);
            }

            // 判定反転用ダメージ（D）
            foreach (var wk0 in __data.flipDamageD) {
                // flipDamageD is the last integer list, and the scalar keys that follow are
                // assigned directly like those before the lists.
                jsonData["flipDamageD"].Add(wk0);
            }

            // 条件ガード
            jsonData["condGuard"] = __data.condGuard;

            // アクション判定成功の移行先のステート名
            jsonData["thenState"] = __data.thenState;

            // アクション判定成功時の移行先アクションの指定
            jsonData["thenAction"] = __data.thenAction;

            // 追加デフォルトパラメータ1
            jsonData["extraParam1"] = __data.extraParam1;

            // 追加デフォルトパラメータ2
            jsonData["extraParam2"] = __data.extraParam2;

            // 追加デフォルトパラメータ3
            jsonData["extraParam3"] = __data.extraParam3;

            // 追加デフォルトパラメータ4
            jsonData["extraParam4"] = __data.extraParam4;

            // 追加デフォルトパラメータ5
            jsonData["extraParam5"] = __data.extraParam5;

            // ヒット単位のパラメータ（複数あり）
            foreach (var wk0 in __data.hitInfos) {
                // Each hit entry becomes its own dictionary through
                // SimJsonMonsterAttackHitInfoSerializer.SerializeJsonData before it is appended,
                // so the hitInfos list holds nested objects in array order.
                jsonData["hitInfos"].Add(SimJsonMonsterAttackHitInfoSerializer.SerializeJsonData(wk0));
            }

            // The tree is returned unrendered, so Serialize can turn it into text or a caller can
            // embed it in a larger tree.
            return jsonData;
        }
    }
}
