/*
 * Shows mission progress: one number in two labels, either a challenge or an achieved marker
 * (never both), and a num/max count.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIMissionProgress : MonoBehaviour {
		[SerializeField]
		private UILabel[] _labelMissionNum;
		public int missionNum { 
			set {
				UILabel label0 = _labelMissionNum[0];
				string num = value.ToString();
				_labelMissionNum[1].text = num;
				label0.text = num;
			} 
		}
		
		[SerializeField]
		private GameObject _goAchieve;
		[SerializeField]
		private GameObject _goChallenge;
		public bool isChallenge {
			set { 
				_goChallenge.SetActive(value);
				_goAchieve.SetActive(!value);
			}
		}
		[SerializeField]
		private UILabel _labelProcess;
		/// <summary>
		/// For example SetNum(3, 10) shows "3/10".
		/// </summary>
		public void SetNum(int num, int max) {
			_labelProcess.text = num.ToString() + "/" + max.ToString();
		}
	}
}
