/*
 * Loads the code-entry prefab and a background prefab asynchronously, then instantiates both into
 * this view's panel once every request reports done. cmdCreate is phase-driven: phase 0 issues the
 * loads, and phase 1 returns early on each call until all loads finish, then instantiates and
 * calls Done. cmdRelease and OnDestroy share release_, which destroys both instances and nulls the
 * fields.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// コード入力ビュー.
	/// </summary>
	public class SimCodeInputView : SimPanelView
	{
		/// <summary>
		/// Each member's value is the index of its path in ResourceNames, and Num is the request
		/// count, so the enum order must match the array order.
		/// </summary>
		enum ResourceType
		{
			CodeInput,
			BG,					//!< 背景
			Num,
		}

		DRAROTEC.SysResourceRequest[]	requests_;
		SimUICodeInput	codeInput_;
		GameObject		bgObject_;

		/// <summary>
		/// Paths are indexed by ResourceType, so CodeInput is entry 0 and BG is entry 1.
		/// </summary>
		string[] ResourceNames = new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Option/SimCodeInput.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Top/SimBg.prefab",
		};

		/// <summary>
		/// コード入力コンポーネントの取得
		/// </summary>
		public SimUICodeInput codeInput { get { return codeInput_; } }

		/// <summary>
		/// サスペンドから復帰して生成コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				phase++;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						// Returning without advancing phase makes the next cmdCreate call repeat
						// this check until every request is done.
						return;
					}
				}

				// メインコンテンツ生成と初期化
				codeInput_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.CodeInput].prefab).GetComponent<SimUICodeInput>();

				bgObject_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.BG].prefab);

				Done();
				break;
			}
		}

		/// <summary>
		/// サスペンドが呼ばれた時処理
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		/// <summary>
		/// オブジェクト終了呼び出され後始末を行う
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// サスペンド又はオブジェクト終了で呼ばれる共通後始末処理
		/// </summary>
		protected void release_()
		{
			// The null checks and the nulling afterwards let both cmdRelease and OnDestroy call
			// this, in either order, without destroying an object twice.
			if (codeInput_ != null)
			{
				GameObject.Destroy(codeInput_.gameObject);
				codeInput_ = null;
			}

			if (bgObject_ != null)
			{
				GameObject.Destroy(bgObject_);
				bgObject_ = null;
			}
		}
	}
}
