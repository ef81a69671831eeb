/*
 * Turns numeric equipment types, orb categories and attribute ids into sprite name parts and
 * colors, and finds a gear's strongest attribute. GetEquipIconName joins the type part to a
 * "spr_icon_" prefix, and for type 115 it adds a status suffix read from the gear's affect data
 * through SimBaseDataUtil. The attack and defence attribute helpers first check the gear kind with
 * SimHunterUtil and only then call GetHighestAttribute, which scans the five attribute fields.
 * GetNoneSortCheckTab swaps out a sort rule that does not fit the selected list tab. Every member
 * is static, and the class keeps no state.
 */
using UnityEngine;

namespace Simulation
{
    public class SimIconUtil
    {
        /// <summary>
        /// The codes match the kinds that SimHunterUtil.GetPostFix switches on, but kind 114 gives
        /// "twinsword" here and "dagger" there.
        /// </summary>
        public static string GetEquipTypePostFix(int equipType)
        {
            switch (equipType)
            {
                case 101:
                    return "head";
                case 102:
                    return "body";
                case 103:
                    return "arm";
                case 111:
                    return "sword";
                case 112:
                    return "lance";
                case 113:
                    return "hammer";
                case 114:
                    return "twinsword";
                case 115:
                    return "bow";
                default:
                    // Unknown types fall back to the number itself, so the icon name still forms.
                    return equipType.ToString();
            }
        }

        // 装備アイコンの名前を取得する
        public static string GetEquipIconName(SimJsonGearBaseData baseData)
        {
            return GetEquipIconName(baseData.type, baseData.affectId);
        }

        public static string GetEquipIconName(int equipType, int affectId)
        {
            // For example, type 111 gives "spr_icon_sword", and an unknown type 120 gives
            // "spr_icon_120".
            string postFix = "spr_icon_" + GetEquipTypePostFix(equipType);

            // 武器の種類によって派生アイコンを特定する
            if (equipType == 115)
            {
                SimJsonGearAffectBaseData affectBaseData = SimBaseDataUtil.GetGearAffectBaseData(affectId);
                // If no affect data is found for affectId, or its parameter affectId is not 4, 5
                // or 6, the plain bow name is returned. For example, affect 5 gives
                // "spr_icon_bow_darkness".
                if (affectBaseData != null)
                {
                    switch (affectBaseData.parameter.affectId)
                    {
                        case 4:
                            postFix += "_poison";
                            break;
                        case 5:
                            postFix += "_darkness";
                            break;
                        case 6:
                            postFix += "_weak";
                            break;
                    }
                }
            }

            return postFix;
        }

        // オーブの分類を取得する
        public static string GetOrbCategoryPostFix(int categoryId)
        {
            // As with equipment types, an unknown category falls back to its number as text, so
            // the name still forms.
            switch (categoryId)
            {
                case 1:
                    return "attack";
                case 2:
                    return "defense";
                case 3:
                    return "rengeki";
                case 4:
                    return "gearburst";
                case 5:
                    return "ability";
                default:
                    return categoryId.ToString();
            }
        }

        // オーブの背景色を取得する
        public static Color GetOrbBaseColor(int attributeId)
        {
            // Unity's Color takes components from 0 to 1, so each 0-255 channel is divided by 255;
            // attribute 6 and unknown ids both give white.
            switch (attributeId)
            {
                case 1:
                    return new Color(237.0f / 255.0f, 28.0f / 255.0f, 36.0f / 255.0f); // 火
                case 2:
                    return new Color(41.0f / 255.0f, 171.0f / 255.0f, 226.0f / 255.0f); // 水
                case 3:
                    return new Color(57.0f / 255.0f, 181.0f / 255.0f, 74.0f / 255.0f); // 木
                case 4:
                    return new Color(255.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f); // 光
                case 5:
                    return new Color(147.0f / 255.0f, 39.0f / 255.0f, 143.0f / 255.0f); // 闇
                case 6:
                    return Color.white; // 無
                default:
                    return Color.white;
            }
        }

        public static string GetAttributePostFix(int attributeId)
        {
            // Unlike the other mappers here, an unknown id gives an empty string rather than the
            // number, so a caller that appends the result gets no suffix.
            switch (attributeId)
            {
                case 1:
                    return "fire";
                case 2:
                    return "water";
                case 3:
                    return "wood";
                case 4:
                    return "light";
                case 5:
                    return "dark";
                case 6:
                    return "various";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns attribute 6 with 0 for non-weapons.
        /// </summary>
        public static void GetHighestAttributeAttack(SimJsonGearData gearData, out int attributeId, out int number)
        {
            // Both out values are set before the early return because C# requires out parameters
            // to be assigned on every path; 6 with 0 means no attribute.
            attributeId = 6;
            number = 0;
            if (!SimHunterUtil.IsWeapon(gearData.id))
            {
                return;
            }

            GetHighestAttribute(gearData, out attributeId, out number);
        }

        /// <summary>
        /// IsGuard is the negation of IsWeapon, so for any gear exactly one of this method and
        /// GetHighestAttributeAttack passes its gear to GetHighestAttribute.
        /// </summary>
        public static void GetHighestAttributeDefence(SimJsonGearData gearData, out int attributeId, out int number)
        {
            attributeId = 6;
            number = 0;
            if (!SimHunterUtil.IsGuard(gearData.id))
            {
                return;
            }

            GetHighestAttribute(gearData, out attributeId, out number);
        }

        /// <summary>
        /// Only strictly positive values count, so all-zero gear returns 6. On a tie the earlier
        /// attribute in fire, water, wood, light, dark order wins.
        /// </summary>
        public static void GetHighestAttribute(SimJsonGearData gearData, out int attributeId, out int number)
        {
            attributeId = 6;
            number = 0;

            // Each check needs a value strictly above the best so far. For example, fire 5, water
            // 8 and dark 8 gives water with 8, because dark's 8 does not beat it.
            if (gearData.fire > number)
            {
                attributeId = 1;
                number = gearData.fire;
            }
            if (gearData.water > number)
            {
                attributeId = 2;
                number = gearData.water;
            }
            if (gearData.wood > number)
            {
                attributeId = 3;
                number = gearData.wood;
            }
            if (gearData.light > number)
            {
                attributeId = 4;
                number = gearData.light;
            }
            if (gearData.dark > number)
            {
                attributeId = 5;
                number = gearData.dark;
            }
        }

        public static string GetItemIconName(int itemId)
        {
            return "item_icon_" + SimItemUtil.GetItemPostFix(itemId);
        }

        /// <summary>
        /// Tabs 101-103 drop the weapon-only sort rules and tab 110 drops the guard-only rules;
        /// either case falls back to Rarity.
        /// </summary>
        public static SimSortRule GetNoneSortCheckTab(SimSortRule sortRule, int selectedTab)
        {
            // Tabs 101-103 are guard kinds, which have no power or critical values. For example,
            // Power on tab 102 becomes Rarity, while the same rule on tab 110 is kept.
            if (selectedTab == 101
                || selectedTab == 102
                || selectedTab == 103)
            {
                if (sortRule == SimSortRule.AttributeAttack
                    || sortRule == SimSortRule.Power
                    || sortRule == SimSortRule.Critical
                    || sortRule == SimSortRule.GearKind
                    || sortRule == SimSortRule.GearParts)
                {
                    return SimSortRule.Rarity;
                }
            }
            else if (selectedTab == 110)
            {
                // Tab 110 drops HP and defence attribute sorting, since hp is only filled for
                // non-weapon gear.
                if (sortRule == SimSortRule.AttributeDefence
                    || sortRule == SimSortRule.HP)
                {
                    return SimSortRule.Rarity;
                }
            }
            // Any other tab, or a rule that fits the tab, is returned unchanged.
            return sortRule;
        }

        // 一覧の種類 (SimOrbSelectView の表示種別、OrbViewType)
        public enum SceneKind
        {
            /// <summary>
            /// Each member takes its value from an OrbViewType member, so a cast between the two
            /// enums keeps the same view type.
            /// </summary>
            OrbDelivery = OrbViewType.Sell,
            OrbChange = OrbViewType.Change,
        }
    }
}
