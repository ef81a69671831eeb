/*
 * Shows one reward entry as item names and counts. Every label is blanked first, then the first
 * reward.Length pairs are filled with the item name looked up by itemId and its count.
 */
using System.Collections.Generic;		// List<>. ※Systemではないので注意.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUICompeRuleReward : MonoBehaviour
	{
		[SerializeField]	private	UILabel		[]ruleName;							///< 確定報酬名0.
		[SerializeField]	private	UILabel		[]num;								///< 個数.

		public void Setup( SimJsonCompeRuleRewardData rewardData )
		{
			for ( int i = 0; i < ruleName.Length; ++i )
			{
				ruleName[i].text = string.Empty;
				// num is indexed up to ruleName's length, so it needs at least as many labels.
				num[i].text      = string.Empty;
			}

			// More rewards than labels would index past the arrays.
			for ( int  i = 0; i < rewardData.reward.Length; ++i )
			{
				ruleName[i].text = SimItemUtil.GetItemName( rewardData.reward[i].itemId );
				num[i].text      = rewardData.reward[i].num.ToString();
			}
		}
	}
}
