
/*
 * Maps a total experience value to a player level, using the cumulative thresholds in the game
 * base data.
 */
namespace Simulation
{
	/// <summary>
	/// プレイヤーレベル支援クラス
	/// </summary>
	public class SimPlayerLevelUtil
	{
		/// <summary>
		/// レベルデータ取得
		/// </summary>
		public static SimPlayerLevelData GetLevelData (int exp)
		{
			int[] sumExp = SimParamManager.jsonGameBaseData.levelBaseData.playerLevel;

			int i;
			// Stops at the first threshold above exp. With thresholds {0,100,300}, exp 150 stops
			// at i 2, giving level 2 between 100 and 300. Exp 300 runs past the end, giving level
			// 3, marked as max, with both bounds at 300.
			for (i = 0; i < sumExp.Length; i++) 
			{
				if (sumExp[i] > exp) 
				{
					break;
				}
			}

			if (i == sumExp.Length)
			{
				return new SimPlayerLevelData(){level = i, exp = exp,
					expPrev = sumExp[i - 1], expNext = sumExp[i - 1], levelMax = true};
			}
			return new SimPlayerLevelData(){level = i, exp = exp,
				expPrev = sumExp[i-1], expNext = sumExp[i]};
		}

	}
}
