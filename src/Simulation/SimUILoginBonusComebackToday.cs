/*
 * One today-bonus slot: SetupIcon takes a common icon from SimObjectPool on first use and reuses
 * it on later calls, then sets the label to the item name and count. releaseData_ returns the icon
 * to the pool.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 今日のログインボーナスUI.
	/// </summary>
	public class SimUILoginBonusComebackToday : MonoBehaviour
	{
		[SerializeField] Transform _transBonus;
		[SerializeField] UILabel _labelBonus;

		SimUICommonIcon commonIcon_;

		#region 公開メソッド
		/// <summary>
		/// アイコンと報酬名、個数を設定.
		/// </summary>
		public void SetupIcon(int itemId, int num, int level = 1)
		{
			if (commonIcon_ == null)
			{
				commonIcon_ = SimObjectPool.CreateCommonIcon(_transBonus);
				// The depth is set only when the icon is first created; reused icons keep it.
				commonIcon_.depth = 20;
			}
			commonIcon_.Setup(itemId, level);

			_labelBonus.text = SimItemUtil.GetItemName(itemId) + " " + SimItemUtil.GetItemNum(itemId, num);
		}

		public void releaseData_()
		{
			// The null check and reset make repeated release harmless, and a later SetupIcon then
			// fetches a fresh icon.
			if (commonIcon_ != null)
			{
				SimObjectPool.ReleaseCommonIcon(commonIcon_);
				commonIcon_ = null;
			}
		}
		#endregion
	}
}
