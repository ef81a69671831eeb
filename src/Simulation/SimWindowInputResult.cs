/*
 * Carries the outcome of a window's input: how to change screens, the window to open, a free-form
 * result and the menu button selection.
 */
namespace Simulation
{
	/// <summary>
	/// Each shortcut property builds a new instance on every read, so changing one result does not
	/// affect later reads.
	/// </summary>
	public class SimWindowInputResult
	{
		// 入力結果
		public SimWindowChangeType changeType;
		// 切り替え先ウィンドウ
		public SimWindowBase nextWindow;
		// 入力結果
		public object result;
		// メニュー選択
		public SimMenuButtonSelect select;

		// 戻る
		public static SimWindowInputResult Back{ get { return new SimWindowInputResult() {
				changeType = SimWindowChangeType.Back,
			};
		}}
			
		// 閉じる
		public static SimWindowInputResult Close{ get { return new SimWindowInputResult() {
				changeType = SimWindowChangeType.Close,
			};
		}}
			
		// ブックマークへ
		public static SimWindowInputResult Bookmark{ get { return new SimWindowInputResult() {
				changeType = SimWindowChangeType.Bookmark,
			};
		}}
			
		// 終了
		public static SimWindowInputResult Exit{ get { return new SimWindowInputResult() {
				changeType = SimWindowChangeType.Exit,
			};
		}}
	}
}
