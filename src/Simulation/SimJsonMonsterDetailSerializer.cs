/*
 * Converts the monster detail response between JSON and SimJsonMonsterDetail. DeserializeJsonData
 * reads res, msg and stat as scalars, hands the monster dictionary to
 * SimJsonMonsterpediaDataSerializer, and ends with VerifyEmptyObject on the outer tree.
 * SerializeJsonData writes the same four keys, with monster set to the text returned by the pedia
 * data serializer. SimSeqHttpRequestMonsterDetail calls DeserializeJsonData on a tree it has
 * already parsed.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスター詳細情報のシリアライザ
  /// </summary>
  public class SimJsonMonsterDetailSerializer
  {
    /// <summary>
    /// JSONテキストをデシリアライズする
    /// </summary>
    public static SimJsonMonsterDetail Deserialize(string __jsonText)
    {
      SysJsonData unzipped = SysJsonData.CreateFromJsonText(__jsonText);
      SimJsonMonsterDetail target = DeserializeJsonData(unzipped);

      return target;
    }

    /// <summary>
    /// クラスをシリアライズする
    /// </summary>
    public static string Serialize(SimJsonMonsterDetail __data)
    {
      return SerializeJsonData(__data).ToString(true, true);
    }
    /// <summary>
    /// JSONデータをデシリアライズする
    /// </summary>
    public static SimJsonMonsterDetail DeserializeJsonData(SysJsonData __jsonData)
    {
      SimJsonMonsterDetail target = new SimJsonMonsterDetail();

      // リザルトコード
      {
        SysJsonData jsonData_res = __jsonData.Pickout("res");
        string token = "SimJsonMonsterDetail.res";
        if (SysJsonUtil.Verify(token, ref jsonData_res, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.res = (int)jsonData_res.GetLong();
        }
      }

      // エラー時のメッセージ
      {
        SysJsonData jsonData_msg = __jsonData.Pickout("msg");
        string token = "SimJsonMonsterDetail.msg";
        if (SysJsonUtil.Verify(token, ref jsonData_msg, SysJsonType.String, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.msg = jsonData_msg.GetString();
        }
      }

      // ステータス
      {
        SysJsonData jsonData_stat = __jsonData.Pickout("stat");
        string token = "SimJsonMonsterDetail.stat";
        // stat and msg pass false as the fourth Verify argument, while res and monster pass true.
        if (SysJsonUtil.Verify(token, ref jsonData_stat, SysJsonType.Long, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.stat = (int)jsonData_stat.GetLong();
        }
      }

      // モンスター情報
      {
        SysJsonData jsonData_monster = __jsonData.Pickout("monster");
        string token = "SimJsonMonsterDetail.monster";
        // monster is checked as SysJsonType.Dictionary because the class field is a single object.
        // If Verify returns false, the field keeps the empty SimJsonMonsterpediaData from its
        // initializer rather than becoming null.
        if (SysJsonUtil.Verify(token, ref jsonData_monster, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.monster = SimJsonMonsterpediaDataSerializer.DeserializeJsonData(jsonData_monster);
        }
      }

      // This runs only after all four keys have gone through Pickout, so it sees the tree as those
      // calls left it.
      SysJsonUtil.VerifyEmptyObject("SimJsonMonsterDetail", __jsonData);

      return target;
    }

    public static SysJsonData SerializeJsonData(SimJsonMonsterDetail __data)
    {
      SysJsonData jsonData = SysJsonData.CreateDictionary();

      // リザルトコード
      jsonData["res"] = (long)__data.res;

      // エラー時のメッセージ
      jsonData["msg"] = __data.msg;

      // ステータス
      jsonData["stat"] = (long)__data.stat;

      // モンスター情報
      jsonData["monster"] = SimJsonMonsterpediaDataSerializer.Serialize(__data.monster);

      return jsonData;
    }
  }
}
