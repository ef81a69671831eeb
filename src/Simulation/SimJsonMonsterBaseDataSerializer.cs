/*
 * Converts monster base records between JSON and SimJsonMonsterBaseData. Deserialize parses text
 * into a SysJsonData tree and passes it to DeserializeJsonData. DeserializeJsonData reads twelve
 * keys one by one, each through Pickout and then SysJsonUtil.Verify, and copies a value into a
 * fresh object only when Verify returns true. After the last key it calls VerifyEmptyObject on the
 * same tree. Serialize goes the other way: SerializeJsonData builds a dictionary, and Serialize
 * turns it into text. SimJsonMonsterBaseListSerializer calls DeserializeJsonData and Serialize
 * once per element of its list.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスターベースデータのシリアライザ
  /// </summary>
  public class SimJsonMonsterBaseDataSerializer
  {
    /// <summary>
    /// JSONテキストをデシリアライズする
    /// </summary>
    public static SimJsonMonsterBaseData Deserialize(string __jsonText)
    {
      // Parsing happens only in this wrapper. DeserializeJsonData takes an already parsed tree,
      // which is how the list serializer can feed it each array element directly.
      SysJsonData unzipped = SysJsonData.CreateFromJsonText(__jsonText);
      SimJsonMonsterBaseData target = DeserializeJsonData(unzipped);

      return target;
    }

    /// <summary>
    /// クラスをシリアライズする
    /// </summary>
    public static string Serialize(SimJsonMonsterBaseData __data)
    {
      // The dictionary is built in full before it becomes text, so the text holds every key that
      // SerializeJsonData writes, including fields that still hold their class defaults.
      return SerializeJsonData(__data).ToString(true, true);
    }
    /// <summary>
    /// JSONデータをデシリアライズする
    /// </summary>
    public static SimJsonMonsterBaseData DeserializeJsonData(SysJsonData __jsonData)
    {
      // The object starts from its field initializers. Any key for which Verify returns false
      // leaves its field at 0, an empty string or false; for example, if Verify rejects rarity,
      // target.rarity stays 0.
      SimJsonMonsterBaseData target = new SimJsonMonsterBaseData();

      // モンスターID
      {
        SysJsonData jsonData_monsterId = __jsonData.Pickout("monsterId");
        // The token joins the class and field names, for example SimJsonMonsterBaseData.monsterId,
        // and is what Verify receives to identify this key. Each field sits in its own braces so
        // that token can be declared again in the next block.
        string token = "SimJsonMonsterBaseData.monsterId";
        // Every integer key in this method passes SysJsonType.Long, bounds that span the whole
        // double range, and a null default, so no numeric key here gets a narrower range.
        if (SysJsonUtil.Verify(token, ref jsonData_monsterId, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The long from GetLong is narrowed to int. In an unchecked context, a value such as
          // 4294967301 (2^32 + 5) arrives as 5.
          target.monsterId = (int)jsonData_monsterId.GetLong();
        }
      }

      // モンスター名
      {
        SysJsonData jsonData_name = __jsonData.Pickout("name");
        string token = "SimJsonMonsterBaseData.name";
        // String keys use the same call shape as the numbers, with SysJsonType.String and the same
        // full double range as bounds.
        if (SysJsonUtil.Verify(token, ref jsonData_name, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.name = jsonData_name.GetString();
        }
      }

      // レアリティ
      {
        SysJsonData jsonData_rarity = __jsonData.Pickout("rarity");
        string token = "SimJsonMonsterBaseData.rarity";
        if (SysJsonUtil.Verify(token, ref jsonData_rarity, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.rarity = (int)jsonData_rarity.GetLong();
        }
      }

      // 属性番号
      {
        SysJsonData jsonData_property = __jsonData.Pickout("property");
        string token = "SimJsonMonsterBaseData.property";
        if (SysJsonUtil.Verify(token, ref jsonData_property, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.property = (int)jsonData_property.GetLong();
        }
      }

      // 大分類
      {
        SysJsonData jsonData_classis = __jsonData.Pickout("classis");
        string token = "SimJsonMonsterBaseData.classis";
        if (SysJsonUtil.Verify(token, ref jsonData_classis, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.classis = (int)jsonData_classis.GetLong();
        }
      }

      // 大分類テキスト
      {
        SysJsonData jsonData_classisText = __jsonData.Pickout("classisText");
        string token = "SimJsonMonsterBaseData.classisText";
        if (SysJsonUtil.Verify(token, ref jsonData_classisText, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.classisText = jsonData_classisText.GetString();
        }
      }

      // 小分類
      {
        SysJsonData jsonData_familia = __jsonData.Pickout("familia");
        string token = "SimJsonMonsterBaseData.familia";
        if (SysJsonUtil.Verify(token, ref jsonData_familia, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.familia = (int)jsonData_familia.GetLong();
        }
      }

      // 小分類テキスト
      {
        SysJsonData jsonData_familiaText = __jsonData.Pickout("familiaText");
        string token = "SimJsonMonsterBaseData.familiaText";
        if (SysJsonUtil.Verify(token, ref jsonData_familiaText, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.familiaText = jsonData_familiaText.GetString();
        }
      }

      // アイコン画像の種類
      {
        SysJsonData jsonData_fgType = __jsonData.Pickout("fgType");
        string token = "SimJsonMonsterBaseData.fgType";
        if (SysJsonUtil.Verify(token, ref jsonData_fgType, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.fgType = (int)jsonData_fgType.GetLong();
        }
      }

      // 図鑑順
      {
        SysJsonData jsonData_listNo = __jsonData.Pickout("listNo");
        string token = "SimJsonMonsterBaseData.listNo";
        if (SysJsonUtil.Verify(token, ref jsonData_listNo, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.listNo = (int)jsonData_listNo.GetLong();
        }
      }

      // 図鑑コンプリート報酬
      {
        SysJsonData jsonData_gearCompleteId = __jsonData.Pickout("gearCompleteId");
        string token = "SimJsonMonsterBaseData.gearCompleteId";
        if (SysJsonUtil.Verify(token, ref jsonData_gearCompleteId, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.gearCompleteId = (int)jsonData_gearCompleteId.GetLong();
        }
      }

      // ダミーフラグ
      {
        SysJsonData jsonData_isDummy = __jsonData.Pickout("isDummy");
        string token = "SimJsonMonsterBaseData.isDummy";
        // isDummy is the only key in this method whose fourth Verify argument is false; the other
        // eleven keys all pass true.
        if (SysJsonUtil.Verify(token, ref jsonData_isDummy, SysJsonType.Bool, false, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.isDummy = jsonData_isDummy.GetBool();
        }
      }

      // This runs after all twelve Pickout calls, so it sees the tree as those calls left it and
      // reports under the class name SimJsonMonsterBaseData.
      SysJsonUtil.VerifyEmptyObject("SimJsonMonsterBaseData", __jsonData);

      return target;
    }

    /// <summary>
    /// Writes all twelve fields under the same keys DeserializeJsonData reads. Ints are widened to
    /// long and the strings and the bool go in as they are, so key names and JSON types match what
    /// DeserializeJsonData checks for.
    /// </summary>
    public static SysJsonData SerializeJsonData(SimJsonMonsterBaseData __data)
    {
      // A new dictionary is made on every call, so separate calls never share output.
      SysJsonData jsonData = SysJsonData.CreateDictionary();

      // モンスターID
      jsonData["monsterId"] = (long)__data.monsterId;

      // モンスター名
      jsonData["name"] = __data.name;

      // レアリティ
      jsonData["rarity"] = (long)__data.rarity;

      // 属性番号
      jsonData["property"] = (long)__data.property;

      // 大分類
      jsonData["classis"] = (long)__data.classis;

      // 大分類テキスト
      jsonData["classisText"] = __data.classisText;

      // 小分類
      jsonData["familia"] = (long)__data.familia;

      // 小分類テキスト
      jsonData["familiaText"] = __data.familiaText;

      // アイコン画像の種類
      jsonData["fgType"] = (long)__data.fgType;

      // 図鑑順
      jsonData["listNo"] = (long)__data.listNo;

      // 図鑑コンプリート報酬
      jsonData["gearCompleteId"] = (long)__data.gearCompleteId;

      // ダミーフラグ
      jsonData["isDummy"] = __data.isDummy;

      return jsonData;
    }
  }
}
