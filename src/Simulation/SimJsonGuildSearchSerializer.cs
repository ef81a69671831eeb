/*
 * Converts guild search responses between JSON text and SimJsonGuildSearch objects.
 * DeserializeJsonData reads res, msg and stat as scalars and reads guildList as a list, handing
 * each element to SimJsonGuildDataSerializer. SerializeJsonData writes the same four keys,
 * building guildList element by element through that serializer. A field keeps its initial value
 * when Verify does not return true, so guildList stays a zero-length array rather than null.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Simulation
{
    /// <summary>
    /// ギルド検索
    /// @param
    ///    name(string)ギルド名 
    ///    guildType(int)ギルドタイプ 
    ///    MemberNum(int)メンバー人数でソート。1なら昇順、-1なら降順 
    ///    hallLevel(int)ギルドホールのレベルでソート。1なら昇順、-1なら降順 
    /// @return
    ///    res(HTTPSTATUS) 
    ///    stat(LuaStatus)スクリプトの結果 
    ///    msg(string)エラーコードがあれば 
    ///    guildList(GuildObj配列)
    /// GuildObj
    ///   id(long)ギルドID 
    ///   name(string)ギルド名 
    ///   level(int)ギルドホールレベル 
    ///   memberNum(int)ギルドメンバー人数 
    ///   masterName(string)マスター名 
    ///   masterAvaterImageId(long)マスターのアバター画像ID 
    ///   masterAvaterImageIndex(int)マスターのアバター画像Index 
    ///   guildType(int)ギルドタイプ 
    ///   guildRank(int)ギルドランク 
    ///   activeRate(int)活動状況 
    ///   comment(string)挨拶コメント 
    ///   top(int)ヒールなら1、アタッカーなら2、バランスなら3、アイテムなら4、未設定なら0 
    ///   attack(int)ヒールなら1、アタッカーなら2、バランスなら3、アイテムなら4、未設定なら0 
    ///   balance(int)ヒールなら1、アタッカーなら2、バランスなら3、アイテムなら4、未設定なら0 
    ///   item(int)ヒールなら1、アタッカーなら2、バランスなら3、アイテムなら4、未設定なら0 
    /// </summary>
    public class SimJsonGuildSearch
    {
        public int res;
        public int stat;
        public string msg = string.Empty;
        /// <summary>
        /// Starts as a zero-length array, so SerializeJsonData can iterate it even if nothing was
        /// ever deserialized into it.
        /// </summary>
        public SimJsonGuildData[] guildList = new SimJsonGuildData[0];
    }

    public class SimJsonGuildSearchSerializer
    {
        static public SimJsonGuildSearch Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildSearch __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        static public SimJsonGuildSearch DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonGuildSearch();
            {
                var j = __jsonData.Pickout("res");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSearch.res", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    // res passes true as Verify's fourth argument, while msg and stat pass false.
                    // The double.MinValue..double.MaxValue bounds do not narrow the range, so the
                    // unchecked cast keeps only the low 32 bits of the long.
                    __data.res = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("msg");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSearch.msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("stat");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSearch.stat", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.stat = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("guildList");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildSearch.guildList", ref j, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue) == true)
                {
                    // Replaces the default array with one sized to the JSON list. A list of 3
                    // objects yields a 3-element array filled in index order, and an empty list
                    // yields a zero-length one.
                    __data.guildList = new SimJsonGuildData[j.Count];
                    for (int i = 0; i < j.Count; i++)
                    {
                        __data.guildList[i] = SimJsonGuildDataSerializer.DeserializeJsonData(j[i]);
                    }
                }
            }
            
            // Placed after every Pickout block; a Pickout for any added key must come before it.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildSearch", __jsonData);
            return __data;
        }

        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildSearch __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            __jsonData["res"] = (DRAROTEC.SysJsonData)(__data.res);
            __jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __jsonData["stat"] = (DRAROTEC.SysJsonData)(__data.stat);
            // Each guild is appended as a JSON object; an empty list is still written.
            __jsonData["guildList"] = DRAROTEC.SysJsonData.CreateList();
            // Throws NullReferenceException if guildList was set to null, since foreach needs an
            // array instance.
            foreach (var v in __data.guildList)
            {
                __jsonData["guildList"].Add(SimJsonGuildDataSerializer.SerializeJsonData(v));
            }
            return __jsonData;
        }
    }
}
