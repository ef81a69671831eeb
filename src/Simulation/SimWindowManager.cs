/*
 * Runs the whole screen flow as one long command, cmdExecute, which is a phase state machine. A
 * screen is a SimWindowInfo group: a base window plus windows opened on top of it. At phase 100
 * next_ becomes current_; its new windows are created and shown with title and background. The top
 * window's input result then picks Back, Bookmark, Next, Top, Exit, Open or Close. Next pushes the
 * current group onto windowInfos_ and Back pops one, and each branch sets next_ and returns to
 * phase 100, while Exit ends the command. SetFirstWindow must set next_ before the first run.
 */
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimWindowManager : SysCommandExecuter
	{
		//
		// 定義
		//

		class SimWindowInfo
		{
			/// <summary>
			/// windows[0] is the base window and the last entry is the topmost one. topWindow and
			/// baseWindow return null for an empty group.
			/// </summary>
			public List<SimWindowBase> windows = new List<SimWindowBase>();

			public SimWindowInfo() { }
			public SimWindowInfo(SimWindowBase window)
			{
				windows.Add(window);
			}

			public SimWindowBase topWindow{
				get {
					return windows.Count > 0 ? windows[windows.Count-1] : null;
				}
			}
			public SimWindowBase baseWindow{
				get {
					return windows.Count > 0 ? windows[0] : null;
				}
			}

			// リソース開放
			public void Destroy()
			{
				foreach (var window in windows)
				{
					window.Destroy();
				}
				windows.Clear();
			}
		}


		//
		// メンバ変数
		//

		// 現在静止しているウインドウ
		private SimWindowInfo current_;
		// 次の画面
		private SimWindowInfo next_;

		// ブックマーク用ウィンドウ。逆順（Push、Pop）で使う
		Stack<SimWindowInfo> windowInfos_ = new Stack<SimWindowInfo> ();

		// 複数遷移の途中にメニュータイトルを更新しないように制御する
		private SimWindowBase ownerTitle_;
		/// <summary>
		/// nextOwnerTitle_ is the window whose title phase 301 should show, and ownerTitle_ is the
		/// one currently shown. The title is only redrawn when the two differ, so a screen with the
		/// same owner leaves the title alone.
		/// </summary>
		private SimWindowBase nextOwnerTitle_;
		private bool nextTitleClosable_;	// タイトル情報に戻るメニューを持たせるか

		// 背景遷移用（戻る際に、Random時などを保つ）
		private SimBGType bgType_ = SimBGType.None;
		
		// 入力結果保存用
		private SimWindowChangeType changeType_ = SimWindowChangeType.Top;
		/// <summary>
		/// changeType_ starts as Top and is passed to each window's cmdShow and cmdHide, so the
		/// first screen is shown with Top.
		/// </summary>
		private SimWindowInputResult inputResult_ = new SimWindowInputResult ();

		// シーケンス間受渡用
		List<SysCommandRequest> requests_ = new List<SysCommandRequest>();
		// ブックマーク遷移で取り除いた画面（リリース後に破棄する）
		List<SimWindowInfo> released_ = new List<SimWindowInfo>();

		//
		// コマンド
		//

		// 最初のウインドウをセットする
		public static SysCommandRequest SetFirstWindow(
			SimWindowBase nextWindow = null,
			SimMenuButtonSelect select = SimMenuButtonSelect.NotChange)
		{

			// 最初の画面をセットして開始。
			if(nextWindow != null)
			{
				// The window's view is built and its background recorded before the window becomes
				// next_. During a tutorial (nextTutorialId not 0) the menu buttons get None,
				// whatever select was passed.
				nextWindow.onInitialize_();
				instance.bgType_ = nextWindow.bgType;
				
				if(SimParamManager.jsonLoginData.nextTutorialId != 0){
					SimUIManager.menuButtons.select = SimMenuButtonSelect.None;
				}else{
					SimUIManager.menuButtons.select = select;
				}
				instance.next_ = new SimWindowInfo (nextWindow);
				instance.nextOwnerTitle_ = nextWindow;
			}
			
			// Returns the request for cmdExecute, which starts by taking next_. Without a first
			// window it idles at phase 100.
			return instance.Command(instance.cmdExecute);
		}
		
		//
		// プロパティ
		//

		// スタック中のウインドウ数
		public static int numWindowStack
		{
			get
			{
				return instance.numWindowStack_;
			}
		}

		// シングルトンインスタンス
		public static SimWindowManager instance
		{
			get
			{
				return SimUIManager.windowManager;
			}
		}

		// スタック中のウインドウ数
		public int numWindowStack_
		{
			get
			{
				var result = 0;
				// Counts the windows in all stacked groups plus those in current_. For example,
				// stacked groups of 1 and 2 windows and a current group of 1 give 4. next_ is not
				// counted.
				var windowInfos = windowInfos_.ToArray ();
				foreach(var windowInfo in windowInfos)
				{
					result += windowInfo.windows.Count;
				}
				result += current_.windows.Count;

				return result;
			}
		}
		
		// 入力情報取得
		public static SimWindowInputResult lastInputResult
		{
			get { return instance.inputResult_; }
		}

		//
		// メソッド
		//
		public void cmdExecute()
		{
			// A case that breaks goes straight on to its next phase within this call. A case that
			// returns ends the call after queuing its waits, with phase already set to where work
			// resumes.
			while(true)
			{
				switch(phase)
				{
				case 0:		// 開始
					phase = 0;
					phase = 100;
					break;

				case 100:		// 次の画面を取得
					phase = 100;
					// 初回は無い
					if (next_ == null) return;

					current_ = next_;
					next_ = null;
					phase = 200;
					break;

				case 200:		// 開始
					phase = 200;
					SimLoading.ignoreLoading = false;
					SimLoading.Show(false);
				
					// 作成する
					requests_.Clear();
					// Only windows in state None are created, so a group re-entered after Back,
					// Open or Close creates only its new windows.
					foreach(var window in current_.windows)
					{
						if(window.state == SimWindowState.None){
							requests_.Add(WaitCommand(window, window.cmdCreate));
							window.state = SimWindowState.Hidden;
						}
					}
					++phase;
					return;

				case 201:
					SimLoading.Hide();
					// 中断？
					SimWindowInputResult r = null;
					// A create command that yields a SimWindowInputResult aborts the show. The
					// first such result is handled at phase 500 as if it came from input; for
					// example, a Back result goes to phase 600 without the group ever being shown.
					foreach(var request in requests_){
						r = request.result as SimWindowInputResult;
						if(r != null)break;
					}
					requests_.Clear();

					// 中断
					if(r != null)
					{
						inputResult_ = r;
						ownerTitle_ = null;
						phase = 500;
					}
					else
					{
						phase = 300;
					}
					break;

				case 300:		// 背景
					phase = 300;
					// The back background layer is built before the windows are shown, and the
					// front layer later at phase 302, just before input.
					if(bgType_ != SimBGType.None)
					{
						WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreateBack, bgType_);
						++phase;
						return;
					}
					++phase;
					break;

				case 301:		// 開始
					phase = 301;

					// 画面を表示する
					foreach(var window in current_.windows)
					{
						// Only Hidden windows are shown and marked Disactive. A previous top
						// window left Disactive by Open is not shown again.
						if(window.state == SimWindowState.Hidden){
							WaitCommandParallel(window, window.cmdShow, changeType_);
							window.state = SimWindowState.Disactive;
						}
					}
					
					// タイトル情報も更新する
					if(nextOwnerTitle_ != null && nextOwnerTitle_ != ownerTitle_)
					{
                        if (nextOwnerTitle_.goMenuTitle != null)
                        {
                            // With showBothTitle and non-empty title text, both the title object
                            // and the text are passed. Otherwise only the object is passed, or,
                            // when there is no object, only the text.
                            if (nextOwnerTitle_.showBothTitle && !string.IsNullOrEmpty(nextOwnerTitle_.menuTitle))
                            {
                                // The first flag is nextTitleClosable_ (owner is not the group's
                                // base window) unless hideBack is set. The second needs at least
                                // one stacked group. For example, an owner at index 1 with an
                                // empty stack gives true and false.
                                WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdShow,
                                            nextOwnerTitle_.goMenuTitle, 
							                nextTitleClosable_ && !nextOwnerTitle_.hideBack, 
							                windowInfos_.Count > 0 && !nextOwnerTitle_.hideBack,
							                nextOwnerTitle_.menuTitle);
                            }
                            else
                            {
                                WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdShow,
                                            nextOwnerTitle_.goMenuTitle, 
							                nextTitleClosable_ && !nextOwnerTitle_.hideBack, 
							                windowInfos_.Count > 0 && !nextOwnerTitle_.hideBack);
                            }
                        }
                        else if (!string.IsNullOrEmpty(nextOwnerTitle_.menuTitle))
                        {
							WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdShow,
							            nextOwnerTitle_.menuTitle, 
							            nextTitleClosable_ && !nextOwnerTitle_.hideBack, 
							            windowInfos_.Count > 0 && !nextOwnerTitle_.hideBack);
						}
					}
					ownerTitle_ = nextOwnerTitle_;
					nextOwnerTitle_ = null;
					nextTitleClosable_ = false;

					// 開始されたことを通知
					WaitCommand(current_.topWindow, current_.topWindow.cmdCreateAsync);
					++phase;
					return;

				case 302:
					// 背景は映像だけ、入力待機の前のタイミングで済ませてしまいたい。
					if(bgType_ != SimBGType.None)
					{
						WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreateFront, bgType_);
						++phase;
						return;
					}
					++phase;
					break;

				case 303:
					// bgType_ is cleared once both layers are built, so the background is only
					// rebuilt when a later branch sets it again.
					phase = 303;
					// 背景は終わったので消しておく。
					bgType_ = SimBGType.None;

					phase = 400;
					break;

				case 400:		// 開始
					phase = 400;
					WaitCommand(current_.topWindow, current_.topWindow.cmdInput);
					++phase;
					return;
					
				case 401:
					// lastRequest here is the cmdInput request queued at phase 400.
					inputResult_ = (SimWindowInputResult)lastRequest.result;
					phase = 500;
					break;

				case 500:		// 開始
					phase = 500;

					changeType_ = inputResult_.changeType;
					if (inputResult_.nextWindow != null)
					{
						// The target window's view is built as soon as the result arrives, before
						// any branch uses it.
						inputResult_.nextWindow.onInitialize_();
						
					}

					// チュートリアル中はメニューボタンを操作不可にする
					if(SimParamManager.jsonLoginData.nextTutorialId != 0){
						SimUIManager.menuButtons.select = SimMenuButtonSelect.None;
					}else{
						SimUIManager.menuButtons.select = inputResult_.select;
					}

					nextOwnerTitle_ = null;
					nextTitleClosable_ = false;

					// Any unlisted change type, including None, goes back to waiting for input on
					// the same screen.
					switch (changeType_)
					{
					default:
					case SimWindowChangeType.None:
						phase = 400;
						break;
					case SimWindowChangeType.Back:
						phase = 600;
						break;
					case SimWindowChangeType.Bookmark:
						phase = 700;
						break;
					case SimWindowChangeType.Next:
						phase = 800;
						break;
					case SimWindowChangeType.Top:
						phase = 900;
						break;
					case SimWindowChangeType.Exit:
						phase = 1000;
						break;
					case SimWindowChangeType.Open:
						phase = 1100;
						break;
					case SimWindowChangeType.Close:
						phase = 1200;
						break;
					}

					// 入力待ち以外へ移行するならローディング表示を抑制する。
					if(phase != 400){
						SimLoading.ignoreLoading = true;
					}

					return;

				case 700:		// ブックマークまで戻る
					phase = 700;
					
					// Pops groups until it finds one holding a bookmarked window, which is pushed
					// back; the bottom group is never popped. Processing then falls into 600,
					// which pops one more group as next_. Example: with stack A (bottom), B
					// (bookmark), C, D, the groups D and C are released and B becomes next_. With
					// no bookmark, only A is left and it becomes next_.
					while(windowInfos_.Count > 1)
					{
						var win = windowInfos_.Pop();

						var bookmark = false;
						foreach(var w in win.windows)
						{
							if(w.bookmark)
							{
								bookmark = true;
								break;
							}
						}

						if(bookmark)
						{
							windowInfos_.Push(win);
							break;
						}
						// Popped groups are only told to release here. They are destroyed at phase
						// 701, after their release commands.
						released_.Add(win);

						// リリースを通知
						foreach(var window in win.windows)
						{
							WaitCommand(window, window.cmdRelease);
						}
					}
					
					++phase;
					return;

				case 701:
					foreach(var win in released_)
					{
						win.Destroy();
					}
					released_.Clear();
					phase = 600;
					break;

				case 600:	// 前の画面
					phase = 600;
					// Back pops the previous group. Its windows kept state Hidden from phase 800,
					// so phase 200 does not create them again and phase 301 shows them.
					next_ = windowInfos_.Pop();

					// 終了を通知
					foreach(var window in current_.windows)
					{
						WaitCommand(window, window.cmdHide, changeType_);
						window.state = SimWindowState.Hidden;
					}

					// タイトル情報も更新する
					for(var i = next_.windows.Count-1; i >= 0; i--){
						if(hasTitle_(next_.windows[i]))
						{
							nextOwnerTitle_ = next_.windows[i];
							// The title owner is the topmost window that has a title. The closable
							// flag is set only when that owner is not the base window.
							nextTitleClosable_ = (i > 0);
							break;
						}
					}
					
					// 背景
					for(var i = next_.windows.Count-1; i >= 0; i--){
						// The background of the topmost window that has one is rebuilt for the
						// screen being returned to.
						if(next_.windows[i].bgType != SimBGType.None)
						{
							bgType_ = next_.windows[i].bgType;
							break;
						}
					}

					WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);
					++phase;
					return;
					
				case 601:
					// リリースを通知
					foreach(var window in current_.windows)
					{
						// Release runs after the hide commands, and destruction follows at phase
						// 602.
						WaitCommand(window, window.cmdRelease);
					}

					++phase;
					return;
					
				case 602:
					// 背景
					if(bgType_ != SimBGType.None)
					{
						WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreateFront, bgType_);
					}

					current_.Destroy();
					current_ = null;
					phase = 100;
					break;

				case 800:	// 次の画面へ
					phase = 800;

					// 背景を先に準備しておく
					bgType_ = inputResult_.nextWindow.bgType;

					// 入力したモデルを次の画面にする
					next_ = new SimWindowInfo (inputResult_.nextWindow);
					
					// 終了を通知
					foreach(var window in current_.windows)
					{
						WaitCommand(window, window.cmdHide, changeType_);
						window.state = SimWindowState.Hidden;
					}
					
					// タイトル情報も更新する
					if(hasTitle_(inputResult_.nextWindow))
					{
						nextOwnerTitle_ = inputResult_.nextWindow;
					}
					WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);
					++phase;
					return;

				case 801:
					// 背景
					if(bgType_ != SimBGType.None)
					{
						WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreateFront, bgType_);
					}

					// スタックに入れる
					windowInfos_.Push (current_);
					current_ = null;
					++phase;
					return;

				case 802:
					phase = 100;
					break;

				case 900:	// トップ画面へ
					phase = 900;

					// 背景を先に準備しておく
					bgType_ = inputResult_.nextWindow.bgType;

					// 入力したモデルを次の画面にする
					next_ = new SimWindowInfo (inputResult_.nextWindow);

					// タイトル情報も更新する
					if(hasTitle_(inputResult_.nextWindow))
					{
						nextOwnerTitle_ = inputResult_.nextWindow;
					}
					// Top sets next_ and then clears the stack through the same path as Exit.
					// Afterwards phase 1005 goes back to phase 100 to show next_.
					phase = 1000;
					break;

				case 1000:	// 自分以外の画面を消す
					phase = 1000;

					// Every stacked group is released first and destroyed in the next phase.
					foreach(var win in windowInfos_)
					{
						// リリースを通知
						foreach(var window in win.windows)
						{
							WaitCommand(window, window.cmdRelease);
						}
					}
					++phase;
					return;

				case 1001:
					
					// 終了を通知
					foreach(var win in windowInfos_)
					{
						win.Destroy();
					}
					windowInfos_.Clear();

					// 次の画面を配置する
					if(bgType_ != SimBGType.None)
					{
						WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreateFront, bgType_);
					}
					++phase;
					return;

				case 1002:
					
					// 終了演出
					if(changeType_ == SimWindowChangeType.Exit)
					{
						// Exit fades to black instead of hiding each current window.
						WaitSequence(new SysSeqFadeBlack(0.2f));
					}
					else
					{
						foreach(var window in current_.windows)
						{
							WaitCommand(window, window.cmdHide, changeType_);
							window.state = SimWindowState.Hidden;
						}
					}
					WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);
					// ownerTitle_ is cleared so the next screen's title is always drawn.
					ownerTitle_ = null;
					++phase;
					return;

				case 1003:
					// 終了を通知
					foreach(var window in current_.windows)
					{
						WaitCommand(window, window.cmdRelease);
					}
					++phase;
					return;

				case 1004:
					current_.Destroy();
					current_ = null;
					++phase;
					return;

				case 1005:
					// Resources are collected after the windows are destroyed. Only Exit ends the
					// command here; Top goes on to show the new screen.
					SysResourceRequestPool.GarbageCollect();
					if(changeType_ == SimWindowChangeType.Top){
						phase = 100;
					}else{
						// カオス顕現など、ランダムデータで移行する場合はSimWindowManagerのみで遷移終了できるようにしないとダメ
						SimLoading.ignoreLoading = false;

						Done();
						return;
					}
					break;

				case 1100:	// ウインドウ開く
					phase = 1100;

					// 入力したモデルを次の画面にする
					current_.topWindow.state = SimWindowState.Disactive;
					current_.windows.Add (inputResult_.nextWindow);
					for(int i = current_.windows.Count-1; i >= 0; i--){
						if(hasTitle_(current_.windows[i]))
						{
							nextOwnerTitle_ = current_.windows[i];
							nextTitleClosable_ = (i > 0);
							break;
						}
					}
					
					// メニュー情報が変わる時は閉じておく、（親のタイトル情報を変更するなら）
					if(nextOwnerTitle_ != null && nextOwnerTitle_ != ownerTitle_){
						WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);
						ownerTitle_ = null;
					}

					// 現在の画面を次の画面にする
					next_ = current_;
					current_ = null;
					++phase;
					return;

				case 1101:
					phase = 100;
					break;

				case 1200:	// ウインドウ閉じる
					phase = 1200;

					WaitCommand(current_.topWindow, current_.topWindow.cmdHide, changeType_);
					current_.topWindow.state = SimWindowState.Hidden;

					// The title owner is searched from the window just below the one being closed.
					// Example: in a group of a titled base and one overlay, i = 0 finds the base,
					// with no closable flag; if the base already owns the title, nothing is
					// hidden.
					for(int i = current_.windows.Count-2; i >= 0; i--){
						if(hasTitle_(current_.windows[i]))
						{
							nextOwnerTitle_ = current_.windows[i];
							nextTitleClosable_ = (i > 0);
							break;
						}
					}
					// When no lower window has a title, nextOwnerTitle_ stays null, so any title
					// still shown is hidden.
					if(nextOwnerTitle_ != ownerTitle_){
						WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);
						ownerTitle_ = null;
					}
					++phase;
					return;

				case 1201:
					WaitCommand(current_.topWindow, current_.topWindow.cmdRelease);
					++phase;
					return;

				case 1202:
					// The closed window is destroyed and removed. The remaining windows keep their
					// states, so re-entering phase 100 neither recreates nor reshows them.
					current_.topWindow.Destroy();
					current_.windows.RemoveAt(current_.windows.Count-1);

					// 現在の画面を次の画面にする
					next_ = current_;
					current_ = null;
					phase = 100;
					break;

				default:
					return;
				}				
			}
		}


		// 途中終了
		protected override void OnDestroy()
		{
			// Destroying the manager destroys every group it still holds: current, next, stacked,
			// and those waiting to be destroyed.
			if(current_ != null){
				current_.Destroy ();
				current_ = null;
			}
			if(next_ != null){
				next_.Destroy ();
				next_ = null;
			}
			foreach(var win in windowInfos_)
			{
				win.Destroy ();
			}
			windowInfos_.Clear ();
			foreach(var win in released_)
			{
				win.Destroy ();
			}
			released_.Clear ();
			ownerTitle_ = null;
			nextOwnerTitle_ = null;
			inputResult_ = null;
			requests_.Clear ();

			base.OnDestroy ();
		}

		// メニュー情報を持っているか判定する
		private bool hasTitle_(SimWindowBase window)
		{
			// A window has a title if it has a title object or non-empty title text.
			return (window.goMenuTitle != null || !string.IsNullOrEmpty (window.menuTitle));
		}
	}
}
