/*
 * Converts the monster base list response between JSON and SimJsonMonsterBaseList.
 * DeserializeJsonData reads res, msg and hash as scalars. It then walks the monster array, passing
 * each element to SimJsonMonsterBaseDataSerializer.DeserializeJsonData, and ends with
 * VerifyEmptyObject on the top-level tree. SerializeJsonData writes the scalars and appends each
 * element's serialized text to the monster entry. SimSeqHttpRequestMonsterBaseList calls
 * Deserialize on the raw response text.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスターベースリストのシリアライザ
  /// </summary>
  public class SimJsonMonsterBaseListSerializer
  {
    /// <summary>
    /// JSONテキストをデシリアライズする
    /// </summary>
    public static SimJsonMonsterBaseList Deserialize(string __jsonText)
    {
      SysJsonData unzipped = SysJsonData.CreateFromJsonText(__jsonText);
      SimJsonMonsterBaseList target = DeserializeJsonData(unzipped);

      return target;
    }

    /// <summary>
    /// クラスをシリアライズする
    /// </summary>
    public static string Serialize(SimJsonMonsterBaseList __data)
    {
      return SerializeJsonData(__data).ToString(true, true);
    }
    /// <summary>
    /// JSONデータをデシリアライズする
    /// </summary>
    public static SimJsonMonsterBaseList DeserializeJsonData(SysJsonData __jsonData)
    {
      SimJsonMonsterBaseList target = new SimJsonMonsterBaseList();

      // リザルトコード
      {
        SysJsonData jsonData_res = __jsonData.Pickout("res");
        string token = "SimJsonMonsterBaseList.res";
        if (SysJsonUtil.Verify(token, ref jsonData_res, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.res = (int)jsonData_res.GetLong();
        }
      }

      // エラー時のメッセージ
      {
        SysJsonData jsonData_msg = __jsonData.Pickout("msg");
        string token = "SimJsonMonsterBaseList.msg";
        // msg passes false as the fourth Verify argument, unlike res, hash and monster, which pass
        // true.
        if (SysJsonUtil.Verify(token, ref jsonData_msg, SysJsonType.String, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.msg = jsonData_msg.GetString();
        }
      }

      // 図鑑ハッシュ
      {
        SysJsonData jsonData_hash = __jsonData.Pickout("hash");
        string token = "SimJsonMonsterBaseList.hash";
        if (SysJsonUtil.Verify(token, ref jsonData_hash, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.hash = jsonData_hash.GetString();
        }
      }

      // モンスターベース達
      {
        SysJsonData jsonData_monster = __jsonData.Pickout("monster");
        string token = "SimJsonMonsterBaseList.monster";
        if (SysJsonUtil.Verify(token, ref jsonData_monster, SysJsonType.List, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The array is sized from Count before the loop, so its length always equals the number
          // of list elements. An empty list gives a zero-length array, not null.
          target.monster = new SimJsonMonsterBaseData[jsonData_monster.Count];
          for (int i = 0; i < jsonData_monster.Count; ++i)
          {
            // Each element is a nested tree handed to the base data serializer, which runs its own
            // Verify calls and its own VerifyEmptyObject for that element.
            target.monster[i] = SimJsonMonsterBaseDataSerializer.DeserializeJsonData(jsonData_monster[i]);
          }
        }
      }

      SysJsonUtil.VerifyEmptyObject("SimJsonMonsterBaseList", __jsonData);

      return target;
    }

    public static SysJsonData SerializeJsonData(SimJsonMonsterBaseList __data)
    {
      SysJsonData jsonData = SysJsonData.CreateDictionary();

      // リザルトコード
      jsonData["res"] = (long)__data.res;

      // エラー時のメッセージ
      jsonData["msg"] = __data.msg;

      // 図鑑ハッシュ
      jsonData["hash"] = __data.hash;

      // モンスターベース達
      foreach (SimJsonMonsterBaseData value in __data.monster)
      {
        // Each element goes through Serialize, which returns text, and that text is appended in
        // array order. With an empty monster array the loop body never runs.
        jsonData["monster"].Add(SimJsonMonsterBaseDataSerializer.Serialize(value));
      }

      return jsonData;
    }
  }
}
