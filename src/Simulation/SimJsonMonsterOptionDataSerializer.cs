/*
 * Converts per-monster display options between JSON and SimJsonMonsterOptionData.
 * DeserializeJsonData reads fourteen keys in a fixed sequence, each through Pickout and
 * SysJsonUtil.Verify, then calls VerifyEmptyObject on the same tree. Unlike the other serializers
 * here, it also handles doubles, which it narrows to float, and lists of plain strings, which it
 * copies element by element. SerializeJsonData reverses each conversion: floats widen to double,
 * ints widen to long, and strings are appended one at a time. Every key's fourth Verify argument
 * is true.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスター詳細のシリアライザ
  /// </summary>
  public class SimJsonMonsterOptionDataSerializer
  {
    /// <summary>
    /// JSONテキストをデシリアライズする
    /// </summary>
    public static SimJsonMonsterOptionData Deserialize(string __jsonText)
    {
      // Parsing happens only in this wrapper. DeserializeJsonData takes an already parsed tree.
      SysJsonData unzipped = SysJsonData.CreateFromJsonText(__jsonText);
      SimJsonMonsterOptionData target = DeserializeJsonData(unzipped);

      return target;
    }

    /// <summary>
    /// クラスをシリアライズする
    /// </summary>
    public static string Serialize(SimJsonMonsterOptionData __data)
    {
      // The full dictionary is built before it becomes text, so every one of the fourteen keys
      // appears in the output.
      return SerializeJsonData(__data).ToString(true, true);
    }
    /// <summary>
    /// JSONデータをデシリアライズする
    /// </summary>
    public static SimJsonMonsterOptionData DeserializeJsonData(SysJsonData __jsonData)
    {
      // The object starts from its field initializers, so a key that Verify rejects keeps its
      // default. A rejected scale therefore stays 0.0f, not 1, and a rejected node list stays a
      // zero-length array.
      SimJsonMonsterOptionData target = new SimJsonMonsterOptionData();

      // モンスターID
      {
        SysJsonData jsonData_monsterId = __jsonData.Pickout("monsterId");
        string token = "SimJsonMonsterOptionData.monsterId";
        if (SysJsonUtil.Verify(token, ref jsonData_monsterId, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.monsterId = (int)jsonData_monsterId.GetLong();
        }
      }

      // アニメプレフィックス
      {
        SysJsonData jsonData_animPrefix = __jsonData.Pickout("animPrefix");
        string token = "SimJsonMonsterOptionData.animPrefix";
        if (SysJsonUtil.Verify(token, ref jsonData_animPrefix, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.animPrefix = jsonData_animPrefix.GetString();
        }
      }

      // 使用モデル名
      {
        SysJsonData jsonData_baseModel = __jsonData.Pickout("baseModel");
        string token = "SimJsonMonsterOptionData.baseModel";
        if (SysJsonUtil.Verify(token, ref jsonData_baseModel, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.baseModel = jsonData_baseModel.GetString();
        }
      }

      // 使用モデル名(浮種のみ)
      {
        SysJsonData jsonData_model = __jsonData.Pickout("model");
        string token = "SimJsonMonsterOptionData.model";
        if (SysJsonUtil.Verify(token, ref jsonData_model, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.model = jsonData_model.GetString();
        }
      }

      // 自動で鳴らすSE
      {
        SysJsonData jsonData_seName = __jsonData.Pickout("seName");
        string token = "SimJsonMonsterOptionData.seName";
        if (SysJsonUtil.Verify(token, ref jsonData_seName, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.seName = jsonData_seName.GetString();
        }
      }

      // モンスターの大きさ
      {
        SysJsonData jsonData_size = __jsonData.Pickout("size");
        string token = "SimJsonMonsterOptionData.size";
        if (SysJsonUtil.Verify(token, ref jsonData_size, SysJsonType.String, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.size = jsonData_size.GetString();
        }
      }

      // モンスターのスケール値
      {
        SysJsonData jsonData_scale = __jsonData.Pickout("scale");
        string token = "SimJsonMonsterOptionData.scale";
        // Double is the JSON type checked for scale and for all three offsets, with bounds that
        // span the whole double range.
        if (SysJsonUtil.Verify(token, ref jsonData_scale, SysJsonType.Double, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The double is narrowed to float, which keeps roughly seven significant digits. For
          // example, 0.1 read here and written back by SerializeJsonData comes out as
          // 0.100000001490116.
          target.scale = (float)jsonData_scale.GetDouble();
        }
      }

      // X方向オフセット値
      {
        SysJsonData jsonData_offsetX = __jsonData.Pickout("offsetX");
        string token = "SimJsonMonsterOptionData.offsetX";
        if (SysJsonUtil.Verify(token, ref jsonData_offsetX, SysJsonType.Double, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // Same double-to-float narrowing as scale; offsetY and offsetZ below follow this pattern
          // too.
          target.offsetX = (float)jsonData_offsetX.GetDouble();
        }
      }

      // Y方向オフセット値
      {
        SysJsonData jsonData_offsetY = __jsonData.Pickout("offsetY");
        string token = "SimJsonMonsterOptionData.offsetY";
        if (SysJsonUtil.Verify(token, ref jsonData_offsetY, SysJsonType.Double, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.offsetY = (float)jsonData_offsetY.GetDouble();
        }
      }

      // Z方向オフセット値
      {
        SysJsonData jsonData_offsetZ = __jsonData.Pickout("offsetZ");
        string token = "SimJsonMonsterOptionData.offsetZ";
        if (SysJsonUtil.Verify(token, ref jsonData_offsetZ, SysJsonType.Double, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          target.offsetZ = (float)jsonData_offsetZ.GetDouble();
        }
      }

      // 初期アニメ番号
      {
        SysJsonData jsonData_startAction = __jsonData.Pickout("startAction");
        string token = "SimJsonMonsterOptionData.startAction";
        if (SysJsonUtil.Verify(token, ref jsonData_startAction, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The long from GetLong is narrowed to int, like every integer key in this method.
          target.startAction = (int)jsonData_startAction.GetLong();
        }
      }

      // エフェクトアタッチノード
      {
        SysJsonData jsonData_effectNodes = __jsonData.Pickout("effectNodes");
        string token = "SimJsonMonsterOptionData.effectNodes";
        if (SysJsonUtil.Verify(token, ref jsonData_effectNodes, SysJsonType.List, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // The array is sized from Count before the loop, so an empty JSON list yields a
          // zero-length array, not null.
          target.effectNodes = new string[jsonData_effectNodes.Count];
          for (int i = 0; i < jsonData_effectNodes.Count; ++i)
          {
            // Only the list itself goes through Verify; each element is read directly with
            // GetString without a per-element type check.
            target.effectNodes[i] = jsonData_effectNodes[i].GetString();
          }
        }
      }

      // 部位破壊可能ノード
      {
        SysJsonData jsonData_weakNodes = __jsonData.Pickout("weakNodes");
        string token = "SimJsonMonsterOptionData.weakNodes";
        if (SysJsonUtil.Verify(token, ref jsonData_weakNodes, SysJsonType.List, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // Same pattern as effectNodes. It sits in its own braces so that token can be declared
          // again without a clash.
          target.weakNodes = new string[jsonData_weakNodes.Count];
          for (int i = 0; i < jsonData_weakNodes.Count; ++i)
          {
            target.weakNodes[i] = jsonData_weakNodes[i].GetString();
          }
        }
      }

      // 各モンスター特性フラグ達
      {
        SysJsonData jsonData_propertyFlag = __jsonData.Pickout("propertyFlag");
        string token = "SimJsonMonsterOptionData.propertyFlag";
        if (SysJsonUtil.Verify(token, ref jsonData_propertyFlag, SysJsonType.Long, true, double.MinValue, double.MaxValue, /*default:*/ null))
        {
          // All the flags arrive as one Long narrowed to int, so only the low 32 bits survive the
          // cast.
          target.propertyFlag = (int)jsonData_propertyFlag.GetLong();
        }
      }

      // This runs after all fourteen Pickout calls, so it sees the tree as those calls left it and
      // reports under the name SimJsonMonsterOptionData.
      SysJsonUtil.VerifyEmptyObject("SimJsonMonsterOptionData", __jsonData);

      return target;
    }

    /// <summary>
    /// Writes the fourteen keys in the same order DeserializeJsonData reads them, using the same
    /// key names and the JSON types that DeserializeJsonData checks for.
    /// </summary>
    public static SysJsonData SerializeJsonData(SimJsonMonsterOptionData __data)
    {
      // A new dictionary is made on every call, so separate calls never share output.
      SysJsonData jsonData = SysJsonData.CreateDictionary();

      // モンスターID
      jsonData["monsterId"] = (long)__data.monsterId;

      // アニメプレフィックス
      jsonData["animPrefix"] = __data.animPrefix;

      // 使用モデル名
      jsonData["baseModel"] = __data.baseModel;

      // 使用モデル名(浮種のみ)
      jsonData["model"] = __data.model;

      // 自動で鳴らすSE
      jsonData["seName"] = __data.seName;

      // モンスターの大きさ
      jsonData["size"] = __data.size;

      // モンスターのスケール値
      jsonData["scale"] = (double)__data.scale;

      // X方向オフセット値
      jsonData["offsetX"] = (double)__data.offsetX;

      // Y方向オフセット値
      jsonData["offsetY"] = (double)__data.offsetY;

      // Z方向オフセット値
      jsonData["offsetZ"] = (double)__data.offsetZ;

      // 初期アニメ番号
      jsonData["startAction"] = (long)__data.startAction;

      // エフェクトアタッチノード
      foreach (string value in __data.effectNodes)
      {
        // Strings are appended one at a time in array order. An empty effectNodes array leaves the
        // loop body unrun, so nothing is added for it.
        jsonData["effectNodes"].Add(value);
      }

      // 部位破壊可能ノード
      foreach (string value in __data.weakNodes)
      {
        // Same element-by-element append as effectNodes. An empty weakNodes array adds nothing.
        jsonData["weakNodes"].Add(value);
      }

      // 各モンスター特性フラグ達
      jsonData["propertyFlag"] = (long)__data.propertyFlag;

      return jsonData;
    }
  }
}
