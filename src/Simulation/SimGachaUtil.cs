/*
 * Maps a gacha result to a capsule color code and a lineup id to its chapter number, both as pure
 * static calculations.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimGachaUtil
    {
        public static int GetCapsuleColor(bool gearSet, int rarity)
        {
            //レアリティに応じた色コード
            //灰 0
            //青 1
            //銀 2
            //金 3

            if (gearSet)
            {
                return 3;
            }
            // A gear set is always gold (3); otherwise rarity 2 or lower is grey (0), rarity 3 is
            // blue (1), and rarity 4 or higher is silver (2).
            if (rarity <= 2)
            {
                return 0;
            }
            if (rarity <= 3)
            {
                return 1;
            }

            return 2;
        }

        public static int GetChapterNo(int lineupId)
        {
            // Integer division drops the last two digits, so lineup 1205 gives chapter 12.
            return lineupId / 100;
        }
    }
}
