using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// When a character cell wraps around, moves its ranking by cellNum and redraws that cell.
	/// </summary>
	public class SimUIWrapHomeChara : UIWrapContent
	{
		public int loopLength { get; set; }
		public int cellNum { get; set; }

		protected override void UpdateItem(Transform item, int index, bool wrapPlus)
		{
			// ランキング
			SimUIHomeCharaCenter chara = item.GetComponent<SimUIHomeCharaCenter>();
			if (chara != null) {
				int newRanking = chara.rankingIndex + (wrapPlus ? cellNum : -cellNum);
				// Brings the rank back into 0..loopLength-1; e.g. with loopLength 10 and cellNum
				// 5, rank 7 wrapping forward gives 12 and then 2.
				for (; newRanking < 0; newRanking += loopLength) {}
				for (; newRanking >= loopLength; newRanking -= loopLength) {}
				chara.ReSetup(newRanking);
			}
		}
	}
}
