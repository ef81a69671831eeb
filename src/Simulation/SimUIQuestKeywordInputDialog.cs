/*
 * Fills in the keyword input dialog's texts for host or guest use and prefills the field. It
 * enables the confirm button only while the entry is at least four characters long.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIQuestKeywordInputDialog : MonoBehaviour {
		[SerializeField] private Animation _anime = null;
		[SerializeField] private SimUIButton _buttonYes = null;
		[SerializeField] private SimUIButton _buttonNo = null;
		[SerializeField] private UIInput _input = null;
		[SerializeField] private UILabel _labelTitle = null;
		[SerializeField] private UILabel _labelDetail = null;
		[SerializeField] private SimUIDialogButton _buttonDialogYes = null;
		[SerializeField] private SimUIDialogButton _buttonDialogNo = null;

		public Animation anime {
			get { return _anime; }
		}

		public SimUIButton buttonYes {
			get { return _buttonYes; }
		}

		public SimUIButton buttonNo {
			get { return _buttonNo; }
		}

		public string inputText {
			get { return _input.value; }
		}

		public void Setup( SimQuestKeywordInputType inputType, bool isLocked, int keyword ) {
			// Pads a non-negative keyword to four digits, so 42 becomes 0042; a negative keyword
			// leaves the field empty.
			_input.value = keyword >= 0 ? string.Format( "{0:0000}", keyword ) : string.Empty;

			// Input types other than Host and Guest leave all labels as they were.
			switch ( inputType ) {
			case SimQuestKeywordInputType.Host:
				_labelTitle.text = SysTextData.GetText( "quest_keyword_host_title" );
				_labelDetail.text = SysTextData.GetText( "quest_keyword_host_detail" );
				_buttonDialogYes.text = SysTextData.GetText( "quest_keyword_host_ok" );
				_buttonDialogNo.text = SysTextData.GetText( "quest_keyword_host_cancel" );
				break;
			case SimQuestKeywordInputType.Guest:
				_labelTitle.text = SysTextData.GetText( "quest_keyword_guest_title" );
				_labelDetail.text = SysTextData.GetText( "quest_keyword_guest_detail" );
				_buttonDialogYes.text = SysTextData.GetText( "quest_keyword_guest_ok" );
				_buttonDialogNo.text = SysTextData.GetText( "quest_keyword_guest_cancel" );
				break;
			}
		}

		private void Update() {
			// Checked every frame, so the confirm button follows edits as the user types; with an
			// empty field it stays disabled.
			buttonYes.isEnable = _input.value.Length >= 4;
		}
	}
}
