//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;
using System.Text;


/**
 * プレゼントデータ
 */
namespace Simulation
{
    // POJO
    public class SimJsonPresentData
    {
        // プレゼントID
        public long id = 0;

        // テキスト
        public string text = String.Empty;

        // 報酬取得日時
        public string obtainDate = String.Empty;

        // 報酬情報
        public SimJsonPrizeData data = new SimJsonPrizeData();
    }

    // 変換系
    public class SimJsonPresentDataSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPresentData Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // This only adds text parsing in front of DeserializeJsonData.
            return SimJsonPresentDataSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPresentData __data )
        {
            // Renders SerializeJsonData's dictionary as text, using the same ToString arguments as
            // the other serializers.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPresentData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPresentData __jsonClass = new SimJsonPresentData();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData id = __jsonData.Pickout("id");
// Each of the four keys is picked out, checked with true as the fourth argument, and copied only
// when the check passes; otherwise the initializer value stays.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentData.id", ref id, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// id is kept as a long, so unlike the int fields elsewhere no narrowing happens; 9000000000 is
// stored as is.
__jsonClass.id = id.GetLong();
}

DRAROTEC.SysJsonData text = __jsonData.Pickout("text");
// text is copied with GetString and keeps String.Empty when the check fails.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentData.text", ref text, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.text = text.GetString();
}

DRAROTEC.SysJsonData obtainDate = __jsonData.Pickout("obtainDate");
// obtainDate stays the text from the JSON; no date parsing is done here.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentData.obtainDate", ref obtainDate, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.obtainDate = obtainDate.GetString();
}

DRAROTEC.SysJsonData data = __jsonData.Pickout("data");
// data must pass a Dictionary check. It is then handed to
// SimJsonPrizeDataSerializer.DeserializeJsonData, whose result replaces the default
// SimJsonPrizeData.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentData.data", ref data, DRAROTEC.SysJsonType.Dictionary, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.data = SimJsonPrizeDataSerializer.DeserializeJsonData(data);
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPresentData", __jsonData);

            // Returned after the unreferenced-element check over the four keys picked out above.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPresentData __data )
        {
            // Built key by key, in the same order DeserializeJsonData reads them.
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // The id is converted as a long, not narrowed to int.
            __jsonData["id"] = (DRAROTEC.SysJsonData)__data.id;
            __jsonData["text"] = (DRAROTEC.SysJsonData)__data.text;
            __jsonData["obtainDate"] = (DRAROTEC.SysJsonData)__data.obtainDate;
            __jsonData["data"] = (DRAROTEC.SysJsonData)SimJsonPrizeDataSerializer.Serialize(__data.data);

            // The dictionary holds id, text, obtainDate and data, the four keys
            // DeserializeJsonData picks out.
            return __jsonData;
        }
    }
}
