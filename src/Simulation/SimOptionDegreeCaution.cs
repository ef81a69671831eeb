/*
 * Fills a prefab's degree display and message label from one degree record, and exposes its cancel
 * and change buttons so callers can subscribe to them; the message is degreeData.condition
 * converted to text.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionDegreeCaution : MonoBehaviour
	{
		[SerializeField]
		UILabel txtMsg_;
		[SerializeField]
		SimUIHunterDegree degree_;
		[SerializeField]
		SimUIButton buttonCancel_;
		public SimUIButton cancelButton{
			get { return buttonCancel_; }
		}
		[SerializeField]
		SimUIButton buttonChange_;
		public SimUIButton changeButton{
			get { return buttonChange_; }
		}


		public void Setup(SimJsonDegreeData degreeData)
		{
			degree_.Setup(degreeData);

			txtMsg_.text = degreeData.condition.ToString();
		}

	}
}
