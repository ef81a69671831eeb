/*
 * List cell for one degree record. It shows the record, a new icon, and either an enabled button
 * or a dimmed button with a progress label. The array overload stores the whole list, so
 * WrapSetup, called when the scrolling list reuses the cell, can refill it for another index or
 * hide it past the end.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionHunterDegree : SimUICell
	{
		[SerializeField]
		UILabel msgText_;
		[SerializeField]
		SimUIHunterDegree _degree;
		[SerializeField]
		SimUIButton button_;
		public SimUIButton Button
		{
			get { return button_; }
		}

		[SerializeField]
		UISprite newIcon_;
		[SerializeField]
		UISprite useIcon_;
		[SerializeField]
		UISprite darkCell_;
		[SerializeField]
		UILabel progressText_;

		public bool NewIconShow
		{
			set { newIcon_.enabled = value; }
		}

		private SimJsonDegreeData[] degreeDatas_;
		
		/// <summary>
		/// Call this before WrapSetup, which reads degreeDatas_.Length.
		/// </summary>
		public void Setup(SimJsonDegreeData[] degreeDatas, int cellNo, int listIndex)
		{
			degreeDatas_ = degreeDatas;
			this.listIndex = listIndex;

			Setup(degreeDatas[listIndex], cellNo, listIndex);
		}

		public void Setup(SimJsonDegreeData degreeData, int cellNo, int listIndex)
		{
			this.listIndex = listIndex;

			_degree.Setup(degreeData);

			msgText_.text = degreeData.condition.ToString();

			if (newIcon_ != null)
			{
				if (degreeData.isNew)
				{
					newIcon_.enabled = true;
				}
				else
				{
					newIcon_.enabled = false;
				}
			}

			// Example: progress 3 with progressBase 5 disables and dims the button and shows
			// "mission_progress" text filled with 3 and 5; progress 5 enables it and hides the
			// label.
			if (degreeData.progress < degreeData.progressBase)
			{
				button_.isEnable = false;
				button_.isDim = true;
				progressText_.enabled = true;
				progressText_.text = DRAROTEC.SysTextData.GetText("mission_progress", degreeData.progress.ToString(), degreeData.progressBase.ToString());
			}
			else
			{
				button_.isEnable = true;
				button_.isDim = false;
				progressText_.enabled = false;
			}
		}

		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup(cellNo, listIndex);

			// An index at or past the end of the list deactivates the cell instead of filling it.
			this.gameObject.SetActive(listIndex < degreeDatas_.Length);

			if(listIndex < degreeDatas_.Length)
			{
				Setup(degreeDatas_[listIndex], cellNo, listIndex);
			}
		}
	}
}
