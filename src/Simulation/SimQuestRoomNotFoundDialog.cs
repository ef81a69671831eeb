/*
 * Holds at most one static not-found message dialog. CreateDialog destroys any existing one first,
 * then builds a dialog with a confirm text, the message and two extra buttons; Dialog returns it,
 * or null after DestroyDialog.
 */
using DRAROTEC;

namespace Simulation
{
	// フィルタリング対象が見つからなかったと出すダイアログクラス.
	public class SimQuestRoomNotFoundDialog
	{
		// ダイアログの結果 (ボタン1: 検索条件の変更, ボタン2: もう一度検索する).
		public enum NotFoundDialogResults
		{
			Exit = SimDialogResult.Button1,
			Reload = SimDialogResult.Button2,
		}

		//! ダイアログ.
		private static SimSeqMessageDialog mDialog;

		// クエスト部屋が見つからなかったと出すダイアログの作成.
		public static void CreateDialog()
		{
			// Destroying first means that calling CreateDialog twice leaves only the newest dialog
			// referenced.
			DestroyDialog();
			
			//検索結果0件を受けたポップアップ（モーダル）
			string btnTextOK = SysTextData.GetText("common_confirm");
			string text = SysTextData.GetText("quest_msg_not_found_multi_room");
			//「検索条件の変更系ボタン」
			SimDialogButtonInfo btnInfoSub1 = new SimDialogButtonInfo ();
			btnInfoSub1.text = SysTextData.GetText ("quest_filter_change_button_text");
			btnInfoSub1.color = SimDialogButtonColor.Green;
			//「もう一度検索する」系ボタン
			SimDialogButtonInfo btnInfoSub2 = new SimDialogButtonInfo ();
			btnInfoSub2.text = SysTextData.GetText ("quest_retry_room_search_button_text");
			btnInfoSub2.color = SimDialogButtonColor.Red;
			
			// The two button infos are passed in order, the green change-conditions button before
			// the red retry button; the last argument is passed as null.
			mDialog = new SimSeqMessageDialog(btnTextOK, text, btnInfoSub1, btnInfoSub2, null);
		}

		// クエスト部屋が見つからなかったと出すダイアログの破棄.
		public static void DestroyDialog()
		{
			if (mDialog != null)
			{
				mDialog.Destroy();
				mDialog = null;
			}
		}

		// クエスト部屋が見つからなかったと出すダイアログのプロパティ.
		public static SimSeqMessageDialog Dialog
		{
			get { return mDialog; }
		}

	}	// SimQuestRoomNotFoundDialogクラス.

}	// Simulation名前空間.
