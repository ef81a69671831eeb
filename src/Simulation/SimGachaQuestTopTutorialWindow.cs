/*
 * Runs a tutorial step on the gacha quest top screen as a phased window. Creation disables the
 * sort button but keeps it visible, then finishes at once. Input hooks every gallery icon and
 * waits for a result, which can come from an icon press or from SimUIManager. A pressed icon opens
 * a difficulty window for the matching quest. The callbacks and button-press acceptance are
 * removed only after a result exists.
 */
using UnityEngine;

namespace Simulation
{
	public class SimGachaQuestTopTutorialWindow : SimWindowBase
	{
		private SimGachaQuestTopView view_;
		private SimWindowInputResult inputResult_;

		public SimGachaQuestTopTutorialWindow(SimGachaQuestTopView view)
		{
			view_ = view;
		}

		public override void cmdCreate ()
		{
			switch(phase)
			{
			case 0:
				{
					view_.buttonSort.button.isEnable = false;
					view_.buttonSort.button.isDisplay = true;

					Done(null);
					break;
				}
			}
		}

		public override void cmdInput ()
		{
			switch(phase)
			{
			case 0:
				{
					phase = 0;
					inputResult_ = null;

					addCallback_();
					SimUIManager.BeginAcceptButtonPress();

					++phase;
					break;
				}
			case 1:
				{
					// A press handled by OnPressMonster has already filled inputResult_; otherwise
					// the UI manager's result is polled, and the method returns with phase 1 kept
					// so a later call checks again.
					if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if(inputResult_ == null)
						{
							return;
						}
					}

					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
				}
			}
		}

		private void addCallback_()
		{
			foreach(var icon in view_.iconGallery.icons)
			{
				icon.button.onClick += OnPressMonster;
			}
		}

		private void removeCallback_()
		{
			foreach(var icon in view_.iconGallery.icons)
			{
				icon.button.onClick -= OnPressMonster;
			}
		}

		private void OnPressMonster(int buttonNo)
		{
			// The pressed icon's buttonNo is used directly as an index into questData, so the
			// icon's number must fall inside that list.
			inputResult_ = new SimWindowInputResult {
				nextWindow = new SimQuestDifficultyWindow(SimParamManager.jsonGachaQuestList.questData[buttonNo]),
				changeType = SimWindowChangeType.Open,
			};
		}
	}
}
