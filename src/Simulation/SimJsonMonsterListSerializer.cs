/*
 * Converts the monster list response between JSON and SimJsonMonsterList. DeserializeJsonData
 * reads res, msg and stat as scalars. It then passes each element of the monsters array to
 * SimJsonMonsterpediaItemDataSerializer.DeserializeJsonData and ends with VerifyEmptyObject on the
 * outer tree. SerializeJsonData writes the scalars and appends each element's serialized text.
 * SimSeqHttpRequestMonsterList calls DeserializeJsonData on a tree it has already parsed.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスター一覧のシリアライザ
  /// </summary>
  public class SimJsonMonsterListSerializer
  {
    /// <summary>
    /// JSONテキストをデシリアライズする
    /// </summary>
    public static SimJsonMonsterList Deserialize(string __jsonText)
    {
      SysJsonData unzipped = SysJsonData.CreateFromJsonText(__jsonText);
      SimJsonMonsterList target = DeserializeJsonData(unzipped);

      return target;
    }

    /// <summary>
    /// クラスをシリアライズする
    /// </summary>
    public static string Serialize(SimJsonMonsterList __data)
    {
      return SerializeJsonData(__data).ToString(true, true);
    }
    /// <summary>
    /// JSONデータをデシリアライズする
    /// </summary>
    public static SimJsonMonsterList DeserializeJsonData(SysJsonData __jsonData)
    {
      SimJsonMonsterList target = new SimJsonMonsterList();

      // リザルトコード
      {
        SysJsonData jsonData_res = __jsonData.Pickout("res");
        string token = "SimJsonMonsterList.res";
        if (SysJsonUtil.Verify(token, ref jsonData_res, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.res = (int)jsonData_res.GetLong();
        }
      }

      // エラー時のメッセージ
      {
        SysJsonData jsonData_msg = __jsonData.Pickout("msg");
        string token = "SimJsonMonsterList.msg";
        if (SysJsonUtil.Verify(token, ref jsonData_msg, SysJsonType.String, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.msg = jsonData_msg.GetString();
        }
      }

      // このステータスがEND_DATAなら終了
      {
        SysJsonData jsonData_stat = __jsonData.Pickout("stat");
        string token = "SimJsonMonsterList.stat";
        // stat is assigned only when Verify returns true and otherwise stays 0.
        // SimSeqHttpRequestMonsterList reports this value through GetResStatus.
        if (SysJsonUtil.Verify(token, ref jsonData_stat, SysJsonType.Long, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.stat = (int)jsonData_stat.GetLong();
        }
      }

      // モンスターデータの配列
      {
        SysJsonData jsonData_monsters = __jsonData.Pickout("monsters");
        string token = "SimJsonMonsterList.monsters";
        if (SysJsonUtil.Verify(token, ref jsonData_monsters, SysJsonType.List, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The array is sized from Count before the loop, so an empty JSON list gives a
          // zero-length array rather than null, and its length always matches the list.
          target.monsters = new SimJsonMonsterpediaItemData[jsonData_monsters.Count];
          for (int i = 0; i < jsonData_monsters.Count; ++i)
          {
            // Each element is a nested tree handed to the item serializer, which applies its own
            // checks to that element.
            target.monsters[i] = SimJsonMonsterpediaItemDataSerializer.DeserializeJsonData(jsonData_monsters[i]);
          }
        }
      }

      SysJsonUtil.VerifyEmptyObject("SimJsonMonsterList", __jsonData);

      return target;
    }

    public static SysJsonData SerializeJsonData(SimJsonMonsterList __data)
    {
      SysJsonData jsonData = SysJsonData.CreateDictionary();

      // リザルトコード
      jsonData["res"] = (long)__data.res;

      // エラー時のメッセージ
      jsonData["msg"] = __data.msg;

      // このステータスがEND_DATAなら終了
      jsonData["stat"] = (long)__data.stat;

      // モンスターデータの配列
      foreach (SimJsonMonsterpediaItemData value in __data.monsters)
      {
        // Each element's Serialize text is appended in array order. When monsters is empty the
        // loop body never runs.
        jsonData["monsters"].Add(SimJsonMonsterpediaItemDataSerializer.Serialize(value));
      }

      return jsonData;
    }
  }
}
