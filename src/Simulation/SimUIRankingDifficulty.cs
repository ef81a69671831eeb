/*
 * Fills a quest progress panel from either a gacha quest or an event quest. Both Setup overloads
 * reduce their data to a title, a monster id, quest entries, a completion reward flag and a gear
 * tier, then share setupCore_. The core creates a gear icon under _trsMonster, shows the cleared
 * quest count as a fraction and a slider, and picks the rainbow or silver reward text and sprite.
 * releaseData destroys the created icon.
 */
using System.Linq;
using UnityEngine;

namespace Simulation
{

	public class SimUIRankingDifficulty : MonoBehaviour
	{
		[SerializeField]
		private Transform _trsList;
		public Transform trsList { get { return _trsList; } }

		[SerializeField]
		private UILabel _labelTitle;

		[SerializeField]
		private Transform _trsMonster;
		private SimUIGearIcon monsterIcon_;

		[SerializeField]
        private SimUIButton _buttonCancel;
        public SimUIButton buttonCancel { get { return _buttonCancel; } }

        [SerializeField]
		private SimUIButton _buttonRanking;
        public SimUIButton buttonRanking { get { return _buttonRanking; } }

        [SerializeField]
        private Animation _anime;
        public Animation anime { get { return _anime; } }

		[SerializeField]
		private GameObject _goReward;
        [SerializeField]
		private UILabel _labelRewardClear;
		[SerializeField]
		private UISlider _sliderRewardClear;

		[SerializeField]
		private DRAROTEC.SysUILabelSetter _labelRewardTitle;
		[SerializeField]
		private UISprite _spriteRewardIcon;

		public void Setup(SimJsonGachaQuestData gachaQuestData)
		{
			// The title comes from the first quest entry, so questData must hold at least one
			// element.
			string text = SimBaseDataUtil.GetBaseData(gachaQuestData.questData[0]).title;
			SimJsonMonsterBaseData monsterData = SimBaseDataUtil.GetMonsterBaseData(gachaQuestData.monsterId);

			// Rarity 3 or higher selects the rainbow tier; gacha quests always show the completion
			// reward.
			bool isRaibow = monsterData.rarity >= 3;

			setupCore_(text, gachaQuestData.monsterId, gachaQuestData.questData, true, isRaibow);
		}

		public void Setup(SimJsonEventQuestData eventQuestData)
		{
			// Event quests always pass monster id 0 and the rainbow tier.
			setupCore_(eventQuestData.title, 0, eventQuestData.questData, eventQuestData.hasCompReward, true);
		}

		private void setupCore_(string title, int monsterId, SimJsonQuestData[] questDatas, bool hasCompReward, bool isRaibow)
		{
			_labelTitle.text = title;

			//モンスターアイコン
			{
				GameObject prefab = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab");
				monsterIcon_ = DRAROTEC.SysGameObjectExtension.InstantiateAsChild(prefab, _trsMonster).GetComponent<SimUIGearIcon>();

				monsterIcon_.Setup(monsterId, false, 1, false, false);
			}

			// A quest counts once if numClear is above zero; e.g. clears of 2, 0 and 1 give 2 of
			// 3.
			int clearCount = questDatas.Select(n => n.numClear > 0 ? 1 : 0).Sum();
			int allCount = questDatas.Length;

			_goReward.SetActive(hasCompReward);

			_labelRewardClear.text = DRAROTEC.SysStringExtension.FormatString(":{0}/{1}", clearCount, allCount);
			// With clears of 2 of 3 the slider shows about 0.67; with no quests both counts are 0
			// and the float division gives NaN.
			_sliderRewardClear.value = (float)clearCount/(float)allCount;

			if(isRaibow)
			{
				_labelRewardTitle.labelKey = "quest_reward_rainbow";
				_spriteRewardIcon.spriteName = "spr_icon_rainbow_gear";
			}
			else
			{
				_labelRewardTitle.labelKey = "quest_reward_silver";
				_spriteRewardIcon.spriteName = "spr_icon_silver_gear";
			}
		}

		public void releaseData()
		{
			if(monsterIcon_ != null)
			{
				GameObject.Destroy(monsterIcon_.gameObject);
				monsterIcon_ = null;
			}
		}
	}
}
