/*
 * Host-side keyword dialog that uses the shared view in Host mode with the given lock state and
 * initial keyword (-1 by default). cmdInput attaches the button handlers and polls until one sets
 * a result. Yes returns isLocked true with the parsed keyword, and No returns isLocked false with
 * keyword -1.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestKeywordInputResult
	{
		public bool isLocked;
		public int  keyword;
	}
	public class SimQuestKeywordInputWindow : SimWindowBase
	{
		private SimQuestKeywordInputView    view_;
		private SimWindowInputResult        inputResult_;
		private bool						isLocked_;
		private int							keyword_;

		public SimQuestKeywordInputWindow(bool isLocked, int keyword = -1)
		{
			isLocked_ = isLocked;
			keyword_ = keyword;
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = string.Empty;
			view_ = new SimQuestKeywordInputView(SimQuestKeywordInputType.Host, isLocked_, keyword_);
			return view_;
		}

		public override void cmdInput()
		{
			switch (phase) {
			case 0:
				inputResult_ = null;
				addCallback_();
				phase++;
				break;

			case 1:
				if (inputResult_ == null) {
					return;
				}
				removeCallback_();
				Done(inputResult_);
				break;
			}
		}

		private void addCallback_()
		{
			view_.dialog.buttonYes.onPressOn += OnPressYes;
			view_.dialog.buttonNo.onPressOn += OnPressNo;
		}

		private void removeCallback_()
		{
			view_.dialog.buttonYes.onPressOn -= OnPressYes;
			view_.dialog.buttonNo.onPressOn -= OnPressNo;
		}

		private void OnPressYes(int buttonNo)
		{
			int pass = 0;
			try
			{
				// int.Parse throws for null, non-numeric or out-of-range text, and the catch
				// returns without a result, so the dialog stays open.
				pass = int.Parse(view_.dialog.inputText);
			}
			catch (System.Exception)
			{
				return;
			}
			
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Close,
				result = new SimQuestKeywordInputResult(){
					isLocked = true,
					keyword = pass
				}
			};

		}
		private void OnPressNo(int buttonNo)
		{
			// isLocked stays false, and -1 matches the constructor's default keyword.
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Close,
				result = new SimQuestKeywordInputResult(){
					keyword = -1
				}
			};
		}
	}
}
