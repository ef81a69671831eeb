/*
 * Fills a rank row with short name, name, layer sprite and first reward, or fills a point-reward
 * row with only the first reward.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIHunterRankCell : SimUICell
	{
		private SimUICommonIcon rewardIcon_ = null;
		
		private GameObject prefabIcon_ = null;

		[SerializeField]
		private GameObject _goRankIcon = null;

		[SerializeField]
		private UILabel _rankLabel = null;
		
		[SerializeField]
		private UILabel _rankNameLabel = null;
		
		[SerializeField]
		private UISprite _rankSprite = null;
		
		[SerializeField]
		private Transform _rewardRoot = null;
		
		[SerializeField]
		private UILabel _rewardNumLabel = null; 

		/// <summary>
		/// The reward icon and count appear only when reward is non-null and iSinit is false. Only
		/// the first entry is used, so a non-null reward needs at least one element. Each call adds
		/// a new icon under _rewardRoot.
		/// </summary>
		public void Setup(SimJsonHunterRankBaseData rankData , bool iSinit = false)
		{
			_goRankIcon.SetActive(true);

			_rankLabel.text = rankData.shortName;
			_rankNameLabel.text = rankData.name;
			_rankSprite.spriteName = "spr_icon_hr_0" + rankData.layer.ToString(); 

			prefabIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab");
			if(rankData.reward != null && iSinit != true)
			{
				rewardIcon_ = prefabIcon_.InstantiateAsChild(_rewardRoot).GetComponent<SimUICommonIcon>();
				rewardIcon_.Setup(rankData.reward[0].itemId, 1);
				_rewardNumLabel.gameObject.SetActive(true);
				_rewardNumLabel.text = SysTextData.GetText("common_possession", rankData.reward[0].num.ToString());
			}
			else
			{
				_rewardNumLabel.gameObject.SetActive(false);
			}
		}

		public void Setup(SimJsonCompePointReward rewardData)
		{
			// The rank icon is hidden, so only the reward shows in this row.
			_goRankIcon.SetActive(false);
			
			prefabIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab");
			if(rewardData.reward != null)
			{
				rewardIcon_ = prefabIcon_.InstantiateAsChild(_rewardRoot).GetComponent<SimUICommonIcon>();
				rewardIcon_.Setup(rewardData.reward[0].itemId, 1);
				_rewardNumLabel.gameObject.SetActive(true);
				_rewardNumLabel.text = SysTextData.GetText("common_possession", rewardData.reward[0].num.ToString());
			}
			else
			{
				_rewardNumLabel.gameObject.SetActive(false);
			}
		}
	}
}
