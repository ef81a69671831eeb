/*
 * Dialog that shows a degree and its condition text, and exposes its change and OK buttons and its
 * animation for the caller.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIDegreeDialog : MonoBehaviour
	{
		[SerializeField]
		private UILabel			_labelDetail;
		[SerializeField]
		private SimUIHunterDegree	_degree;
		[SerializeField]
		private SimUIButton		_buttonChange;
		[SerializeField]
		private SimUIButton		_buttonOK;
		[SerializeField]
		private Animation		_anime;

		public SimUIButton buttonChange
		{
			get
			{
				return _buttonChange;
			}
		}

		public SimUIButton buttonOK
		{
			get
			{
				return _buttonOK;
			}
		}

		public Animation anime
		{
			get
			{
				return _anime;
			}
		}

		public void Setup(SimJsonDegreeData jsonData)
		{
			_degree.Setup(jsonData);
			// The degree widget draws the name and sprites, and the label shows the condition
			// text.
			_labelDetail.text = jsonData.condition;
		}
	}
}
