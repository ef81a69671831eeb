/*
 * Reads and writes the quest name and difficulty labels. Setting difficulty to an empty string
 * hides both the difficulty value and its title label, and any other text shows both.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIResultTitle : MonoBehaviour
	{
		[SerializeField]
		private UILabel					_labelQuestName;
		[SerializeField]
		private UILabel					_labelDifficultyTitle;
		[SerializeField]
		private UILabel					_labelDifficulty;
		
		public string questName {
			get { return _labelQuestName.text; }
			set { _labelQuestName.text = value; }
		}
		
		public string difficulty {
			get { return _labelDifficulty.text; }
			set { 
				_labelDifficulty.text = value;
				_labelDifficulty.enabled = ! value.IsNullOrEmpty();
				_labelDifficultyTitle.enabled = ! value.IsNullOrEmpty();
			}
		}
	}
}
