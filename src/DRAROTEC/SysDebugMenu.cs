/*
 * Provides a debug menu built as a tree of windows, with a stack of open windows whose top window
 * is the one shown. initialize_ creates the root "Top" window, pushes it and registers onGui_ as a
 * SysDebugDisplayManager page. On each GUI pass, onGui_ draws a Back/Top header and then the
 * current window. Each of these returns a SysDebugMenuResult, and procedureResult_ turns that
 * result into a push, pop, swap or reset of the stack. A window holds toggle, text, button and
 * child-window entries. When one is changed or pressed, OnMenuChange either runs the entry's
 * callback or returns a Next result that opens the child window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DRAROTEC
{
	/**
	 * Debugメニュークラス.
	 */
    public class SysDebugMenu : SysSingletonBase<SysDebugMenu>
	{
		// ----- private variable -----
		private SysDebugMenuWindow rootWindow_ = null;
		/// <summary>
		/// After initialisation the root window is at the bottom of this stack and the window on
		/// screen is at the top.
		/// </summary>
		private Stack<SysDebugMenuWindow> windows_ = new Stack<SysDebugMenuWindow> ();

		// ----- public method -----
		public static SysDebugMenuWindow rootWindow {
			get {
				// Returns null when no singleton instance exists yet.
				if ( instance == null ) return null;
				return instance.rootWindow_;
			}
		}

		/**
		 * 初期化.
		 */
        public static void Initialize ()
		{
            // Does nothing without an instance; each call builds a new root window and registers
            // the menu page again.
            if ( instance != null ) {
                instance.initialize_ ();
            }
		}

		/**
		 * タイトル取得.
		 */
		public static string GetTitle ()
		{
            if ( instance != null ) {
                return instance.getTitle_ ();
            }
			return string.Empty;
		}

		// ----- private method -----
		// --- Initialize ---
		public void initialize_ ()
		{
			rootWindow_ = new SysDebugMenuWindow ();
			rootWindow_.title = "Top";

			// Empties the stack so the new root is its only entry.
			windows_.Clear ();
			windows_.Push ( rootWindow_ );

			SysDebugDisplayManager.AddDebugDisplay ("Debug Menu", onGui_);
		}

		private void onGui_ ()
		{
            // Stack.Peek throws on an empty stack, so initialize_ must have run before this page
            // is drawn.
            SysDebugMenuWindow windoe = windows_.Peek ();
			if ( windoe == null ) return;

			GUILayout.BeginVertical ();
				// --- ヘッダー描画 ---
				SysDebugMenuResult result = onGUIHeader_ ();
				// The header result is applied before the window is drawn, but the window drawn in
				// this pass is the one peeked above.
				procedureResult_ ( result );

				// --- ウィンドウ情報描画 ---
				result = windoe.onGUI_ ();
				// A window returns a None result unless an entry changed, so this usually does
				// nothing.
				procedureResult_ ( result );
			GUILayout.EndVertical ();
		}

		/**
		 * 描画した結果、何かアクションがある時に呼ばれる。
		 */
		private void procedureResult_ ( SysDebugMenuResult result )
		{
			if ( result == null ) return;

			switch ( result.type ) {
			case SysDebugMenuResultType.None:
			default:
				break;
			case SysDebugMenuResultType.Back:
				// 最上位以外は戻れる
				if ( 2 <= windows_.Count ) {
					windows_.Pop();
				}
				break;
			case SysDebugMenuResultType.Next:
				// 次にジャンプ
				windows_.Push( result.window );
				break;
			case SysDebugMenuResultType.Swap:
				// 今のウィンドウと入れ替える
				windows_.Pop();
				windows_.Push( result.window );
				break;
			case SysDebugMenuResultType.Top:
				// 最上位までジャンプ
				windows_.Clear();
				if ( rootWindow_ != null ) {
					windows_.Push( rootWindow_ );
				}
				break;
			}
		}

		/**
		 * ヘッダー描画.
		 * @return	結果
		 */
		private SysDebugMenuResult onGUIHeader_ ()
		{
			// The two buttons each take a third of the screen width; if both report a press, Top
			// wins because it is assigned last.
			float screenWidth = Screen.width;
			float screenHeight = SysDebugDisplayManager.itemHeight;
			SysDebugMenuResult result = new SysDebugMenuResult ();

			GUILayout.BeginHorizontal ();
				// 戻るボタン
				bool isPushed = GUILayout.Button ( "Back", GUILayout.Width( screenWidth*0.333f ), GUILayout.Height(screenHeight ) );
				if ( isPushed ) {
					result.type = SysDebugMenuResultType.Back;
				}

				// 最上位ボタン
				isPushed = GUILayout.Button ( "Top", GUILayout.Width( screenWidth*0.333f ), GUILayout.Height(screenHeight ) );
				if ( isPushed ) {
					result.type = SysDebugMenuResultType.Top;
				}
			GUILayout.EndHorizontal ();

			return result;
		}

		/**
		 * タイトル取得
		 */
		private string getTitle_ ()
		{
			string title = string.Empty;
			// Stack.ToArray lists the top window first, so the loop walks backwards from the root
			// to the current window; for example "Top / Sound / ", with a trailing separator.
			SysDebugMenuWindow[] windoies = windows_.ToArray ();
			for( int i = windoies.Length-1; i >= 0; --i ) {
				title += windoies[i].title + " / ";
			} 
			return title;
		}
    } // SysDebugMenu

	/**
	 * Debugメニュー結果情報.
	 */
	public class SysDebugMenuResult
	{
		// ----- public variable -----
		public SysDebugMenuResultType type = SysDebugMenuResultType.None;
		public SysDebugMenuWindow window = null;

		// ----- method -----
		public static SysDebugMenuResult None {
			get {
				// Returns a new instance on every read, so callers can change it freely.
				return new SysDebugMenuResult ();
			}
		}
	}
	
	/**
	 * デバック情報.
	 */
	public class SysDebugMenuInfo
	{
		// ----- public variable -----
		public SysDebugMenuItemType type = SysDebugMenuItemType.ToggleValue;
		public string title = null;					// 名前
		public bool boolValue = false;				// 真偽値
		public string stringValue = null;			// 文字列
		public SysDebugMenuWindow subWindow = null;	// サブウィンドウ

		public System.Action<SysDebugMenuInfo> callback = null;	// コールバック
		public object userParam = null;						// ユーザーパラメータ.
	}

	/**
	 * ウィンドウ.
	 */
	public class SysDebugMenuWindow
	{
		// ----- public variable -----
		public string title {				// タイトル
			get {
				return title_;
			} 
			set {
				title_ = value;
			}
		}
		// ----- private variable -----
		private List<SysDebugMenuInfo> infos_ = new List<SysDebugMenuInfo>();
		private string title_ = null;

		// ----- public method -----
		/**
		 * トグルボタンを追加
		 * @param title		名前
		 * @param callback	コールバック
		 * @param defaultToggle	トグル
		 * @return デバック情報
		 */
		public SysDebugMenuInfo AddToggle(string title, System.Action<SysDebugMenuInfo> callback = null,
                                       bool defaultToggle = false, object userParam = null) {
            // Creates a toggle entry, adds it at the end of this window and returns it so the
            // caller can later remove or change it.
            SysDebugMenuInfo info = new SysDebugMenuInfo();

            info.title = title;
            info.boolValue = defaultToggle;
            info.callback = callback;
            info.userParam = userParam;
			infos_.Add ( info );
			return info;
		}

		/**
		 * テキストを追加
		 * @param title		名前
		 * @param callback	コールバック
		 * @param defaultText		テキスト
		 * @return	デバック情報
		 */
		public SysDebugMenuInfo AddText(string title, System.Action<SysDebugMenuInfo> callback = null,
                                     string defaultText = "", object userParam = null) {
            // Creates a text entry; its callback runs on every edit, so it fires once per
            // keystroke.
            SysDebugMenuInfo info = new SysDebugMenuInfo();

            info.type = SysDebugMenuItemType.TextValue;
            info.title = title;
            info.stringValue = defaultText;
            info.callback = callback;
            info.userParam = userParam;
			infos_.Add ( info );
			return info;
		}

		/**
		 * ボタンを追加
		 * @param title		名前
		 * @param callback	コールバック
		 * @return	デバック情報
		 */
		public SysDebugMenuInfo AddButton(string title, System.Action<SysDebugMenuInfo> callback = null,
                                       object userParam = null) {
            SysDebugMenuInfo info = new SysDebugMenuInfo();
            info.type = SysDebugMenuItemType.ButtonValue;
            info.title = title;
            info.callback = callback;
            info.userParam = userParam;
			infos_.Add ( info );
			return info;
		}

		/**
		 * 子ウィンドウを追加
		 * @param title		名前
		 * @param subWindow		子ウィンドウ
		 * @return	デバック情報
		 */
		public SysDebugMenuInfo AddChildWindow( string title, SysDebugMenuWindow subWindow, object userParam = null ) {
            // The child window's title is overwritten with this entry's title each time the entry
            // is opened.
            SysDebugMenuInfo info = new SysDebugMenuInfo();
            info.type = SysDebugMenuItemType.ChildWindow;
            info.title = title;
            info.subWindow = subWindow;
            info.userParam = userParam;
			infos_.Add ( info );
			return info;
		}

		/**
		 * デバック情報を削除
		 * @param info	デバック情報
		 */
		public void Remove(SysDebugMenuInfo info) {
			// Removes the entry from this window only; sub-windows are not searched.
			infos_.Remove ( info );
		}

		/**
		 * ユーザーパラメータで検索
		 * @param userParam	ユーザーパラメータ
		 * @return	一致したデバック情報
		 */
        public SysDebugMenuInfo FindByUserParam(object userParam) {
            // Operator == on two object operands compares references, so two separately boxed 5
            // values do not match; use the overload with a comparer for value comparison.
            return FindByUserParam(userParam, (a, b) => { return (a == b); });
        }

		/**
		 * ユーザーパラメータで検索
		 * @param userParam	ユーザーパラメータ
		 * @param	comparer	ユーザーパラメータを比較するデリゲート
		 * @return	一致したデバック情報
		 */
		public SysDebugMenuInfo FindByUserParam (object userParam, System.Func<object,object,bool> comparer )
		{
			// 再帰的に探索を行う
			foreach ( SysDebugMenuInfo info in infos_ ) {
				// Depth-first search: an entry that has a sub-window is never compared itself,
				// only searched into, and the first match found is returned.
				if ( info.subWindow != null ) {
					SysDebugMenuInfo subInfo = info.subWindow.FindByUserParam( userParam, comparer );
					if ( subInfo != null ) {
						return subInfo;
					}
				} else if ( comparer ( info.userParam, userParam ) ) {
					return info;
				}
			}
			return null;
		}

		/**
		 * タイトルで検索.
		 * @param title	タイトル
		 * @return	一致したデバック情報
		 */
		public SysDebugMenuInfo FindByTitle ( string title ) {
			// 再帰的に探索を行う
			foreach ( SysDebugMenuInfo info in infos_ ) {
				// Unlike FindByUserParam, the entry's own title is checked before its sub-window
				// is searched, so child-window entries can match too.
				if(info.title == title){
					return info;
				}
				else if ( info.subWindow != null ) {
					SysDebugMenuInfo subInfo = info.subWindow.FindByTitle( title );
					if ( subInfo != null ) {
						return subInfo;
					}
				}
			}
			return null;
		}

		// ----- public method -----
		/**
		 * 描画.
		 * @return	結果
		 */
		public SysDebugMenuResult onGUI_ ()
		{
			// The result starts as None for this window; if several entries change in one pass,
			// the last one's result is returned.
			SysDebugMenuResult result = new SysDebugMenuResult ();
			result.window = this;

			float screenWidth = Screen.width;
			float screenHeight = SysDebugDisplayManager.itemHeight;

			// タイトル描画
			GUILayout.Label ( SysDebugMenu.GetTitle(), GUILayout.Width( screenWidth ), GUILayout.Height( screenHeight*0.75f ) );

			// A button's callback may change the items (the achievement list), so the loop walks a copy.
			foreach ( SysDebugMenuInfo info in infos_.ToArray () ) {
				switch ( info.type ) {
				case SysDebugMenuItemType.ToggleValue:
					{
						bool preBoolValue = info.boolValue;
						// GUILayout.Toggle returns the new state, and a change is detected by
						// comparing it with the value saved before drawing.
						info.boolValue = GUILayout.Toggle ( info.boolValue, info.title, GUILayout.Width( screenWidth ),GUILayout.Height( screenHeight ) );
						if ( preBoolValue != info.boolValue ) {
							result = OnMenuChange ( info );
						}
					}
					break;
				case SysDebugMenuItemType.TextValue:
					{
						GUILayout.BeginHorizontal( GUILayout.Width(screenWidth),GUILayout.Height( screenHeight ) );
						GUILayout.Label( info.title, GUILayout.Width(screenWidth*0.25f) );
						string preStringValue = info.stringValue;
						info.stringValue = GUILayout.TextField ( info.stringValue );
						GUILayout.EndHorizontal();
						if ( preStringValue != info.stringValue ) {
							result = OnMenuChange ( info );
						}
					}
					break;
				case SysDebugMenuItemType.ButtonValue:
					{
						bool isPushed = GUILayout.Button ( info.title, GUILayout.Width( screenWidth ),GUILayout.Height( screenHeight ) );
						if ( isPushed ) {
							result = OnMenuChange ( info );
						}
					}
					break;
				case SysDebugMenuItemType.ChildWindow:
					{
						// Child-window entries draw as plain buttons and navigate through
						// OnMenuChange.
						bool isPushed = GUILayout.Button ( info.title, GUILayout.Width( screenWidth ),GUILayout.Height( screenHeight ) );
						if ( isPushed ) {
							result = OnMenuChange ( info );
						}
					}
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Virtual, so a derived window can handle its own entries differently.
		/// </summary>
		protected virtual SysDebugMenuResult OnMenuChange ( SysDebugMenuInfo info )
		{
			SysDebugMenuResult result = new SysDebugMenuResult ();
			result.window = this;

			switch ( info.type ) {
			case SysDebugMenuItemType.ChildWindow:
				result.type = SysDebugMenuResultType.Next;
				// The Next result carries the sub-window and gives it this entry's title, so the
				// header path shows the entry's name.
				result.window = info.subWindow;
				result.window.title = info.title;
				break;
			default:
				// Toggle, text and button entries only run their callback, and the result stays
				// None for this window.
				if ( info.callback != null ) {
					info.callback ( info );
				}
				break;
			}

			return result;
		}
	}
} // DRAROTEC
