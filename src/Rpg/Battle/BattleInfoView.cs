/*
 * Shows optional battle info panels for monster stay time and time bonus under a shared root.
 * Setup packs the requested panels into placeHolders in a fixed order, so a lone time-bonus panel
 * takes slot 0. Each panel is moved if it exists, built from its prefab if not, and destroyed when
 * it is not requested or no slot is left. nowInfoMask records which panels are built, and the time
 * setters do nothing for a panel that is absent.
 */
namespace Rpg.Battle
{
	using UnityEngine;
	using Rpg.Battle.Data;
	using Simulation;
	using DRAROTEC;

	public class BattleInfoView : MonoBehaviour
	{
		[System.Flags]
		public enum InfoType
		{
			MonsterStay		= 1 << 0,
			TimeBonus		= 1 << 1,
		}

		[SerializeField] GameObject root;
		[SerializeField] Transform[] placeHolders;

		MonsterStayInfoView monsterStayInfoView;
		TimeBonusInfoView timeBonusInfoView;
		InfoType nowInfoMask;


		public bool IsShow
		{
			get {
				return root.activeSelf;
			}
			set {
				root.SetActive(value);
			}
		}

		public void Setup(InfoType infoMask)
		{
			int curPosId = 0;
			if (SetupMonsterStayInfo(curPosId, ((infoMask & InfoType.MonsterStay) != 0))) {
				++curPosId;
			}
			if (SetupTimeBonusInfo(curPosId, ((infoMask & InfoType.TimeBonus) != 0))) {
				++curPosId;
			}
		}

		public void SetStayTime(int seconds, bool forceUpdate = false)
		{
			if (monsterStayInfoView != null) {
				monsterStayInfoView.UpdateView(seconds, forceUpdate);
			}
		}

		public void SetQuestTime(SimJsonTimeBonusData[] timeBonusData, int seconds, bool forceUpdate = false)
		{
			if (timeBonusInfoView != null) {
				timeBonusInfoView.UpdateView(timeBonusData, seconds, forceUpdate);
			}
		}

		bool SetupMonsterStayInfo(int posId, bool isRequire)
		{
			// An existing panel is only moved to the new slot, keeping its instance.
			if (isRequire && posId < placeHolders.Length) {
				if (monsterStayInfoView != null) {
					monsterStayInfoView.Parent = placeHolders[posId];
					return true;
				}

				GameObject prefab = BattleResources.Instance.GetPrefab(BattleResources.UIModelPath("MonsterStayInfo"));
				if (prefab != null) {
					GameObject instance = prefab.InstantiateAsChild(placeHolders[posId]);
					if (instance != null) {
						monsterStayInfoView = instance.GetComponent<MonsterStayInfoView>();
						if (monsterStayInfoView != null) {
							nowInfoMask |= InfoType.MonsterStay;
							return true;
						}
						// A prefab that lacks the view component is discarded, and the panel is
						// treated as absent.
						Destroy(instance);
					}
				}
			}
			// Reached when the panel is not requested, no slot is left or creation failed: any old
			// panel is destroyed and its bit cleared.
			if (monsterStayInfoView != null) {
				Destroy(monsterStayInfoView.gameObject);
				monsterStayInfoView = null;
			}
			nowInfoMask &= ~InfoType.MonsterStay;
			return false;
		}

		bool SetupTimeBonusInfo(int posId, bool isRequire)
		{
			if (isRequire && posId < placeHolders.Length) {
				if (timeBonusInfoView != null) {
					timeBonusInfoView.Parent = placeHolders[posId];
					return true;
				}

				GameObject prefab = BattleResources.Instance.GetPrefab(BattleResources.UIModelPath("TimeBonusInfo"));
				if (prefab != null) {
					GameObject instance = prefab.InstantiateAsChild(placeHolders[posId]);
					if (instance != null) {
						timeBonusInfoView = instance.GetComponent<TimeBonusInfoView>();
						if (timeBonusInfoView != null) {
							nowInfoMask |= InfoType.TimeBonus;
							return true;
						}
						Destroy(instance);
					}
				}
			}
			if (timeBonusInfoView != null) {
				Destroy(timeBonusInfoView.gameObject);
				timeBonusInfoView = null;
			}
			nowInfoMask &= ~InfoType.TimeBonus;
			return false;
		}
	}
}
