/*
 * Writes a count/maximum string into one label: gear count against gearMax, or a monster count
 * against the base monster list length or a given maximum.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIIventory : MonoBehaviour
	{
		[SerializeField] UILabel _numberLabel;
		public UILabel numberLabel{ get{ return _numberLabel; } set{ _numberLabel = value; } }

		public void Setup()
		{
			// Overwrites the stored gear count with the cached equip list length and refreshes the
			// shared UI before showing it; for example, 37 gear with gearMax 100 shows 37/100.
			SimParamManager.jsonHome.userParam.gear = SimParamManager.jsonEquipDatas.gear.Length;
			SimUserParamUtil.ApplyToUI();
			numberLabel.text = SimParamManager.jsonHome.userParam.gear.ToString() + "/" + SimParamManager.jsonHome.userParam.gearMax.ToString(); 
		}
		public void SetupMonpedia(int getMonNum)
		{
			numberLabel.text = getMonNum.ToString() + "/" +SimParamManager.jsonGameBaseData.monster.Length.ToString(); 
		}
		public void SetupMonpedia(int getMonNum, int MaxNum)
		{
			numberLabel.text = getMonNum.ToString() + "/" + MaxNum.ToString(); 
		}
	}
}
