//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;
using System.Text;


/**
 * パスワード応答
 */
namespace Simulation
{
    // POJO
    public class SimJsonPassword
    {
        // 結果コード
        public int    res = 0;

        // メッセージ
        public string msg = String.Empty;

        // 実行ステータス
        public int stat = 0;
    }

    // 変換系
    public class SimJsonPasswordSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPassword Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // Parsing and field checks both happen in DeserializeJsonData; this method only adds
            // the text parsing step.
            return SimJsonPasswordSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPassword __data )
        {
            // Builds the dictionary with SerializeJsonData and renders it as text. The keys it
            // writes are the same three that DeserializeJsonData reads, so the text can be passed
            // back through Deserialize.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPassword DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPassword __jsonClass = new SimJsonPassword();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData res = __jsonData.Pickout("res");
// Each field is picked out by key and checked for its JSON type before it is copied. When the
// check fails, the field keeps its initializer value, here 0. The bounds passed are the full
// double range, so these calls set no narrower numeric limit.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPassword.res", ref res, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// The long is narrowed to int without a range check; in the default unchecked context 2147483648
// becomes -2147483648.
__jsonClass.res = (int) res.GetLong();
}

DRAROTEC.SysJsonData msg = __jsonData.Pickout("msg");
// msg and stat pass false as the fourth argument where res passes true, which is the only
// difference in how their checks are called apart from the expected type.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPassword.msg", ref msg, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.msg = msg.GetString();
}

DRAROTEC.SysJsonData stat = __jsonData.Pickout("stat");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPassword.stat", ref stat, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.stat = (int) stat.GetLong();
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPassword", __jsonData);

            // Returned only after the check for unreferenced elements has run, so any new field
            // must be picked out above that check.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPassword __data )
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
            __jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
            __jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;


            return __jsonData;
        }
    }
}
