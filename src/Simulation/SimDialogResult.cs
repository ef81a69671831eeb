using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// @brief ダイアログ結果.
	public class SimDialogResult {
        public const int None = 0;	// 未選択.
		public const int Button1 = 1;	// ボタン1.
		public const int Button2 = 2;	// ボタン2.
		public const int Button3 = 3;	// ボタン3.

        //Yesnoダイアログで使用
        public const int No = Button1;	// いいえ. //SimSeqYesNoDialog
        public const int Yes = Button2;	// はい.
        //チュートリアルダイアログで使用
        public const int Skip = Button1;	//中断
        public const int Start = Button2;	//開始
        //ゲスト引継ぎ用
        public const int GuestLogin = Button1;
        public const int FbLogin = Button2;
    };
}
