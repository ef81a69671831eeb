/*
 * Converts SimJsonBadgeData to and from JSON text. Deserialize parses the text into a SysJsonData
 * tree and hands it to DeserializeJsonData, which takes out each known key, checks its type with
 * SysJsonUtil.Verify and copies it into a fresh object. Serialize goes the other way:
 * SerializeJsonData builds a dictionary and the text form is rendered from it. The tree-level
 * methods are public so a parent serializer, such as the badge info one, can nest this object
 * without a detour through text.
 */
namespace Simulation
{
    public class SimJsonBadgeDataSerializer
    {
        /// <summary>
        /// The parse and the field mapping are split so callers that already hold a parsed tree can
        /// go straight to DeserializeJsonData.
        /// </summary>
        public static SimJsonBadgeData Deserialize(string __jsonText) {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// Builds the tree with SerializeJsonData and renders it; every serializer here passes the
        /// same two true arguments to ToString.
        /// </summary>
        public static string Serialize(SimJsonBadgeData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Starts from a new object whose fields hold the C# defaults, so a key that is missing or
        /// fails Verify leaves 0 or false in place and the read carries on. Each Verify call names
        /// the field for its report, gives the expected type (Long for the nine int fields, Bool
        /// for the four flags), passes false as its fourth argument and passes the widest double
        /// range.
        /// </summary>
        public static SimJsonBadgeData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
            SimJsonBadgeData __result = new SimJsonBadgeData();

            DRAROTEC.SysJsonData __eventMission = __jsonData.Pickout("eventMission");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.eventMission", ref __eventMission, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // The value arrives as a long and is narrowed to int; in an unchecked context only
                // the low 32 bits survive, so 4294967297 would be stored as 1. The same cast
                // applies to every int field below.
                __result.eventMission = (int)__eventMission.GetLong();
            }

            DRAROTEC.SysJsonData __missionReward = __jsonData.Pickout("missionReward");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.missionReward", ref __missionReward, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.missionReward = (int)__missionReward.GetLong();
            }

            DRAROTEC.SysJsonData __eventQuest = __jsonData.Pickout("eventQuest");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.eventQuest", ref __eventQuest, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                // Bool fields are read with GetBool and need no narrowing.
                __result.eventQuest = __eventQuest.GetBool();
            }

            DRAROTEC.SysJsonData __newMonster = __jsonData.Pickout("newMonster");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.newMonster", ref __newMonster, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.newMonster = (int)__newMonster.GetLong();
            }

            DRAROTEC.SysJsonData __fp = __jsonData.Pickout("fp");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.fp", ref __fp, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.fp = (int)__fp.GetLong();
            }

            DRAROTEC.SysJsonData __shop = __jsonData.Pickout("shop");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.shop", ref __shop, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                __result.shop = __shop.GetBool();
            }

            DRAROTEC.SysJsonData __friendRequest = __jsonData.Pickout("friendRequest");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.friendRequest", ref __friendRequest, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.friendRequest = (int)__friendRequest.GetLong();
            }

            DRAROTEC.SysJsonData __isFree = __jsonData.Pickout("isFree");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.isFree", ref __isFree, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                __result.isFree = __isFree.GetBool();
            }

            DRAROTEC.SysJsonData __freeTime = __jsonData.Pickout("freeTime");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.freeTime", ref __freeTime, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.freeTime = (int)__freeTime.GetLong();
            }

            DRAROTEC.SysJsonData __isInvasion = __jsonData.Pickout("isInvasion");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.isInvasion", ref __isInvasion, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                __result.isInvasion = __isInvasion.GetBool();
            }

            DRAROTEC.SysJsonData __invasionTime = __jsonData.Pickout("invasionTime");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.invasionTime", ref __invasionTime, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.invasionTime = (int)__invasionTime.GetLong();
            }

            DRAROTEC.SysJsonData __missionNo = __jsonData.Pickout("missionNo");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.missionNo", ref __missionNo, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.missionNo = (int)__missionNo.GetLong();
            }

            DRAROTEC.SysJsonData __gift = __jsonData.Pickout("gift");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeData.gift", ref __gift, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.gift = (int)__gift.GetLong();
            }

            // Runs after every field has been passed to Pickout; a new field needs its Pickout and
            // Verify above this call so that this check stays last.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonBadgeData", __jsonData);
            return __result;
        }

        /// <summary>
        /// Writes all thirteen keys every time, including fields still at 0 or false, so the output
        /// always has the same key set. Each int is widened to long before the cast to SysJsonData,
        /// matching the Long type that DeserializeJsonData expects, and each bool is cast directly.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonBadgeData __data) {
            DRAROTEC.SysJsonData __result = DRAROTEC.SysJsonData.CreateDictionary();

            __result["eventMission"] = (DRAROTEC.SysJsonData)((long)__data.eventMission);
            __result["missionReward"] = (DRAROTEC.SysJsonData)((long)__data.missionReward);
            __result["eventQuest"] = (DRAROTEC.SysJsonData)(__data.eventQuest);
            __result["newMonster"] = (DRAROTEC.SysJsonData)((long)__data.newMonster);
            __result["fp"] = (DRAROTEC.SysJsonData)((long)__data.fp);
            __result["shop"] = (DRAROTEC.SysJsonData)(__data.shop);
            __result["friendRequest"] = (DRAROTEC.SysJsonData)((long)__data.friendRequest);
            __result["isFree"] = (DRAROTEC.SysJsonData)(__data.isFree);
            __result["freeTime"] = (DRAROTEC.SysJsonData)((long)__data.freeTime);
            __result["isInvasion"] = (DRAROTEC.SysJsonData)(__data.isInvasion);
            __result["invasionTime"] = (DRAROTEC.SysJsonData)((long)__data.invasionTime);
            __result["missionNo"] = (DRAROTEC.SysJsonData)((long)__data.missionNo);
            __result["gift"] = (DRAROTEC.SysJsonData)((long)__data.gift);
            return __result;
        }
    }
}
