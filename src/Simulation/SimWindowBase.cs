/*
 * Defines a screen window that owns an optional view and forwards its lifecycle commands to it.
 * onInitialize_ must run first, because it stores the view that OnInitialize returns; before that,
 * or when OnInitialize returns null, every command simply completes. The window manager reads the
 * title, back-button, background and bookmark settings and keeps the state field up to date.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	// ウィンドウ

	public enum SimWindowState
	{
		None,
		Created,
		Hidden,
		Disactive,
		Active,
	}

	public class SimWindowBase : SysCommandExecuter
	{
		/// <summary>
		/// state is set by the window manager: None until created, then Hidden, then Disactive once
		/// shown.
		/// </summary>
		public SimWindowState state;

		// ビュー
		private SimViewBase view_;
		// メニュータイトルテキスト
		private string menuTitle_;
		// メニュータイトル
		private GameObject goMenuTitle_;
		// 戻るボタンを持っていたら消す
		private bool hideBack_;
		// 背景画像切り替え
		private SimBGType bgType_;

		public SimViewBase view
		{
			get
			{
				return view_;
			}
		}

		public string menuTitle
		{
			get { return menuTitle_; }
			set{ menuTitle_ = value; }
		}

		public GameObject goMenuTitle
		{
			get { return goMenuTitle_; }
			set { goMenuTitle_ = value; }
		}

		// 新規メニュー時にメニュータイトルを一緒に表示する
		public bool showBothTitle{ set; get; }

		// 戻るボタンを持っていたら消す設定にする。
		public bool hideBack
		{
			get { return hideBack_; }
			set { hideBack_ = value; }
		}

		// 画面背景
		public SimBGType bgType
		{
			get { return bgType_; }
			set { bgType_ = value; }
		}

		// Bookmark対象
		public bool bookmark{ set; get; }

		// 作成
		public virtual void cmdCreate()
		{
			if (view != null)
			{
				WaitCommand(view, view.cmdCreate, args);
			}

			Done();
		}
		// 非同期作成
		public virtual void cmdCreateAsync()
		{
			if (view != null)
			{
				WaitCommand(view, view.cmdCreateAsync, args);
			}

			Done();
		}
		
		// 表示
		public virtual void cmdShow()
		{
			if (view != null)
			{
				// Show and Hide wait on the view in parallel, while create, async create and
				// release wait on it one after another.
				WaitCommandParallel(view, view.cmdShow, args);
			}

			Done();
		}
		// 非表示
		public virtual void cmdHide()
		{
			if (view != null)
			{
                WaitCommandParallel(view, view.cmdHide, args);
			}

			Done();
		}

		// 解放
		public virtual void cmdRelease()
		{
			if (view != null)
			{
				WaitCommand(view, view.cmdRelease, args);
			}

			Done();
		}
		// ユーザー入力
		public virtual void cmdInput()
		{
			Done();
		}
		// 初期化
		public virtual SimViewBase OnInitialize()
		{
			return null;
		}
		// 途中終了
		protected override void OnDestroy()
		{
			if (view != null)
			{
				// Destroying the window also destroys its view.
				view.Destroy();
			}
			base.OnDestroy();
		}


		public void onInitialize_()
		{
			view_ = OnInitialize();
		}
	}
}
