/*
 * Holds the dialog's current sort rule and attribute flags, and keeps each check mark in step with
 * them. Button handlers are attached only between BeginAcceptButtonPress and EndAcceptButtonPress.
 * A rule button picks one rule, an attribute button toggles its bits, and OK or Escape sets
 * isDone, which the owner polls.
 */
using System;
using UnityEngine;

namespace Simulation
{
	public class SimUISortDialog : MonoBehaviour
	{
		public SimSortRule			sortRule
		{
			get { return sortRule_; }
			set
			{
				sortRule_ = value;
				updateSortRule_();
			}
		}
		public SimSortAttribute		sortAttributes
		{
			get { return sortAttributes_; }
			set
			{
				sortAttributes_ = value;
				updateAttributes_();
			}
		}
		public bool					isDone			{ get; set; }
		public Animation			anime			{ get { return _anime; } }

		private SimSortRule			sortRule_;
		private SimSortAttribute	sortAttributes_;

		[SerializeField] private SimSortRuleInfo[]      _buttonSort;
		[SerializeField] private SimSortAttributeInfo[] _buttonAttributes;
		[SerializeField] private SimUIButton			_buttonOK;
		[SerializeField] private Animation				_anime;

		[Serializable]
		private class SimSortRuleInfo
		{
			public SimSortRule	sortRule;
			public SimUIButton	button;
			public GameObject	check;
		}

		[Serializable]
		private class SimSortAttributeInfo
		{
			public SimUIButton		button;
			public GameObject		check;
			public SimSortAttribute	sortAttribute = SimSortAttribute.All;
		}

		public void BeginAcceptButtonPress()
		{
			foreach(SimSortRuleInfo sort in _buttonSort) {
				// buttonNo carries the enum value, so the handlers can cast it back.
				sort.button.buttonNo = (int)sort.sortRule;
				sort.button.onPressOn += OnPressSort;
			}

			foreach(SimSortAttributeInfo attribute in _buttonAttributes) {
				attribute.button.buttonNo = (int)attribute.sortAttribute;
				attribute.button.onPressOn += OnPressAttribute;
			}

			_buttonOK.onPressOn	+= OnPressOK;
			// isDone is reset here so that a new session waits for a new OK.
			isDone				 = false;
		}

		/// <summary>
		/// Removes the same handlers that Begin added, so each Begin must be matched by one End.
		/// </summary>
		public void EndAcceptButtonPress()
		{
			foreach(SimSortRuleInfo sort in _buttonSort) {
				sort.button.onPressOn -= OnPressSort;
			}
			
			foreach(SimSortAttributeInfo attribute in _buttonAttributes) {
				attribute.button.onPressOn -= OnPressAttribute;
			}

			_buttonOK.onPressOn -= OnPressOK;
		}

		private void OnPressSort(int buttonNo)
		{
			sortRule_ = (SimSortRule)buttonNo;
			updateSortRule_();
		}

		private void OnPressAttribute(int buttonNo)
		{
			SimSortAttribute attribute = (SimSortAttribute)buttonNo;
			
			// Attributes act as bit flags: with A|B set, pressing B leaves only A.
			if((sortAttributes_ & attribute) == 0) {
				sortAttributes_ |= attribute;
			} else {
				sortAttributes_ &= ~attribute;
			}
			updateAttributes_();
		}

		private void OnPressOK(int buttonNo)
		{
			isDone = true;
		}

		public void Update()
		{
			// Escape counts as pressing OK.
			if(Input.GetKeyDown(KeyCode.Escape)) OnPressOK(1);
		}

		private void updateSortRule_()
		{
			foreach(SimSortRuleInfo sort in _buttonSort) {
				sort.check.SetActive(sort.sortRule == sortRule_);
			}
		}

		private void updateAttributes_()
		{
			foreach(SimSortAttributeInfo attribute in _buttonAttributes) {
				// A check shows when it shares any bit with the current flags, so an entry that
				// covers several bits lights up when any one of them is set.
				attribute.check.SetActive((attribute.sortAttribute & sortAttributes_) != 0);
			}
		}
	}
}
