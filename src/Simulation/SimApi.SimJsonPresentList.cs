//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;
using System.Text;


/**
 * プレゼント一覧
 */
namespace Simulation
{
    // POJO
    public class SimJsonPresentList
    {
        // 結果
        public int    res = 0;

        // エラー時のメッセージ
        public string msg = String.Empty;

        // 実行ステータス
        public int    stat = 0;

        // プレゼント一覧
        public SimJsonPresentData[] list = new SimJsonPresentData[]{ };
    }

    // 変換系
    public class SimJsonPresentListSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPresentList Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // This only adds text parsing in front of DeserializeJsonData.
            return SimJsonPresentListSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPresentList __data )
        {
            // Produces text from SerializeJsonData, with each element of list written as a nested
            // entry.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPresentList DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPresentList __jsonClass = new SimJsonPresentList();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData res = __jsonData.Pickout("res");
// res, msg and stat are read as in the other response types. Only res and list pass true as the
// fourth argument.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentList.res", ref res, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// Narrowed to int without a range check; in the default unchecked context 2147483648 becomes
// -2147483648.
__jsonClass.res = (int) res.GetLong();
}

DRAROTEC.SysJsonData msg = __jsonData.Pickout("msg");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentList.msg", ref msg, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.msg = msg.GetString();
}

DRAROTEC.SysJsonData stat = __jsonData.Pickout("stat");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentList.stat", ref stat, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.stat = (int) stat.GetLong();
}

DRAROTEC.SysJsonData list = __jsonData.Pickout("list");
// list must pass a List check. When the check fails, the field keeps its empty default array
// rather than null.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentList.list", ref list, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue)) {
// The array is sized from list.Count first, so every index the loop fills exists; a list of 3
// entries gives indexes 0 to 2.
__jsonClass.list = new SimJsonPresentData[list.Count];
for(int i=0;i<list.Count;++i) {
// Each element goes through SimJsonPresentDataSerializer.DeserializeJsonData, which runs its own
// key checks on that element.
__jsonClass.list[i] = SimJsonPresentDataSerializer.DeserializeJsonData(list[i]);

}
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPresentList", __jsonData);

            // Returned after the unreferenced-element check over res, msg, stat and list.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPresentList __data )
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
            __jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
            __jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;
            // A list is created under the key before the loop, so an empty array still writes an
            // empty list.
            __jsonData["list"] = DRAROTEC.SysJsonData.CreateList();
            // list must not be null here, since foreach over a null array throws
            // NullReferenceException.
            foreach(SimJsonPresentData listInstance in __data.list) {
            // Elements are added in array order, so DeserializeJsonData reads them back at the
            // same indexes.
            __jsonData["list"].Add(SimJsonPresentDataSerializer.SerializeJsonData(listInstance));
            }

            return __jsonData;
        }
    }
}
