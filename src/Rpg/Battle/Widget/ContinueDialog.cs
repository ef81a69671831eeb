/*
 * Shows the continue prompt in one of three modes, each selecting a panel and a button row. Open
 * creates the dialog by name and selects the mode. It wires OK and Cancel through ConfirmDialog
 * and also wires the retire button as a second OK. It then places the drop item holders and, in
 * Ask mode, fills the continue cost into the message label.
 */
using UnityEngine;
//
// continue点必要時におけるモーダルなダイアログ
//
namespace Rpg.Battle.Widget
{
    public class ContinueDialog : ConfirmDialog
    {
		[SerializeField]
		private UILabel									dispCounter;
		[SerializeField]
		private UILabel						            dispCpNum;
        [SerializeField]
        private Transform[]                             placeHolders;

        [SerializeField]
        private GameObject                              panel1; // パネル１
        [SerializeField]
        private GameObject                              panel2; // パネル２
        [SerializeField]
        private GameObject                              panel3; // パネル３

        [SerializeField]
        private GameObject                              buttons1;
        [SerializeField]
        private GameObject                              buttons2;

		[SerializeField]
		private Simulation.SimUIButton					retireButton;
        // 継続点消費確認で、消費する継続点を表示するラベル
        [SerializeField]
        private DRAROTEC.SysUILabelSetter mAskModeTextLabelSetter;

		public int Count
		{
			set
			{
				if ( dispCounter != null )
				{
					// A negative value blanks the label; for example, 5 shows "5" and -1 shows an
					// empty string.
					dispCounter.text = value >= 0 ? value.ToString(): string.Empty;
				}
			}
		}

        public int RemainContinueNum
        {
            set
            {
                if (dispCpNum != null)
                {
                    dispCpNum.text = value.ToString();
                }
            }
        }

        // 自分を開く
        public static ContinueDialog Open( Mode mode )
		{
			// Returns null when the base Open fails, and also when the created Dialog is not a
			// ContinueDialog, because the as cast yields null in that case.
			ContinueDialog dialog = Open( "ContinueDialog" ) as ContinueDialog;
			if ( dialog != null )
			{
				dialog.SelectMode( mode );

				// コールバック設定
				dialog.SetupHandler();
				// Because the retire button shares the OK path, pressing it records Response.Ok,
				// just as OK does.
				dialog.SetupOkHandler( dialog.retireButton );
                // 報酬品プレースホルダの配置
                DropItemUtils.PlaceDropItems(dialog.placeHolders);
                // 継続点の表示を書き換え
                SetQuestContinueCPToTextLabel(dialog, mode);
            }
			return dialog;
		}
        /// <summary>
        /// 継続点消費確認ダイアログのTextlabel内容を書き換え
        /// </summary>
        public static void SetQuestContinueCPToTextLabel(ContinueDialog _dialog, Mode mode)
        {
            // LabelSetterへの参照を取得
            DRAROTEC.SysUILabelSetter labelSet = _dialog.mAskModeTextLabelSetter;
            // 継続点消費モードで、かつ「battle_msg_continue」であるとき
            if (mode != Mode.Ask
                || labelSet.labelKey != "battle_msg_continue" )
                return ;

            // 続行する場合に、継続点を消費するメッセージ
            // 消費しようとしているcontinue点を設定する
            labelSet.SetArgs(new string[]{ 8.ToString() });
        }
        public enum Mode
        {
            Ask,	// お伺いを立てるモード
            Confirm,// 確認を取るモード
            Notice	// 通知のみのモード
        }

        public void SelectMode( Mode mode )
        {
            // Ask and Confirm differ only in the panel shown (1 or 2) and both show buttons1.
            // Notice shows panel 3 with buttons2.
            switch ( mode )
            {
                case Mode.Ask:
                    panel1.SetActive( true );
                    panel2.SetActive( false );
                    panel3.SetActive( false );

                    buttons1.SetActive( true );
                    buttons2.SetActive( false );
                    break;

                case Mode.Confirm:
                    panel1.SetActive( false );
                    panel2.SetActive( true );
                    panel3.SetActive( false );

                    buttons1.SetActive( true );
                    buttons2.SetActive( false );
                    break;

                case Mode.Notice:
                    panel1.SetActive( false );
                    panel2.SetActive( false );
                    panel3.SetActive( true );

                    buttons1.SetActive( false );
                    buttons2.SetActive( true );
                    break;
            }
        }

		public Simulation.SimUIButton OkButton
		{
			get{ return okButton; }
		}
		public Simulation.SimUIButton CancelButton
		{
			get{ return cancelButton; }
		}
    }
}
