/*
 * Decodes gear ids, where the kind is id / 10,000,000 and the base id is the remainder, and builds
 * the asset paths and animation names for hunter models from them. It also answers questions about
 * hunter rank and full equipment sets. The weapon-or-guard split depends on kind >= 110, and
 * GetPostFix maps each kind to the suffix that the model and animation names share. The rank
 * helpers read lists held in SimParamManager.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimHunterUtil
    {
        // ブラック装備
        public const int BlackModelBaseId = 9990000;

        // ギア種別を取得（部分判定で使用することが多い）
        public static int GetGearKind(int gearId)
        {
            // Example: gear id 1110000123 has kind 111 and base id 123.
            return (gearId / 10000000);
        }

        // ギアのIDを取得（部分判定で使用することが多い）
        public static int GetGearBaseId(int gearId)
        {
            return (gearId % 10000000);
        }

        // 武器判別（攻撃力持ち）
        public static bool IsWeapon(int gearId)
        {
            // Kinds 110 and up count as weapons; the armor kinds 101–103 fall below this.
            return GetGearKind(gearId) >= 110;
        }

        // 防具判別（防御力持ち）
        public static bool IsGuard(int gearId)
        {
            return !IsWeapon(gearId);
        }

        // ギアの末尾文字
        // mXX, xx, fXXは装備部位に依存
        // 武器は装備部位で使用するアセットの違いなので除外
        public static string GetPostFix(int gearId, int gender = 1)
        {
            int gearKind = GetGearKind(gearId);

            // Armor kinds 101–103 get a gender-specific suffix, using the male one only when
            // gender equals GENDER_MALE. Weapon kinds 111–115 get the weapon name, and any other
            // kind returns null.
            switch (gearKind)
            {
                case 101:
                    return (gender == GameDef.GENDER_MALE) ? "m00" : "f10";
                case 102:
                    return (gender == GameDef.GENDER_MALE) ? "m01" : "f11";
                case 103:
                    return (gender == GameDef.GENDER_MALE) ? "m02" : "f12";
                case 111:
                    return "sword";
                case 112:
                    return "lance";
                case 113:
                    return "hammer";
                case 114:
                    return "dagger";
                case 115:
                    return "bow";
            }
            return null;
        }

        // シミュレータで使用するBaseModelには最低限のアニメーションを入れておく前提で処理する
        public static string GetBaseModelName(int gearId)
        {
            // Continues only when SysDebug.Verify returns true for the weapon check; otherwise the
            // result is null.
            if (!SysDebug.Verify(IsWeapon(gearId)))
            {
                return null;
            }

            // Gender 1 is passed because the weapon suffixes do not depend on gender. Kind 112,
            // for example, gives BaseModels_sim/Prefabs/ht_0000000_lance_sim.
            string postFix = GetPostFix(gearId, 1);
            return "BaseModels_sim/Prefabs/ht_0000000_" + postFix + "_sim";
        }

        // ハンターのアニメーション名を取得
        public static string GetAnimationName(int weaponId, int gender, string animeName, string animeName2 = "")
        {
            if (!SysDebug.Verify(IsWeapon(weaponId)))
            {
                return string.Empty;
            }

            string postFix = GetPostFix(weaponId, 1);
            // Example: a weapon of kind 111 with animeName "idle" and a gender equal to
            // GENDER_MALE gives sword_idle_M, followed by animeName2.
            return postFix + "_" + animeName + "_" + ((gender == GameDef.GENDER_MALE) ? "M" : "F") + animeName2;
        }

        // ハンターの共有アニメーションのあるフォルダ
        public static string GetAnimationFolder()
        {
            return "Assets/DLC/Hunters/BaseModels_sim/Animations/"; 
        }

        public static string GetModelName(int gearId, int gender)
        {
            int baseId = GetGearBaseId(gearId);
            string postFix = GetPostFix(gearId, gender);
            if(IsWeapon(gearId))
            {
                postFix += "00";
            }
            
            // D7 pads the base id to seven digits, and weapons add 00 to the suffix. Gear id
            // 1110000123 becomes Prefabs/ht_0000123_sword00.
            return string.Format("Prefabs/ht_{0:D7}_{1}",baseId, postFix);
        }

        public static string GetBlackModelName(int kindId, int gender)
        {
            // BlackModelBaseId is below 10,000,000, so it fills the base-id digits under the kind.
            // Kind 111 gives id 1119990000 and base id 9990000.
            return GetModelName(kindId * 10000000 + BlackModelBaseId, gender);
        }

        public static int GetBlackModelId(int kindId)
        {
            return kindId * 10000000 + BlackModelBaseId;
        }

        public static string GetCullingLayerName(int layerNo)
        {
            return "Culling{0:d2}".FormatString(layerNo);
        }

        /// <summary>
        /// Counts hunterRank entries in order until the first one whose rankUpPoint exceeds point.
        /// Example: thresholds 0, 100 and 300 with point 150 give 2. When point reaches every
        /// threshold, the loop ends and the result is 0.
        /// </summary>
        public static int GetHunterRankFromPoint(int point)
        {
            int rank = 0;
            foreach (var data in SimParamManager.jsonGameBaseData.hunterRank)
            {
                if (data.rankUpPoint > point)
                {
                    return rank;
                }
                rank++;
            }

            return 0;
        }

        /// <summary>
        /// Returns the weapon's rarity, capped at 5, when the helmet, armor and gauntlet share the
        /// weapon's base id; otherwise it returns 0.
        /// </summary>
        public static int Complete(SimJsonHunterData data)
        {
            int equipId = GetGearBaseId(data.weapon.id);
            if (GetGearBaseId(data.weapon.id) != equipId)
            {
                return 0;
            }
            if (GetGearBaseId(data.helmet.id) != equipId)
            {
                return 0;
            }
            if (GetGearBaseId(data.armor.id) != equipId)
            {
                return 0;
            }
            if (GetGearBaseId(data.gauntlet.id) != equipId)
            {
                return 0;
            }
            int rarity = SimBaseDataUtil.GetBaseData(data.weapon).rarity;
            if (rarity > 5)
            {
                rarity = 5;
            }

            return rarity;
        }

        /// <summary>
        /// True only if each of weapon, helmet, armor and gauntlet has rarity 3 or more, is
        /// awakened, and shares the weapon's base id. The first failed check returns false.
        /// </summary>
        public static bool CompleteAndAwake(SimJsonHunterData data)
        {
            int equipId = GetGearBaseId(data.weapon.id);
            if (SimBaseDataUtil.GetBaseData(data.weapon).rarity < 3)
            {
                return false;
            }
            if (!data.weapon.awake)
            {
                return false;
            }
            if (GetGearBaseId(data.weapon.id) != equipId)
            {
                return false;
            }
            if (SimBaseDataUtil.GetBaseData(data.helmet).rarity < 3)
            {
                return false;
            }
            if (!data.helmet.awake)
            {
                return false;
            }
            if (GetGearBaseId(data.helmet.id) != equipId)
            {
                return false;
            }
            if (SimBaseDataUtil.GetBaseData(data.armor).rarity < 3)
            {
                return false;
            }
            if (!data.armor.awake)
            {
                return false;
            }
            if (GetGearBaseId(data.armor.id) != equipId)
            {
                return false;
            }
            if (SimBaseDataUtil.GetBaseData(data.gauntlet).rarity < 3)
            {
                return false;
            }
            if (!data.gauntlet.awake)
            {
                return false;
            }
            if (GetGearBaseId(data.gauntlet.id) != equipId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the zero-based position of the home user in friendList. A user who is not in the
        /// list also yields 0, the same value as first place.
        /// </summary>
        public static int GetHomeUserRank()
        {
            int rank = 0;
            int userId = SimParamManager.jsonHome.userParam.userId;
            foreach (SimJsonPlayerData friend in SimParamManager.jsonHome.friendList)
            {
                if (friend.userId == userId)
                {
                    return rank;
                }
                rank++;
            }
            return 0;
        }

        // カリング用レイヤー番号 (GetCullingLayerName に渡す)
        public class CullingLayer
        {
            public const int Ui2 = 2;
        }
    }
}
