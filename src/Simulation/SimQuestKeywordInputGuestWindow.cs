/*
 * Dialog window in which a guest enters a numeric keyword. The view is created in Guest mode, and
 * the button handlers fill inputResult_, which cmdInput polls until it is set. Yes returns isInput
 * true with the parsed keyword, while No returns a default result with isInput false and keyword
 * 0.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimQuestKeywordInputGuestResult
	{
		public bool isInput;
		public int  keyword;
	}

	public class SimQuestKeywordInputGuestWindow : SimWindowBase
	{
		private SimQuestKeywordInputView	view_;
		private SimWindowInputResult		inputResult_;
		private int							keyword_;

		public SimQuestKeywordInputGuestWindow(SimJsonQuestRoomData roomInfo, int deckId)
		{
		}

		public override SimViewBase OnInitialize()
		{
			// Guest mode, not locked, with -1 passed as the initial keyword.
			view_ = new SimQuestKeywordInputView(SimQuestKeywordInputType.Guest, false, -1);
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
				// Polled on every call until a button handler sets a result.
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
			int keyword;
			// Empty, non-numeric (for example "12a") or out-of-range text fails TryParse, so the
			// press is ignored and the dialog stays open.
			if (!int.TryParse(view_.dialog.inputText, out keyword)) {
				return;
			}

			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Close,
				result = new SimQuestKeywordInputGuestResult(){
					isInput = true,
					keyword = keyword
				}
			};

		}
		private void OnPressNo(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Close,
				result = new SimQuestKeywordInputGuestResult()
			};
		}
	}
}
