//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;
using System.Text;


/**
 * プレイヤーデータ
 */
namespace Simulation
{
    // POJO
    public class SimJsonPlayerData
    {
        // ユーザーID
        public int    userId = 0;

        // プレイヤーの名前
        public string name = String.Empty;

        // プレイヤーレベル
        public int    level = 0;

        // 最終ログイン日時
        public string loginTime = String.Empty;

        // 挨拶文
        public string message = String.Empty;

        // 称号データ
        public SimJsonDegreeData degreeData = new SimJsonDegreeData();

        // 称号
        public string degree = String.Empty;

        // ランクID
        public int    rank = 0;

        // フレンド数
        public int    friend = 0;

        // 時間制限
        public string limitTime = String.Empty;

        /// <summary>
        /// Filled from the "fp" key, checked as a string with false as the fourth argument; it
        /// stays empty when the check fails.
        /// </summary>
        public string fp = String.Empty;

        // お気に入り登録しているプレイヤーかどうか
        public bool   favorite = false;

        // ハンターデータ
        public SimJsonHunterData hunter = new SimJsonHunterData();

        // コスト最大値
        public int    costMax = 0;

        // フレンドコード
        public string friendcode = String.Empty;

        // ファーストフェイス
        public int    firstface = 0;
    }

    // 変換系
    public class SimJsonPlayerDataSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPlayerData Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // This wraps DeserializeJsonData with a step that parses the text first.
            return SimJsonPlayerDataSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPlayerData __data )
        {
            // Renders the dictionary from SerializeJsonData as text, with degreeData and hunter
            // written as the values their own serializers build.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPlayerData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPlayerData __jsonClass = new SimJsonPlayerData();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData userId = __jsonData.Pickout("userId");
// Every field below follows one pattern: Pickout by key, Verify against the expected JSON type,
// then copy only if Verify returns true. A failed check leaves the initializer value: 0, an empty
// string, false or a new nested object. Only degree, limitTime, fp, favorite and firstface pass
// false as the fourth argument; the other eleven pass true.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.userId", ref userId, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// Narrowed from long to int without a range check; in the default unchecked context 4294967297
// becomes 1. The same holds for level, rank, friend, costMax and firstface.
__jsonClass.userId = (int) userId.GetLong();
}

DRAROTEC.SysJsonData name = __jsonData.Pickout("name");
// name, like the other string fields, is copied with GetString and keeps String.Empty when the
// check fails.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.name", ref name, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.name = name.GetString();
}

DRAROTEC.SysJsonData level = __jsonData.Pickout("level");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.level", ref level, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.level = (int) level.GetLong();
}

DRAROTEC.SysJsonData loginTime = __jsonData.Pickout("loginTime");
// loginTime is kept as the string the JSON holds; nothing here parses it as a date.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.loginTime", ref loginTime, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.loginTime = loginTime.GetString();
}

DRAROTEC.SysJsonData message = __jsonData.Pickout("message");
// message is copied as is, with no length or content limit applied here.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.message", ref message, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.message = message.GetString();
}

DRAROTEC.SysJsonData degreeData = __jsonData.Pickout("degreeData");
// degreeData must pass a Dictionary check. Its contents are then read by
// SimJsonDegreeDataSerializer.DeserializeJsonData, whose result replaces the default instance only
// when this check passes.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.degreeData", ref degreeData, DRAROTEC.SysJsonType.Dictionary, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.degreeData = SimJsonDegreeDataSerializer.DeserializeJsonData(degreeData);
}

DRAROTEC.SysJsonData degree = __jsonData.Pickout("degree");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.degree", ref degree, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.degree = degree.GetString();
}

DRAROTEC.SysJsonData rank = __jsonData.Pickout("rank");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.rank", ref rank, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.rank = (int) rank.GetLong();
}

DRAROTEC.SysJsonData friend = __jsonData.Pickout("friend");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.friend", ref friend, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.friend = (int) friend.GetLong();
}

DRAROTEC.SysJsonData limitTime = __jsonData.Pickout("limitTime");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.limitTime", ref limitTime, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.limitTime = limitTime.GetString();
}

DRAROTEC.SysJsonData fp = __jsonData.Pickout("fp");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.fp", ref fp, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.fp = fp.GetString();
}

DRAROTEC.SysJsonData favorite = __jsonData.Pickout("favorite");
// favorite is the one boolean field; when the check fails it stays false.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.favorite", ref favorite, DRAROTEC.SysJsonType.Bool, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.favorite = favorite.GetBool();
}

DRAROTEC.SysJsonData hunter = __jsonData.Pickout("hunter");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.hunter", ref hunter, DRAROTEC.SysJsonType.Dictionary, true, Double.MinValue, Double.MaxValue)) {
// The nested hunter object is read the same way as degreeData, through
// SimJsonHunterDataSerializer.
__jsonClass.hunter = SimJsonHunterDataSerializer.DeserializeJsonData(hunter);
}

DRAROTEC.SysJsonData costMax = __jsonData.Pickout("costMax");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.costMax", ref costMax, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.costMax = (int) costMax.GetLong();
}

DRAROTEC.SysJsonData friendcode = __jsonData.Pickout("friendcode");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.friendcode", ref friendcode, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.friendcode = friendcode.GetString();
}

DRAROTEC.SysJsonData firstface = __jsonData.Pickout("firstface");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPlayerData.firstface", ref firstface, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.firstface = (int) firstface.GetLong();
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPlayerData", __jsonData);

            // Reached only after the unreferenced-element check has covered all sixteen keys
            // picked out above, so any new field must be picked out before that check.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPlayerData __data )
        {
            // Writes all sixteen fields, including those read with false as the fourth argument,
            // so the output always carries every key DeserializeJsonData looks for.
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // Scalar fields use SysJsonData's conversions from int, string and bool.
            __jsonData["userId"] = (DRAROTEC.SysJsonData)__data.userId;
            __jsonData["name"] = (DRAROTEC.SysJsonData)__data.name;
            __jsonData["level"] = (DRAROTEC.SysJsonData)__data.level;
            // loginTime is written back exactly as stored, with no date formatting.
            __jsonData["loginTime"] = (DRAROTEC.SysJsonData)__data.loginTime;
            __jsonData["message"] = (DRAROTEC.SysJsonData)__data.message;
            // Nested objects are passed to the nested type's SerializeJsonData method and cast to
            // SysJsonData.
            __jsonData["degreeData"] = SimJsonDegreeDataSerializer.SerializeJsonData(__data.degreeData);
            __jsonData["degree"] = (DRAROTEC.SysJsonData)__data.degree;
            __jsonData["rank"] = (DRAROTEC.SysJsonData)__data.rank;
            __jsonData["friend"] = (DRAROTEC.SysJsonData)__data.friend;
            // limitTime and fp are written even when empty, so the serialized text always has
            // these keys.
            __jsonData["limitTime"] = (DRAROTEC.SysJsonData)__data.limitTime;
            __jsonData["fp"] = (DRAROTEC.SysJsonData)__data.fp;
            // favorite goes out through the bool conversion and comes back through GetBool.
            __jsonData["favorite"] = (DRAROTEC.SysJsonData)__data.favorite;
            // hunter is converted by SimJsonHunterDataSerializer, mirroring how
            // DeserializeJsonData reads it back.
            __jsonData["hunter"] = SimJsonHunterDataSerializer.SerializeJsonData(__data.hunter);
            __jsonData["costMax"] = (DRAROTEC.SysJsonData)__data.costMax;
            __jsonData["friendcode"] = (DRAROTEC.SysJsonData)__data.friendcode;
            // firstface goes out as an int; DeserializeJsonData reads it back through GetLong and
            // narrows it to int again.
            __jsonData["firstface"] = (DRAROTEC.SysJsonData)__data.firstface;

            return __jsonData;
        }
    }
}
