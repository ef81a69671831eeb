//
// Json Serializer for SimJsonHome
//
// This file is auto-generated.
//
// So, do not touch this file.
//
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonHome; only res, systemInfo, userParam and friendList are checked as
    /// required, and every other key is optional.
    /// </summary>
    public class SimJsonHomeSerializer
    {
        /// <summary>
        /// Converts the home reply between JSON text, SysJsonData and SimJsonHome, in both
        /// directions. Deserialize parses the text and passes the tree to DeserializeJsonData.
        /// DeserializeJsonData takes each known key out with Pickout, checks its type with
        /// SysJsonUtil.Verify, and hands nested objects and list elements to their own serializers'
        /// DeserializeJsonData. Once every known key has been taken out, VerifyEmptyObject sees
        /// only the keys left over. Serialize runs the other way, building a dictionary with
        /// SerializeJsonData and rendering it with ToString(true, true). The instance constructor
        /// is empty; all the work is done in static methods.
        /// </summary>
        public SimJsonHomeSerializer()
        {
        }

        /// <summary>
        /// Parsing and mapping happen in one call, and the parsed SysJsonData never reaches the
        /// caller, so the keys that Pickout removes from it are not visible outside.
        /// </summary>
        public static SimJsonHome Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// The two true arguments to ToString are the same ones the other serializers in Simulation
        /// pass.
        /// </summary>
        public static string Serialize(SimJsonHome __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        /// <summary>
        /// Nested objects and lists are handed to their own serializers, which run their own key
        /// checks.
        /// </summary>
        public static SimJsonHome DeserializeJsonData(SysJsonData __jsonData)
        {
            // data starts with the defaults that SimJsonHome gives its fields. Each block below
            // overwrites one field, and only when that key passes Verify.
            SimJsonHome data = new SimJsonHome();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                // res is one of the four keys with the required flag set to true. Like the other
                // numeric fields here, it is read as a long and cast to Int32.
                if (SysJsonUtil.Verify("SimJsonHome.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                // When Verify returns false for an optional key, the field keeps the value it was
                // given in SimJsonHome.
                if (SysJsonUtil.Verify("SimJsonHome.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonHome.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                // systemInfo and userParam must both be dictionaries. Each is handed whole to its
                // own serializer, which does its own Pickout and leftover-key check on that inner
                // object.
                SysJsonData __key = __jsonData.Pickout("systemInfo");
                // Dictionary keys are checked as SysJsonType.Dictionary before the nested mapper
                // is called.
                if (SysJsonUtil.Verify("SimJsonHome.systemInfo", ref __key, SysJsonType.Dictionary, true))
                {
                    data.systemInfo = SimJsonSystemInfoSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("userParam");
                if (SysJsonUtil.Verify("SimJsonHome.userParam", ref __key, SysJsonType.Dictionary, true))
                {
                    data.userParam = SimJsonUserParamSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("friendList");
                // friendList is checked as required, while the other lists below pass false and
                // may be missing.
                if (SysJsonUtil.Verify("SimJsonHome.friendList", ref __key, SysJsonType.List, true))
                {
                    // The array length comes from the JSON list's Count. For example, three
                    // entries give a three-element array, and an empty list gives a zero-length
                    // array.
                    data.friendList = new SimJsonPlayerData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.friendList[__i0] = SimJsonPlayerDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("friendRankingRankList");
                // friendRankingRankList, banners and menuLimit use the same sized-array loop as
                // friendList, but they pass false, so each may be absent.
                if (SysJsonUtil.Verify("SimJsonHome.friendRankingRankList", ref __key, SysJsonType.List, false))
                {
                    data.friendRankingRankList = new SimJsonFriendRankingRankData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.friendRankingRankList[__i0] = SimJsonFriendRankingRankDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("banners");
                if (SysJsonUtil.Verify("SimJsonHome.banners", ref __key, SysJsonType.List, false))
                {
                    data.banners = new SimJsonBannerData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.banners[__i0] = SimJsonBannerDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("tickers");
                if (SysJsonUtil.Verify("SimJsonHome.tickers", ref __key, SysJsonType.List, false))
                {
                    // tickers holds plain strings, so there is no nested serializer. Each element
                    // is read straight from __key[__i0].
                    data.tickers = new String[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        // Each entry is read with GetString and has no type check of its own.
                        data.tickers[__i0] = __key[__i0].GetString();
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("loginBonus");
                if (SysJsonUtil.Verify("SimJsonHome.loginBonus", ref __key, SysJsonType.Dictionary, false))
                {
                    // loginBonus and rentalBonus are optional dictionaries, each mapped by its own
                    // serializer when present.
                    data.loginBonus = SimJsonLoginBonusDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("rentalBonus");
                if (SysJsonUtil.Verify("SimJsonHome.rentalBonus", ref __key, SysJsonType.Dictionary, false))
                {
                    data.rentalBonus = SimJsonRentalBonusDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("menuLimit");
                if (SysJsonUtil.Verify("SimJsonHome.menuLimit", ref __key, SysJsonType.List, false))
                {
                    data.menuLimit = new SimJsonMenuLimitData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.menuLimit[__i0] = SimJsonMenuLimitDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("eventMissionOpenScenario");
                if (SysJsonUtil.Verify("SimJsonHome.eventMissionOpenScenario", ref __key, SysJsonType.String, false))
                {
                    data.eventMissionOpenScenario = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("info");
                // info and sendDebugLog are read as Bool; the others here are read as longs and
                // narrowed to Int32.
                if (SysJsonUtil.Verify("SimJsonHome.info", ref __key, SysJsonType.Bool, false))
                {
                    data.info = __key.GetBool();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("infoScenario");
                if (SysJsonUtil.Verify("SimJsonHome.infoScenario", ref __key, SysJsonType.String, false))
                {
                    data.infoScenario = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sendDebugLog");
                if (SysJsonUtil.Verify("SimJsonHome.sendDebugLog", ref __key, SysJsonType.Bool, false))
                {
                    data.sendDebugLog = __key.GetBool();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sendDebugNum");
                if (SysJsonUtil.Verify("SimJsonHome.sendDebugNum", ref __key, SysJsonType.Long, false))
                {
                    data.sendDebugNum = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("earlyLimit");
                if (SysJsonUtil.Verify("SimJsonHome.earlyLimit", ref __key, SysJsonType.Long, false))
                {
                    data.earlyLimit = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("rankingReward");
                if (SysJsonUtil.Verify("SimJsonHome.rankingReward", ref __key, SysJsonType.Dictionary, false))
                {
                    data.rankingReward = SimJsonRankingDecidedRewardDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("invitedFbId");
                // invitedFbId is read the same way as tickers: a list, with each element taken as
                // a string.
                if (SysJsonUtil.Verify("SimJsonHome.invitedFbId", ref __key, SysJsonType.List, false))
                {
                    data.invitedFbId = new String[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.invitedFbId[__i0] = __key[__i0].GetString();
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("isGuild");
                // isGuild is checked as a Long and narrowed to Int32, not read as a Bool like
                // info.
                if (SysJsonUtil.Verify("SimJsonHome.isGuild", ref __key, SysJsonType.Long, false))
                {
                    data.isGuild = (Int32)__key.GetLong();
                }
            }
            // Runs last because only keys no block above took out are left in the object.
            SysJsonUtil.VerifyEmptyObject("SimJsonHome", __jsonData);
            return data;
        }

        /// <summary>
        /// The layout mirrors DeserializeJsonData, so an object written here reads back with the
        /// same keys.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonHome __data)
        {
            // Keys are written in the same order as the fields are read in DeserializeJsonData.
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            // A nested object is stored as the data that its serializer returns.
            __jsonData["systemInfo"] = SimJsonSystemInfoSerializer.SerializeJsonData(__data.systemInfo);
            // userParam is stored as the dictionary its serializer returns, just like systemInfo
            // on the line above.
            __jsonData["userParam"] = SimJsonUserParamSerializer.SerializeJsonData(__data.userParam);
            // Lists are built one element at a time on __jsonData["friendList"] and the other list
            // keys.
            __jsonData["friendList"] = SysJsonData.CreateList();
            // Each friend is converted by SimJsonPlayerDataSerializer and appended to the list
            // created on the line before.
            foreach (SimJsonPlayerData __e in __data.friendList)
            {
                __jsonData["friendList"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(__e));
            }
            // Each ranking entry is converted by its own serializer and then added to the
            // friendRankingRankList key with Add.
            foreach (SimJsonFriendRankingRankData __e in __data.friendRankingRankList)
            {
                __jsonData["friendRankingRankList"].Add(SimJsonFriendRankingRankDataSerializer.SerializeJsonData(__e));
            }
            foreach (SimJsonBannerData __e in __data.banners)
            {
                __jsonData["banners"].Add(SimJsonBannerDataSerializer.SerializeJsonData(__e));
            }
            // Ticker strings are cast straight to SysJsonData, with no nested serializer.
            foreach (string __e in __data.tickers)
            {
                __jsonData["tickers"].Add((SysJsonData)__e);
            }
            // loginBonus and rentalBonus are written on every call, even though
            // DeserializeJsonData treats them as optional.
            __jsonData["loginBonus"] = SimJsonLoginBonusDataSerializer.SerializeJsonData(__data.loginBonus);
            __jsonData["rentalBonus"] = SimJsonRentalBonusDataSerializer.SerializeJsonData(__data.rentalBonus);
            // Each menu limit entry is converted by SimJsonMenuLimitDataSerializer and added to
            // the menuLimit key.
            foreach (SimJsonMenuLimitData __e in __data.menuLimit)
            {
                __jsonData["menuLimit"].Add(SimJsonMenuLimitDataSerializer.SerializeJsonData(__e));
            }
            __jsonData["eventMissionOpenScenario"] = (SysJsonData)__data.eventMissionOpenScenario;
            // info and sendDebugLog are cast directly from their field type. Unlike the numeric
            // fields, they are not widened to Int64.
            __jsonData["info"] = (SysJsonData)__data.info;
            __jsonData["infoScenario"] = (SysJsonData)__data.infoScenario;
            __jsonData["sendDebugLog"] = (SysJsonData)__data.sendDebugLog;
            // sendDebugNum and earlyLimit are widened to Int64, matching the Long type that Verify
            // checks them against when they are read.
            __jsonData["sendDebugNum"] = (SysJsonData)(Int64)__data.sendDebugNum;
            __jsonData["earlyLimit"] = (SysJsonData)(Int64)__data.earlyLimit;
            // rankingReward is stored as the dictionary returned by its serializer, the same way
            // as loginBonus.
            __jsonData["rankingReward"] = SimJsonRankingDecidedRewardDataSerializer.SerializeJsonData(__data.rankingReward);
            // Each invited id string is cast to SysJsonData and added to the invitedFbId key, the
            // same way as tickers.
            foreach (string __e in __data.invitedFbId)
            {
                __jsonData["invitedFbId"].Add((SysJsonData)__e);
            }
            // isGuild is widened to Int64 so it is written as the same Long type it is read as.
            __jsonData["isGuild"] = (SysJsonData)(Int64)__data.isGuild;
            // The returned dictionary is what Serialize renders to text.
            return __jsonData;
        }
    }
}
