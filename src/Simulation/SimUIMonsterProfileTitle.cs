/*
 * Fills a monster profile title from the cached game base data by monster id and switches between
 * a gear-quest label and an info label. It also shows or hides the back button and plate together.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIMonsterProfileTitle : MonoBehaviour
	{
		[SerializeField] private UILabel _labelClassis;
		[SerializeField] private UILabel _labelFamilia;
		[SerializeField] private UILabel _labelRarity;
		[SerializeField] private UILabel _labelName;
		[SerializeField] private GameObject _gearquestLabel;
		[SerializeField] private GameObject _infoLabel;
		[SerializeField] private GameObject _backBtn;
		[SerializeField] private GameObject _sprPlate;

		public GameObject GearquestLabel
		{
			get { return _gearquestLabel; }
		}

		public GameObject InfoLabel
		{
			get { return _infoLabel; }
		}

		public GameObject BackBtn
		{
			get { return _backBtn; }
		}

		public GameObject SprPlate
		{
			get { return _sprPlate; }
		}

		private void Awake()
		{
			// Starts with the info label shown and the gear-quest label hidden.
			GearquestLabel.SetActive(false);
			InfoLabel.SetActive(true);
		}

		public void Setup(int monsterId)
		{
			// Nothing changes without base data or a matching id; the loop does not stop at a
			// match, so the last matching entry wins.
			if(SimParamManager.jsonGameBaseData != null) {
				for (int i = 0; i < SimParamManager.jsonGameBaseData.monster.Length; i++) {
					if (SimParamManager.jsonGameBaseData.monster[i].monsterId == monsterId) {
						_labelClassis.text = SimParamManager.jsonGameBaseData.monster[i].classisText;
						_labelFamilia.text = SimParamManager.jsonGameBaseData.monster[i].familiaText;
						// The rarity number is inserted into the common_rarity text.
						_labelRarity.text = DRAROTEC.SysTextData.GetText("common_rarity", SimParamManager.jsonGameBaseData.monster[i].rarity.ToString());
						_labelName.text = SimParamManager.jsonGameBaseData.monster[i].name;
					}
				}
			}
		}

		public void ChangeLabel()
		{
			// Toggles based on the gear-quest label's own active state, so the two labels always
			// end up opposite.
			if (GearquestLabel.activeSelf) {
				GearquestLabel.SetActive(false);
				InfoLabel.SetActive(true);
			} else {
				GearquestLabel.SetActive(true);
				InfoLabel.SetActive(false);
			}
		}

		public void EnablePlates()
		{
			BackBtn.SetActive(true);
			SprPlate.SetActive(true);
		}

		public void DisablePlates()
		{
			BackBtn.SetActive(false);
			SprPlate.SetActive(false);
		}
	}
}
