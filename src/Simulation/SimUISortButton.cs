/*
 * Shows a sort rule as a label and refreshes the label each time sortRule is set.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUISortButton : MonoBehaviour
	{
		public SimUIButton		button			{ get { return _button; }}
		public SimSortRule		sortRule
		{
			get	{ return sortRule_; }
			set
			{
				sortRule_ = value;
				updateSortRule_();
			}
		}
		public SysUILabelSetter[]	labelButtonTitle		{ get { return _labelButtonTitle; } }

		private SimSortRule			sortRule_;
		[SerializeField] private SimUIButton		_button;
		[SerializeField] private UILabel			_labelSortRule;
		[SerializeField] private SysUILabelSetter[]	_labelButtonTitle;

		private void updateSortRule_()
		{
			// The text key is "sort_" plus the rule's enum name, for example sort_X for a rule
			// named X.
			_labelSortRule.text = DRAROTEC.SysTextData.GetText("sort_" + sortRule.ToString());
		}
	}
}
