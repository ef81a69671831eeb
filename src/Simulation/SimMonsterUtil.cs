/*
 * Resolves a monster or gear item id to monster base data, and derives the monster kind used in
 * model and animation names. The kind is the monster id / 10,000,000 cast to SimMonsterKind. A
 * gear id resolves through the gear's monsterId, while other item types log an error and return
 * null.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimMonsterUtil
    {
        // モンスターの属性を取得
        public static SimMonsterKind GetMonsterKind(int itemId)
        {
            SimJsonMonsterBaseData baseData = GetMonsterBaseData(itemId);

            // Requires itemId to resolve to base data, since the result is read without a null
            // check.
            return (SimMonsterKind)(baseData.monsterId / 10000000);
        }

        public static string GetBaseModelName(int itemId)
        {
            SimJsonMonsterBaseData baseData = GetMonsterBaseData(itemId);
            SimMonsterKind monsterKind = (SimMonsterKind)(baseData.monsterId / 10000000);
            return "BaseModels_Cutin/Prefabs/mo_{0}00_Cutin".FormatString(monsterKind.ToString());
        }

        // シミュレータで使用するBaseModelには最低限のアニメーションを入れておく前提で処理する
        public static string GetAnimationName(int gearId, string animeName)
        {
            string kindString = GetMonsterKind(gearId).ToString();

            return kindString + "00_" + animeName;
        }

        // アニメーションのあるフォルダ
        public static string GetAnimationFolder()
        {
            return "Assets/DLC/Monsters/BaseModels_Cutin/Animations/";
        }

        public static string GetModelName(int itemId)
        {
            SimJsonMonsterBaseData baseData = GetMonsterBaseData(itemId);
            SimMonsterKind monsterKind = (SimMonsterKind)(baseData.monsterId / 10000000);
            int baseId = baseData.monsterId % 10000000;

            // {1:D7} pads the base id to seven digits and {0} is the kind's enum name. A kind
            // named K with base id 42 gives mo_0000042_K00/mo_0000042_K00.
            return "mo_{1:D7}_{0}00/mo_{1:D7}_{0}00".FormatString(monsterKind.ToString(), baseId);
        }

        // モンスター、素材、ギアなどのモンスター情報からSimJsonMonsterBaseDataを取得する
        public static SimJsonMonsterBaseData GetMonsterBaseData(int itemId)
        {
            SimItemType itemType = SimItemUtil.GetItemType(itemId);
            switch (itemType)
            {
                // Gear items point to a monster through their monsterId, which is then looked up
                // as a monster id. An unknown gear returns null without logging.
                case SimItemType.Gear:
                    SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData(itemId);
                    if (gearBaseData == null)
                    {
                        return null;
                    }
                    return SimBaseDataUtil.GetMonsterBaseData(gearBaseData.monsterId);

                case SimItemType.Monster:
                    return SimBaseDataUtil.GetMonsterBaseData(itemId);
            }

            SysDebug.LogError("Invalid itemId: {0}", itemId);
            return null;
        }
    }
}
