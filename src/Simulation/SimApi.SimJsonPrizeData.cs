//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;


/**
 * 報酬情報
 */
namespace Simulation
{
    // POJO
    public class SimJsonPrizeData
    {
        // プレゼント種別
        public int type = 0;

        // プレゼントID
        public int id = 0;

        // 数量
        public int val = 0;

        /// <summary>
        /// Filled from the "param1" key, read as a Long and narrowed to int like the other three
        /// fields.
        /// </summary>
        public int param1 = 0;
    }

    // 変換系
    public class SimJsonPrizeDataSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPrizeData Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // This only adds text parsing in front of DeserializeJsonData.
            return SimJsonPrizeDataSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPrizeData __data )
        {
            // Renders SerializeJsonData's four-key dictionary as text.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPrizeData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPrizeData __jsonClass = new SimJsonPrizeData();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData type = __jsonData.Pickout("type");
// All four keys pass true as the fourth argument; a key whose check fails leaves its field at 0.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPrizeData.type", ref type, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// Narrowed to int without a range check; in the default unchecked context 2147483648 becomes
// -2147483648.
__jsonClass.type = (int) type.GetLong();
}

DRAROTEC.SysJsonData id = __jsonData.Pickout("id");
// This id is an int, narrower than the long id of the SimJsonPresentData that holds this prize in
// its data field.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPrizeData.id", ref id, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.id = (int) id.GetLong();
}

DRAROTEC.SysJsonData val = __jsonData.Pickout("val");
// val is copied as any integer the check accepts. The bounds passed are the full double range, so
// no lower bound of 0 is applied here.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPrizeData.val", ref val, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.val = (int) val.GetLong();
}

DRAROTEC.SysJsonData param1 = __jsonData.Pickout("param1");
// param1 is checked with the same arguments as type, id and val, apart from its name.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPrizeData.param1", ref param1, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
__jsonClass.param1 = (int) param1.GetLong();
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPrizeData", __jsonData);

            // Returned after the unreferenced-element check over type, id, val and param1.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPrizeData __data )
        {
            // Writes every field, so a default prize serializes as four zeros.
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["type"] = (DRAROTEC.SysJsonData)__data.type;
            __jsonData["id"] = (DRAROTEC.SysJsonData)__data.id;
            __jsonData["val"] = (DRAROTEC.SysJsonData)__data.val;
            // param1 is written last, matching the read order above.
            __jsonData["param1"] = (DRAROTEC.SysJsonData)__data.param1;

            return __jsonData;
        }
    }
}
