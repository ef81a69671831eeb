/*
 * Converts three response records (user parameters, AP recovery and BP recovery) between JSON text
 * and typed objects. It also drives the HTTP requests for the two recovery endpoints, each of
 * which can run against a local dummy server. Each serializer pairs a text-level
 * Deserialize/Serialize with object-level DeserializeJsonData/SerializeJsonData. The text methods
 * only parse or print and leave all field work to the object-level pair. Each request class sends
 * an optional type field and parses the reply. It first copies client_wait into the shared static
 * SimSeqHttpRequestManager.client_wait, then deserializes the whole top-level object into the
 * result that its GetResCode, GetErrorMessage and GetResStatus overrides read. In dummy mode a
 * phase counter first waits on a dummy-server sequence that returns a default-valued result, then
 * finishes with that result.
 */
using System;
using System.Text;


namespace Simulation {
/// <summary>
/// Converter for SimJsonUserParam with no instance state; every member besides the empty
/// constructor is static, so callers go through the class name.
/// </summary>
public class SimJsonUserParamSerializer
{
    public SimJsonUserParamSerializer()
    {
    }

    /// <summary>
    /// 文字列⇒構造体に変換します
    /// </summary>
    /// <param name="__jsonText">JsonText string.</param>
    public static SimJsonUserParam Deserialize(string __jsonText)
    {
        // The text is parsed into a SysJsonData tree before any field is looked at, so every
        // per-key check in DeserializeJsonData works on a parsed tree rather than raw text.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        // The text path and the tree path share one implementation; a caller that already holds a
        // SysJsonData can call DeserializeJsonData directly and skip the parse.
        SimJsonUserParam __data = DeserializeJsonData(__jsonData);
        return __data;
    }

    /// <summary>
    /// 構造体⇒文字列に変換します
    /// </summary>
    /// <param name="__data">SimJsonUserParam.</param>
    public static string Serialize(SimJsonUserParam __data)
    {
        // SerializeJsonData builds the dictionary node and ToString prints it; the two true flags
        // are passed to SysJsonData.ToString unchanged.
        return SerializeJsonData(__data).ToString(true, true);
    }

    /// <summary>
    /// 構造体の読み込み
    /// </summary>
    /// <param name="__jsonData">SysJsonData.</param>
    public static SimJsonUserParam DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        // Fields start at the values the new object is constructed with, and a field keeps that
        // value whenever its Verify call returns false.
        SimJsonUserParam __data = new SimJsonUserParam();
        // jsontext -> userId
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("userId");
            // Every scalar block has the same shape: Pickout takes the node for one key, and
            // Verify receives a dotted field name, the expected SysJsonType, a flag, the full
            // double range and null. Only a true result lets the value be assigned. The flag is
            // true for userId and most other keys; degree, mission, newMonster, newDegrees and
            // monsterpediaReward pass false.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.userId", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                // GetLong yields a long that is narrowed to int here. In C#'s default unchecked
                // context an out-of-range value wraps, so 2147483648 would be stored as
                // -2147483648. Every Long field in these serializers uses the same cast.
                __data.userId = (int)__jdata.GetLong();
            }
        }
        // jsontext -> level
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("level");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.level", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.level = (int)__jdata.GetLong();
            }
        }
        // jsontext -> name
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("name");
            // String keys are checked as SysJsonType.String and read with GetString instead of
            // GetLong; name and friendcode are the only string fields in this record.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.name", ref __jdata, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
                __data.name = __jdata.GetString();
            }
        }
        // jsontext -> exp
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("exp");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.exp", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.exp = (int)__jdata.GetLong();
            }
        }
        // jsontext -> expNext
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("expNext");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.expNext", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.expNext = (int)__jdata.GetLong();
            }
        }
        // jsontext -> stamina
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("stamina");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.stamina", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.stamina = (int)__jdata.GetLong();
            }
        }
        // jsontext -> staminaMax
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("staminaMax");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.staminaMax", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.staminaMax = (int)__jdata.GetLong();
            }
        }
        // jsontext -> staminaStepTime
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("staminaStepTime");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.staminaStepTime", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.staminaStepTime = (int)__jdata.GetLong();
            }
        }
        // jsontext -> staminaNextTime
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("staminaNextTime");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.staminaNextTime", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.staminaNextTime = (int)__jdata.GetLong();
            }
        }
        // jsontext -> coin
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("coin");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.coin", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.coin = (int)__jdata.GetLong();
            }
        }
        // jsontext -> gold
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("gold");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.gold", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.gold = (int)__jdata.GetLong();
            }
        }
        // jsontext -> cp
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("cp");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.cp", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.cp = (int)__jdata.GetLong();
            }
        }
        // jsontext -> fp
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("fp");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.fp", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.fp = (int)__jdata.GetLong();
            }
        }
        // jsontext -> license
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("license");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.license", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.license = (int)__jdata.GetLong();
            }
        }
        // jsontext -> licenseMax
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("licenseMax");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.licenseMax", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.licenseMax = (int)__jdata.GetLong();
            }
        }
        // jsontext -> licenseStepTime
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("licenseStepTime");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.licenseStepTime", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.licenseStepTime = (int)__jdata.GetLong();
            }
        }
        // jsontext -> licenseNextTime
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("licenseNextTime");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.licenseNextTime", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.licenseNextTime = (int)__jdata.GetLong();
            }
        }
        // jsontext -> gift
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("gift");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.gift", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.gift = (int)__jdata.GetLong();
            }
        }
        // jsontext -> info
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("info");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.info", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.info = (int)__jdata.GetLong();
            }
        }
        // jsontext -> friendRequest
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("friendRequest");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.friendRequest", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.friendRequest = (int)__jdata.GetLong();
            }
        }
        // jsontext -> degree
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("degree");
            // degree passes false as the flag, unlike the keys before it; mission and newMonster
            // are the other scalar keys that do the same.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.degree", ref __jdata, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
                __data.degree = (int)__jdata.GetLong();
            }
        }
        // jsontext -> mission
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("mission");
            // Same flag as degree; missionNo, the next key, goes back to true.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.mission", ref __jdata, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
                __data.mission = (int)__jdata.GetLong();
            }
        }
        // jsontext -> missionNo
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("missionNo");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.missionNo", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.missionNo = (int)__jdata.GetLong();
            }
        }
        // jsontext -> newMonster
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("newMonster");
            // newMonster is the last scalar key in this record that passes false.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.newMonster", ref __jdata, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
                __data.newMonster = (int)__jdata.GetLong();
            }
        }
        // jsontext -> newDegrees
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("newDegrees");
            // newDegrees is checked as SysJsonType.List with the flag false. When Verify returns
            // false, the array is never created and the field keeps its initial value.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.newDegrees", ref __jdata, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
                // The array is sized from the list's Count before any element is read, so it
                // always has exactly one slot per list entry.
                __data.newDegrees = new SimJsonDegreeData[__jdata.Count];
                for (int i = 0; i < __jdata.Count; i++) {
                    // Each entry goes to SimJsonDegreeDataSerializer.DeserializeJsonData, so
                    // per-element rules live in that serializer. A list of three entries yields an
                    // array of length three in the same order.
                    __data.newDegrees[i] = SimJsonDegreeDataSerializer.DeserializeJsonData(__jdata[i]);
                }
            }
        }
        // jsontext -> ticket
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("ticket");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.ticket", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.ticket = (int)__jdata.GetLong();
            }
        }
        // jsontext -> competition
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("competition");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.competition", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.competition = (int)__jdata.GetLong();
            }
        }
        // jsontext -> gear
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("gear");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.gear", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.gear = (int)__jdata.GetLong();
            }
        }
        // jsontext -> gearMax
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("gearMax");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.gearMax", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.gearMax = (int)__jdata.GetLong();
            }
        }
        // jsontext -> friendNum
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("friendNum");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.friendNum", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.friendNum = (int)__jdata.GetLong();
            }
        }
        // jsontext -> friendMax
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("friendMax");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.friendMax", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.friendMax = (int)__jdata.GetLong();
            }
        }
        // jsontext -> deckNo
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("deckNo");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.deckNo", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.deckNo = (int)__jdata.GetLong();
            }
        }
        // jsontext -> friendcode
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("friendcode");
            // friendcode uses the string form of the check with the flag true, like name.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.friendcode", ref __jdata, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
                __data.friendcode = __jdata.GetString();
            }
        }
        // jsontext -> rainbowGearPaid
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("rainbowGearPaid");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.rainbowGearPaid", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.rainbowGearPaid = (int)__jdata.GetLong();
            }
        }
        // jsontext -> rainbowGearFree
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("rainbowGearFree");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.rainbowGearFree", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.rainbowGearFree = (int)__jdata.GetLong();
            }
        }
        // jsontext -> potStamina
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("potStamina");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.potStamina", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.potStamina = (int)__jdata.GetLong();
            }
        }
        // jsontext -> potPower
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("potPower");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.potPower", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.potPower = (int)__jdata.GetLong();
            }
        }
        // jsontext -> orbToreru
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("orbToreru");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.orbToreru", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.orbToreru = (int)__jdata.GetLong();
            }
        }
        // jsontext -> monsterpediaReward
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("monsterpediaReward");
            // monsterpediaReward mirrors newDegrees: a List check with the flag false, and the
            // array is created only when Verify returns true.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserParam.monsterpediaReward", ref __jdata, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
                __data.monsterpediaReward = new SimJsonMonsterpediaRewardData[__jdata.Count];
                for (int i = 0; i < __jdata.Count; i++) {
                    // Elements go through SimJsonMonsterpediaRewardDataSerializer, keeping list
                    // order, so index i in the JSON lands at index i in the array.
                    __data.monsterpediaReward[i] = SimJsonMonsterpediaRewardDataSerializer.DeserializeJsonData(__jdata[i]);
                }
            }
        }
        // This runs after every known key has been passed to Pickout, with the record name and the
        // same top-level object, so it sees __jsonData as left after all the blocks above.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonUserParam", __jsonData);
        // The object is returned whatever VerifyEmptyObject found; nothing here reports which
        // fields kept their initial values.
        return __data;
    }

    /// <summary>
    /// 構造体の書き出し
    /// </summary>
    /// <param name="__data">SimJsonUserParam</param>
    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonUserParam __data)
    {
        // Writing starts from a fresh dictionary node and uses the same key order as the reader,
        // so a serialized record lists its keys in the order DeserializeJsonData consumes them.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        // data.userId -> jsontext
        {
            // Scalar fields are written through the indexer with no condition, so zero values and
            // initial values are emitted too; only the two array fields are ever omitted.
            __jsonData["userId"] = __data.userId;
        }
        // data.level -> jsontext
        {
            __jsonData["level"] = __data.level;
        }
        // data.name -> jsontext
        {
            // name and friendcode are the only string values written; each goes to the indexer as
            // is.
            __jsonData["name"] = __data.name;
        }
        // data.exp -> jsontext
        {
            __jsonData["exp"] = __data.exp;
        }
        // data.expNext -> jsontext
        {
            __jsonData["expNext"] = __data.expNext;
        }
        // data.stamina -> jsontext
        {
            __jsonData["stamina"] = __data.stamina;
        }
        // data.staminaMax -> jsontext
        {
            __jsonData["staminaMax"] = __data.staminaMax;
        }
        // data.staminaStepTime -> jsontext
        {
            __jsonData["staminaStepTime"] = __data.staminaStepTime;
        }
        // data.staminaNextTime -> jsontext
        {
            __jsonData["staminaNextTime"] = __data.staminaNextTime;
        }
        // data.coin -> jsontext
        {
            __jsonData["coin"] = __data.coin;
        }
        // data.gold -> jsontext
        {
            __jsonData["gold"] = __data.gold;
        }
        // data.cp -> jsontext
        {
            __jsonData["cp"] = __data.cp;
        }
        // data.fp -> jsontext
        {
            __jsonData["fp"] = __data.fp;
        }
        // data.license -> jsontext
        {
            __jsonData["license"] = __data.license;
        }
        // data.licenseMax -> jsontext
        {
            __jsonData["licenseMax"] = __data.licenseMax;
        }
        // data.licenseStepTime -> jsontext
        {
            __jsonData["licenseStepTime"] = __data.licenseStepTime;
        }
        // data.licenseNextTime -> jsontext
        {
            __jsonData["licenseNextTime"] = __data.licenseNextTime;
        }
        // data.gift -> jsontext
        {
            __jsonData["gift"] = __data.gift;
        }
        // data.info -> jsontext
        {
            __jsonData["info"] = __data.info;
        }
        // data.friendRequest -> jsontext
        {
            __jsonData["friendRequest"] = __data.friendRequest;
        }
        // data.degree -> jsontext
        {
            __jsonData["degree"] = __data.degree;
        }
        // data.mission -> jsontext
        {
            __jsonData["mission"] = __data.mission;
        }
        // data.missionNo -> jsontext
        {
            __jsonData["missionNo"] = __data.missionNo;
        }
        // data.newMonster -> jsontext
        {
            __jsonData["newMonster"] = __data.newMonster;
        }
        // data.newDegrees -> jsontext
        if (__data.newDegrees != null) {
            // When newDegrees is null this loop never runs and no statement here touches the
            // newDegrees key. Otherwise each element is serialized in array order.
            for (int i = 0; i < __data.newDegrees.Length; i++) {
                // Each pass reads the newDegrees entry through the indexer and calls Add on it, so
                // all element nodes collect under that one key, index 0 first.
                __jsonData["newDegrees"].Add(SimJsonDegreeDataSerializer.SerializeJsonData(__data.newDegrees[i]));
            }
        }
        // data.ticket -> jsontext
        {
            __jsonData["ticket"] = __data.ticket;
        }
        // data.competition -> jsontext
        {
            __jsonData["competition"] = __data.competition;
        }
        // data.gear -> jsontext
        {
            __jsonData["gear"] = __data.gear;
        }
        // data.gearMax -> jsontext
        {
            __jsonData["gearMax"] = __data.gearMax;
        }
        // data.friendNum -> jsontext
        {
            __jsonData["friendNum"] = __data.friendNum;
        }
        // data.friendMax -> jsontext
        {
            __jsonData["friendMax"] = __data.friendMax;
        }
        // data.deckNo -> jsontext
        {
            __jsonData["deckNo"] = __data.deckNo;
        }
        // data.friendcode -> jsontext
        {
            __jsonData["friendcode"] = __data.friendcode;
        }
        // data.rainbowGearPaid -> jsontext
        {
            __jsonData["rainbowGearPaid"] = __data.rainbowGearPaid;
        }
        // data.rainbowGearFree -> jsontext
        {
            __jsonData["rainbowGearFree"] = __data.rainbowGearFree;
        }
        // data.potStamina -> jsontext
        {
            __jsonData["potStamina"] = __data.potStamina;
        }
        // data.potPower -> jsontext
        {
            __jsonData["potPower"] = __data.potPower;
        }
        // data.orbToreru -> jsontext
        {
            __jsonData["orbToreru"] = __data.orbToreru;
        }
        // data.monsterpediaReward -> jsontext
        if (__data.monsterpediaReward != null) {
            // Same rule as newDegrees: a null monsterpediaReward array means no statement here
            // touches that key.
            for (int i = 0; i < __data.monsterpediaReward.Length; i++) {
                // Each element is converted by SimJsonMonsterpediaRewardDataSerializer and
                // appended under the monsterpediaReward key in index order.
                __jsonData["monsterpediaReward"].Add(SimJsonMonsterpediaRewardDataSerializer.SerializeJsonData(__data.monsterpediaReward[i]));
            }
        }
        // The node is returned unprinted so it can be embedded in a larger tree; Serialize is the
        // path that turns it into text.
        return __jsonData;
    }
}
}


namespace Simulation {
/// <summary>
/// APをリカバリーのレスポンス
/// </summary>
public class SimJsonUserRecoverAp
{
    /// <summary>
    /// ステータスコード
    /// 200 	正常終了
    /// 500	異常終了
    /// </summary>
    public int res = 0;

    /// <summary>
    /// 異常終了時のメッセージ
    /// コンテニューのときはATKユーザがエラーにならないように空文字にしておく
    /// </summary>
    public string msg = string.Empty;

    /// <summary>
    /// コンテニューするかどうか
    /// 0:コンテニューしない
    /// 1:コンテニューする
    /// </summary>
    public int stat = 0;

    /// <summary>
    /// リカバリー前のAP値
    /// </summary>
    public int old_val = 0;

    /// <summary>
    /// リカバリー後のAP値
    /// </summary>
    public int new_val = 0;

}
}


namespace Simulation {
/// <summary>
/// Static converter between SimJsonUserRecoverAp and SysJsonData, following the same
/// read-verify-assign and write-every-field pattern as the user parameter serializer.
/// </summary>
public class SimJsonUserRecoverApSerializer
{
    public SimJsonUserRecoverApSerializer()
    {
    }

    /// <summary>
    /// 文字列⇒構造体に変換します
    /// </summary>
    /// <param name="__jsonText">JsonText string.</param>
    public static SimJsonUserRecoverAp Deserialize(string __jsonText)
    {
        // Parses first, then delegates, exactly as the user parameter serializer does.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        SimJsonUserRecoverAp __data = DeserializeJsonData(__jsonData);
        return __data;
    }

    /// <summary>
    /// 構造体⇒文字列に変換します
    /// </summary>
    /// <param name="__data">SimJsonUserRecoverAp.</param>
    public static string Serialize(SimJsonUserRecoverAp __data)
    {
        // Prints the node from SerializeJsonData with both ToString flags set to true.
        return SerializeJsonData(__data).ToString(true, true);
    }

    /// <summary>
    /// 構造体の読み込み
    /// </summary>
    /// <param name="__jsonData">SysJsonData.</param>
    public static SimJsonUserRecoverAp DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        // res, msg, stat, old_val and new_val start at 0, empty, 0, 0 and 0 from the field
        // initializers, and each keeps that value if its Verify call returns false.
        SimJsonUserRecoverAp __data = new SimJsonUserRecoverAp();
        // jsontext -> res
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("res");
            // res is checked with the flag true; msg and stat, the next two keys, use false.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverAp.res", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.res = (int)__jdata.GetLong();
            }
        }
        // jsontext -> msg
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("msg");
            // msg passes false as the flag, so its handling can differ from res; when Verify
            // returns false it stays string.Empty.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverAp.msg", ref __jdata, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
                __data.msg = __jdata.GetString();
            }
        }
        // jsontext -> stat
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("stat");
            // stat passes false as well; if it is not assigned it stays 0, which GetResStatus then
            // returns for a non-null result.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverAp.stat", ref __jdata, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
                __data.stat = (int)__jdata.GetLong();
            }
        }
        // jsontext -> old_val
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("old_val");
            // old_val and new_val both use the flag true, like res.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverAp.old_val", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.old_val = (int)__jdata.GetLong();
            }
        }
        // jsontext -> new_val
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("new_val");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverAp.new_val", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.new_val = (int)__jdata.GetLong();
            }
        }
        // Every one of the five keys has gone through Pickout before this check sees the object.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonUserRecoverAp", __jsonData);
        return __data;
    }

    /// <summary>
    /// 構造体の書き出し
    /// </summary>
    /// <param name="__data">SimJsonUserRecoverAp</param>
    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonUserRecoverAp __data)
    {
        // All five fields are written unconditionally, so the output always has res, msg, stat,
        // old_val and new_val.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        // data.res -> jsontext
        {
            __jsonData["res"] = __data.res;
        }
        // data.msg -> jsontext
        {
            // msg goes to the indexer as is; with the default value it is written as an empty
            // string.
            __jsonData["msg"] = __data.msg;
        }
        // data.stat -> jsontext
        {
            __jsonData["stat"] = __data.stat;
        }
        // data.old_val -> jsontext
        {
            __jsonData["old_val"] = __data.old_val;
        }
        // data.new_val -> jsontext
        {
            __jsonData["new_val"] = __data.new_val;
        }
        // The unprinted node is returned; Serialize adds the text step.
        return __jsonData;
    }
}
}


namespace Simulation {
/// <summary>
/// Dummy-server step for the AP recovery request; its only work happens in cmdEntry, which finishes
/// with a locally built result.
/// </summary>
public class SimSeqDummyServerUserRecoverAp : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestUserRecoverAp	request_	= null;

	public SimSeqDummyServerUserRecoverAp( SimSeqHttpRequestUserRecoverAp request )
	{
		this.request_	= request;
	}

	protected override void
	cmdEntry()
	{
		// The result comes only from field initializers, so the requester receives res 0, an empty
		// msg, stat 0 and old_val and new_val of 0.
		SimJsonUserRecoverAp result = new SimJsonUserRecoverAp();
		// Done hands the object back; phase 1 of the request's cmdDummyServer reads it from
		// lastRequest.result.
		Done( result );
	}
}
}


namespace Simulation {
/// <summary>
/// HTTP関連処理
/// </summary>
public class SimSeqHttpRequestUserRecoverAp : SimSeqHttpRequestBase
{
	/// <summary>
	/// 要求引数
	/// <summary>
	private int							__type				 = 0;
	/// <summary>
	/// Records whether type was ever assigned, so an explicit 0 can be told apart from the default
	/// 0.
	/// </summary>
	private bool						__type__set			 = false;
	/// <summary>
	/// Assigning type also raises __type__set; nothing shown here ever clears that flag again.
	/// </summary>
	public  int							type
	{
		get { return this.__type;		}
		// Setting type to 0 still marks it as set, so setupField_ then sends type=0 instead of
		// leaving the field out.
		set { this.__type = value; this.__type__set = true;		}
	}

	/// <summary>
	/// 結果
	/// <summary>
	private SimJsonUserRecoverAp	__jsonResult		 = null;
	/// <summary>
	/// Read-only view of the last parsed or dummy result; it stays null until Deserialize runs or
	/// phase 1 of cmdDummyServer completes.
	/// </summary>
	public	SimJsonUserRecoverAp	jsonResult
	{
		get { return this.__jsonResult;		}
	}

	private DRAROTEC.SysCommandRequest	request_			 = null;

	protected override string
	url
	{
		// Endpoint path for AP recovery; the Bp request differs only in this path and its result
		// type.
		get { return "/socialsv/game/UserRecoverAp.do";				}
	}
	protected override void
	setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		// The field is added only after the type setter has run. If type was never assigned, no
		// type field is sent; if it was set to 7, the field type with text 7 is added.
		if ( this.__type__set )	httpRequest.AddField( "type"		, this.__type.ToString()		);
	}
	protected override object
	Deserialize( string __jsonText )
	{
		// The same top-level node is used both for the client_wait lookup and for the full record
		// parse that follows.
		DRAROTEC.SysJsonData		__jsonTop		 = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );

		// クライアントスリープ情報
		DRAROTEC.SysJsonData		__jsonData_stat	 = __jsonTop.Find( "client_wait" );
		// client_wait is optional: when Find returns null the shared value is left untouched.
		if ( __jsonData_stat != null )
		{
			// The value is stored on a static member of SimSeqHttpRequestManager, so it is shared
			// state visible beyond this request instance.
			SimSeqHttpRequestManager.client_wait = __jsonData_stat.intValue;
		}

		// The top-level object itself is deserialized as the record, so res, msg, stat, old_val
		// and new_val are read from the same level as client_wait.
		this.__jsonResult		 = SimJsonUserRecoverApSerializer.DeserializeJsonData( __jsonTop );
		// The stored result is also returned as object, so the caller and the jsonResult property
		// see the same instance.
		return __jsonResult;
	}

	/// <summary>
	/// DosOfflineを除くDummyServerのメソッド
	/// <summary>
	protected override void
	cmdDummyServer()
	{
		// Each call handles the current phase only: phase 0 starts the dummy-server sequence and
		// phase 1 collects its result.
		switch ( this.phase ) {
		case 0:
			// The dummy server is given this request, and WaitSequence is called on the sequence
			// that setupDummyServer_ returns.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerUserRecoverAp( this ) ) );
			// Advancing phase here means the next call goes to case 1 instead of starting another
			// dummy server.
			phase++;
			break;

		case 1:
            // The as cast yields null if lastRequest.result is not a SimJsonUserRecoverAp, and in
            // that case the GetRes* methods fall back to -1 or an empty string.
            __jsonResult = this.lastRequest.result as SimJsonUserRecoverAp;
			// Finishes the request with the collected result, which may be null after a failed
			// cast.
			Done( this.__jsonResult );
			break;
		}
	}

	protected override int
	GetResCode()
	{
		// -1 marks the case where no result has been parsed or collected; a parsed record reports
		// its own res, which starts at 0.
		if ( this.__jsonResult == null ) return -1;
		return this.__jsonResult.res;
	}
	protected override string
	GetErrorMessage()
	{
		// With no result the message is empty rather than null, so callers can use it without a
		// null check.
		if ( this.__jsonResult == null ) return string.Empty;
		return this.__jsonResult.msg;
	}
	protected override int
	GetResStatus()
	{
		// Like GetResCode, -1 means no result object; otherwise stat is returned as read,
		// defaulting to 0.
		if ( this.__jsonResult == null ) return -1;
		return this.__jsonResult.stat;
	}
}
}


namespace Simulation {
/// <summary>
/// 体力（AJ）をリカバリーのレスポンス
/// </summary>
public class SimJsonUserRecoverBp
{
    /// <summary>
    /// ステータスコード
    /// 200 	正常終了
    /// 500	異常終了
    /// </summary>
    public int res = 0;

    /// <summary>
    /// 異常終了時のメッセージ
    /// コンテニューのときはATKユーザがエラーにならないように空文字にしておく
    /// </summary>
    public string msg = string.Empty;

    /// <summary>
    /// コンテニューするかどうか
    /// 0:コンテニューしない
    /// 1:コンテニューする
    /// </summary>
    public int stat = 0;

}
}


namespace Simulation {
/// <summary>
/// Static converter for SimJsonUserRecoverBp, the three-field counterpart of the AP recovery
/// serializer without old_val and new_val.
/// </summary>
public class SimJsonUserRecoverBpSerializer
{
    public SimJsonUserRecoverBpSerializer()
    {
    }

    /// <summary>
    /// 文字列⇒構造体に変換します
    /// </summary>
    /// <param name="__jsonText">JsonText string.</param>
    public static SimJsonUserRecoverBp Deserialize(string __jsonText)
    {
        // Parsing happens before any field check, as in the other two serializers.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        SimJsonUserRecoverBp __data = DeserializeJsonData(__jsonData);
        return __data;
    }

    /// <summary>
    /// 構造体⇒文字列に変換します
    /// </summary>
    /// <param name="__data">SimJsonUserRecoverBp.</param>
    public static string Serialize(SimJsonUserRecoverBp __data)
    {
        // Text output is SerializeJsonData printed with both ToString flags true.
        return SerializeJsonData(__data).ToString(true, true);
    }

    /// <summary>
    /// 構造体の読み込み
    /// </summary>
    /// <param name="__jsonData">SysJsonData.</param>
    public static SimJsonUserRecoverBp DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        // res, msg and stat start at 0, empty and 0, and each keeps that value when its Verify
        // call returns false.
        SimJsonUserRecoverBp __data = new SimJsonUserRecoverBp();
        // jsontext -> res
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("res");
            // res uses the flag true while msg and stat below use false, matching the AP recovery
            // record.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverBp.res", ref __jdata, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
                __data.res = (int)__jdata.GetLong();
            }
        }
        // jsontext -> msg
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("msg");
            // If msg is not assigned it stays string.Empty, which GetErrorMessage then passes
            // through.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverBp.msg", ref __jdata, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
                __data.msg = __jdata.GetString();
            }
        }
        // jsontext -> stat
        {
            DRAROTEC.SysJsonData __jdata = __jsonData.Pickout("stat");
            // An unassigned stat stays 0 in the returned object.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUserRecoverBp.stat", ref __jdata, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
                __data.stat = (int)__jdata.GetLong();
            }
        }
        // Runs after res, msg and stat have gone through Pickout on the same object.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonUserRecoverBp", __jsonData);
        return __data;
    }

    /// <summary>
    /// 構造体の書き出し
    /// </summary>
    /// <param name="__data">SimJsonUserRecoverBp</param>
    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonUserRecoverBp __data)
    {
        // All three fields are written every time, so even a default object serializes to res 0,
        // an empty msg and stat 0.
        DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        // data.res -> jsontext
        {
            __jsonData["res"] = __data.res;
        }
        // data.msg -> jsontext
        {
            __jsonData["msg"] = __data.msg;
        }
        // data.stat -> jsontext
        {
            __jsonData["stat"] = __data.stat;
        }
        // Returns the node unprinted for embedding or for Serialize to print.
        return __jsonData;
    }
}
}


namespace Simulation {
/// <summary>
/// Dummy-server step for the BP recovery request; cmdEntry answers with a locally built result and
/// nothing else.
/// </summary>
public class SimSeqDummyServerUserRecoverBp : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestUserRecoverBp	request_	= null;

	public SimSeqDummyServerUserRecoverBp( SimSeqHttpRequestUserRecoverBp request )
	{
		this.request_	= request;
	}

	protected override void
	cmdEntry()
	{
		// Built only from field initializers, so the requester receives res 0, an empty msg and
		// stat 0.
		SimJsonUserRecoverBp result = new SimJsonUserRecoverBp();
		// Done passes the object on; phase 1 of the Bp request reads it through
		// lastRequest.result.
		Done( result );
	}
}
}


namespace Simulation {
/// <summary>
/// HTTP関連処理
/// </summary>
public class SimSeqHttpRequestUserRecoverBp : SimSeqHttpRequestBase
{
	/// <summary>
	/// 要求引数
	/// <summary>
	private int							__type				 = 0;
	/// <summary>
	/// Distinguishes an explicitly assigned type, including 0, from the initial 0.
	/// </summary>
	private bool						__type__set			 = false;
	/// <summary>
	/// The setter is the only place shown that raises __type__set.
	/// </summary>
	public  int							type
	{
		get { return this.__type;		}
		// After any assignment, even type = 0, setupField_ sends the field.
		set { this.__type = value; this.__type__set = true;		}
	}

	/// <summary>
	/// 結果
	/// <summary>
	private SimJsonUserRecoverBp	__jsonResult		 = null;
	/// <summary>
	/// Stays null until a reply is parsed or the dummy phase finishes; the three GetRes* overrides
	/// test for that null.
	/// </summary>
	public	SimJsonUserRecoverBp	jsonResult
	{
		get { return this.__jsonResult;		}
	}

	private DRAROTEC.SysCommandRequest	request_			 = null;

	protected override string
	url
	{
		// Same request shape as AP recovery, pointed at the BP recovery endpoint.
		get { return "/socialsv/game/UserRecoverBp.do";				}
	}
	protected override void
	setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		// An unassigned type is left out of the request entirely rather than sent as 0.
		if ( this.__type__set )	httpRequest.AddField( "type"		, this.__type.ToString()		);
	}
	protected override object
	Deserialize( string __jsonText )
	{
		// One parse serves both the client_wait lookup and the record parse.
		DRAROTEC.SysJsonData		__jsonTop		 = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );

		// クライアントスリープ情報
		DRAROTEC.SysJsonData		__jsonData_stat	 = __jsonTop.Find( "client_wait" );
		// A reply without client_wait leaves the shared static value as it was.
		if ( __jsonData_stat != null )
		{
			// Writes to static state shared through SimSeqHttpRequestManager, not to this request.
			SimSeqHttpRequestManager.client_wait = __jsonData_stat.intValue;
		}

		// The top-level object is parsed as the BP recovery record, so its keys sit beside
		// client_wait.
		this.__jsonResult		 = SimJsonUserRecoverBpSerializer.DeserializeJsonData( __jsonTop );
		return __jsonResult;
	}

	/// <summary>
	/// DosOfflineを除くDummyServerのメソッド
	/// <summary>
	protected override void
	cmdDummyServer()
	{
		// Two-step state machine keyed on phase: start the dummy server, then collect its result.
		switch ( this.phase ) {
		case 0:
			// The new dummy server gets this request, and WaitSequence is called on the sequence
			// from setupDummyServer_.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerUserRecoverBp( this ) ) );
			// Moving to phase 1 keeps the next call from creating a second dummy server.
			phase++;
			break;

		case 1:
            // A result of another type becomes null through the as cast instead of throwing.
            __jsonResult = this.lastRequest.result as SimJsonUserRecoverBp;
			// Completes with whatever the cast produced, possibly null.
			Done( this.__jsonResult );
			break;
		}
	}

	protected override int
	GetResCode()
	{
		// No result yields -1; otherwise the parsed or default res is returned.
		if ( this.__jsonResult == null ) return -1;
		return this.__jsonResult.res;
	}
	protected override string
	GetErrorMessage()
	{
		// No result yields an empty string, never null.
		if ( this.__jsonResult == null ) return string.Empty;
		return this.__jsonResult.msg;
	}
	protected override int
	GetResStatus()
	{
		if ( this.__jsonResult == null ) return -1;
		// Returns the record's stat, which is 0 if the reply lacked a usable stat key.
		return this.__jsonResult.stat;
	}
}
}


namespace Simulation {
/// <summary>
/// アップデータ関連レスポンスクラス
/// </summary>
public class SimJsonVersionCheck
{

    /// <summary>
    /// ステータスコード
    /// </summary>
	public int			res								 = 0;

    /// <summary>
    /// エラーメッセージ
    /// </summary>
	public string		msg								 = string.Empty;

    /// <summary>
    /// サーバーステータス
    /// 0:通常通りサーバーが立ち上がっている
    /// 1:メンテナンス
    /// 2:アップデート中
    /// 3:テスト中など未公開
    /// </summary>
	public int			stat							 = 0;

    /// <summary>
    /// アセットバージョン
    /// </summary>
	public string		assetVersion					 = string.Empty;

    /// <summary>
    /// ShopURL
    /// </summary>
	public string		shopURL							 = string.Empty;

    /// <summary>
    /// アップデータサーバーURLのトップパス
    /// </summary>
	public string		dlServer						 = string.Empty;

    /// <summary>
    /// 通信のテストサーバーパス
    /// </summary>
	public string		simServer						 = string.Empty;

    /// <summary>
    /// 結果 ( 1:継続 2:このバージョンでは利用できない(アップデータしてほしい) 3:継続(専用UI で通信エラー) 4:継続(専用UI で強制アップデートしてほしい) )
    /// </summary>
	public int			result							 = 0;

    /// <summary>
    /// メッセージ
    /// </summary>
	public string		message							 = string.Empty;

    /// <summary>
    /// 招待コードの非表示処理
    /// </summary>
	public bool			hideInvite						 = false;

    /// <summary>
    /// ハッシュ
    /// </summary>
	public string		hash							 = string.Empty;

    /// <summary>
	/// 機種チェック判定
    /// </summary>
	public int			checkCode						 = 0;

}
}
