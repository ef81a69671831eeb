/*
 * Converts a guild-settings reply between JSON text and a SimJsonGuildSetting object. Deserialize
 * parses the text into a DRAROTEC.SysJsonData tree and passes it to DeserializeJsonData, which
 * takes each known key out, checks its type, copies it into a new object, and finally checks that
 * no keys are left over. Serialize goes the other way: SerializeJsonData builds a dictionary
 * holding every field, and ToString renders it. Both directions use the same seven key names, so a
 * change to one key must be made in both methods.
 */
using System;
using System.Text;

namespace Simulation
{
    /// <summary>
    /// ギルド設定
    /// コメント(一言)変更時は、コメントフィールドのみに入力をください
    /// @param 
    ///    name(string)ギルド名 
    ///    guildType(int)ギルドタイプ 
    ///    comment(string)挨拶コメント 
    ///    guildOfferType(int)ギルド加入申請タイプ（0:自由に加入 1:申請を承認制） 
    /// @return 
    ///    res(HTTPSTATUS) 
    ///    stat(LuaStatus)スクリプトの結果 
    ///    msg(string)エラーコードがあれば 
    ///    name(string)ギルド名 
    ///    guildType(int)ギルドタイプ 
    ///    comment(string)挨拶コメント 
    /// </summary>
    public class SimJsonGuildSetting
    {
        /// <summary>
        /// Both are filled from JSON longs by an int cast, so only values inside the int range come
        /// through unchanged.
        /// </summary>
        public int res;
        public int stat;
        /// <summary>
        /// guildType and guildOfferType stay 0 when their optional keys are absent.
        /// </summary>
        public int guildType;
        public int guildOfferType;
        /// <summary>
        /// The strings start as empty rather than null, so an absent optional key leaves "" for
        /// callers to read.
        /// </summary>
        public string msg = string.Empty;
        public string name = string.Empty;
        public string comment = string.Empty;
    }

    public class SimJsonGuildSettingSerializer
    {
        /// <summary>
        /// Parses the text first and then maps it, so both malformed text and unexpected keys
        /// surface from this one call.
        /// </summary>
        static public SimJsonGuildSetting Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildSetting __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Only res is required; name, guildType, comment, guildOfferType, msg and stat are all
        /// optional and keep their defaults when absent.
        /// </summary>
        static public SimJsonGuildSetting DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // Starting from a new object is what makes every skipped optional field keep its class
            // default.
            var __data = new SimJsonGuildSetting();
            {
                var j = __jsonData.Pickout("res");
                // The true argument is what makes res the only required key here; every other
                // Verify in this method passes false.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.res", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    // In an unchecked context, 4294967297 (2^32 + 1) would be stored as 1 after
                    // this cast.
                    __data.res = (int)j.GetLong();
                }
            }

            {
                // The key is removed even when Verify rejects it, so a key of the wrong type does
                // not remain for the final empty-object check.
                var j = __jsonData.Pickout("msg");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("stat");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.stat", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.stat = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("name");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.name", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.name = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("guildType");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.guildType", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.guildType = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("comment");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.comment", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.comment = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("guildOfferType");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSetting.guildOfferType", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    // Per the doc comment, 0 lets players join freely and 1 requires approval;
                    // absent means 0.
                    __data.guildOfferType = (int)j.GetLong();
                }
            }
            
            // Runs after all picks so only extra keys are flagged.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildSetting", __jsonData);
            // By this point the JSON object has had its known keys removed, so it is no longer
            // usable for a second mapping.
            return __data;
        }

        /// <summary>
        /// Writes every field back under the key names the deserializer reads.
        /// </summary>
        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildSetting __data)
        {
            // A new dictionary is built on each call, so the object returned is not shared with
            // earlier calls.
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            __jsonData["res"] = (DRAROTEC.SysJsonData)(__data.res);
            __jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __jsonData["stat"] = (DRAROTEC.SysJsonData)(__data.stat);
            __jsonData["name"] = (DRAROTEC.SysJsonData)(__data.name);
            __jsonData["guildType"] = (DRAROTEC.SysJsonData)(__data.guildType);
            __jsonData["comment"] = (DRAROTEC.SysJsonData)(__data.comment);
            // guildOfferType is written even when it is the default 0, so the output always
            // carries all seven keys.
            __jsonData["guildOfferType"] = (DRAROTEC.SysJsonData)(__data.guildOfferType);
            return __jsonData;
        }
    }
}
