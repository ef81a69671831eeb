//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;
using System.Text;


/**
 * プレゼント受取
 */
namespace Simulation
{
    // POJO
    public class SimJsonPresentRecv
    {
        // 結果
        public int    res = 0;

        // エラー時のメッセージ
        public string msg = String.Empty;

        // 実行ステータス
        public int    stat = 0;

        // プレゼント一覧
        public SimJsonPresentData[] list = new SimJsonPresentData[]{ };

        /// <summary>
        /// Filled from the "cp" key, read as a Long and narrowed to int; it stays 0 when the check
        /// fails.
        /// </summary>
        public int    cp = 0;
    }

    // 変換系
    public class SimJsonPresentRecvSerializer
    {
        /**
         * JSON文字列からオブジェクトを生成
         */
        public static SimJsonPresentRecv Deserialize( string __jsonText )
        {
            // JSON文字列からSysJsonDataを生成
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // SysJsonDataから自動変換関数を利用してJsonクラスを生成
            // This only adds text parsing in front of DeserializeJsonData.
            return SimJsonPresentRecvSerializer.DeserializeJsonData(__json);
        }

        /**
         * オブジェクトからJSON文字列を生成
         */
        public static string Serialize( SimJsonPresentRecv __data )
        {
            // Text is produced from SerializeJsonData, which writes res, msg, stat, list and cp.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /**
         * SysJsonDataからオブジェクトを生成
         */
        public static SimJsonPresentRecv DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // 返却用オブジェクトを生成
            SimJsonPresentRecv __jsonClass = new SimJsonPresentRecv();

            // 各メンバの値を検査して設定する
DRAROTEC.SysJsonData res = __jsonData.Pickout("res");
// The fields follow the same pattern as the present list: pick out by key, check the type, and
// copy only on success.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentRecv.res", ref res, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue)) {
// Narrowed from long to int without a range check; in the default unchecked context 4294967297
// becomes 1.
__jsonClass.res = (int) res.GetLong();
}

DRAROTEC.SysJsonData msg = __jsonData.Pickout("msg");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentRecv.msg", ref msg, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.msg = msg.GetString();
}

DRAROTEC.SysJsonData stat = __jsonData.Pickout("stat");
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentRecv.stat", ref stat, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.stat = (int) stat.GetLong();
}

DRAROTEC.SysJsonData list = __jsonData.Pickout("list");
// Passes true as the fourth argument, like res. On failure, list keeps its empty default array.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentRecv.list", ref list, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue)) {
// Sized to list.Count before the loop fills it, so a 2-element list yields an array of length 2.
__jsonClass.list = new SimJsonPresentData[list.Count];
for(int i=0;i<list.Count;++i) {
// Each present is decoded by SimJsonPresentDataSerializer, so its id stays a long.
__jsonClass.list[i] = SimJsonPresentDataSerializer.DeserializeJsonData(list[i]);

}
}

DRAROTEC.SysJsonData cp = __jsonData.Pickout("cp");
// cp passes false as the fourth argument, like msg and stat.
if(DRAROTEC.SysJsonUtil.Verify("SimJsonPresentRecv.cp", ref cp, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue)) {
__jsonClass.cp = (int) cp.GetLong();
}


            // 未参照要素の検査
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonPresentRecv", __jsonData);

            // Returned once the unreferenced-element check has covered all five keys.
            return __jsonClass;
        }

        /**
         * SysJsonDataに変換
         */
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonPresentRecv __data )
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
            __jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
            __jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;
            // A list is created under the key before the loop, so an empty array still produces an
            // empty list.
            __jsonData["list"] = DRAROTEC.SysJsonData.CreateList();
            // list must not be null, since foreach over a null array throws
            // NullReferenceException.
            foreach(SimJsonPresentData listInstance in __data.list) {
            __jsonData["list"].Add(SimJsonPresentDataSerializer.SerializeJsonData(listInstance));
            }
            // cp is written after list, matching the order DeserializeJsonData reads the keys.
            __jsonData["cp"] = (DRAROTEC.SysJsonData)__data.cp;

            return __jsonData;
        }
    }
}
