/*
 * Loads and swaps two background prefabs, a front layer and a back layer, chosen by a SimBGType
 * passed as the first command argument. cmdCreate queues the front and back commands on itself.
 * Each of those commands compares the requested type with the one it last took, releases its layer
 * on None, or otherwise loads Sim{type}.prefab asynchronously and instantiates it under the Main
 * panel once the load finishes. The display flag is stored apart from the objects and reapplied to
 * whichever layer exists. Both layers are destroyed by cmdDestroy or when the component is
 * destroyed.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	// 背景コントロールクラス
	public class SimCtrlBG : SysCommandExecuter {
		// 使用リソースリクエスト
		private SysResourceRequest resRequest_ = null;
		// 内部参照ゲームオブジェクト
		private GameObject goBG_ = null;
		private GameObject goBGFront_ = null;
		// 内部参照UIパネル
		private UIPanel panelFront_ = null;
		private UIPanel panelBack_ = null;
		// 表示制御
		private bool isDisplay_ = false;
		// 表示背景タイプ
		private SimBGType bgType_ = SimBGType.None;
		private SimBGType bgTypeFront_ = SimBGType.None;

		// ディスプレイ
		public bool isDisplay { set { isDisplay_ = value; if (goBG_ != null) goBG_.SetActive(isDisplay_); if (goBGFront_ != null) goBGFront_.SetActive(isDisplay_); } get { return isDisplay_; } }
		// UIパネル
		public UIPanel panelFront { get { return panelFront_; } }
		public UIPanel panelBack { get { return panelBack_; } }

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 生成コマンド
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void cmdCreate() {
			SelfCommand(cmdCreateFront, args);
			SelfCommand(cmdCreateBack, args);
			Done();
		}

		public void cmdCreateFront() {
			if (phase == 0) {
				SimBGType type = (SimBGType)args[0];
				// 生成が完了していたら終了
				if (bgTypeFront_ == type) {
					Done();
					return;
				}
				bgTypeFront_ = type;
				// 対象リソースの読み込み開始
				if (bgTypeFront_ == SimBGType.None) {
					releaseFront_();
					Done();
					return;
				} else {
					resRequest_ = SysResourceLoader.Load(SysStringExtension.FormatString("Assets/Sim Assets/Interfaces/Prefabs/Top/Sim{0}.prefab", bgTypeFront_), SysResourceLoadType.Async);
				}
				phase++;
			}
			// Reached in the same call right after phase 0; while the load is pending it returns
			// with phase still 1, so a later invocation resumes the wait.
			if (phase == 1) {
				phase = 1;
				if (resRequest_.isDone == false) {
					return;
				}
				// リソースリリース
				releaseFront_();

				// The old front object is released just above only after the new prefab has
				// loaded, so the previous background stays until the swap.
				goBGFront_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, resRequest_.prefab);
				panelFront_ = goBGFront_.GetComponent<UIPanel>();
				// The front layer is moved to z -2000 with panel depth -1 and starts fully
				// transparent at alpha 0, so it shows nothing until its alpha is raised.
				goBGFront_.transform.SetLocalPositionZ(-2000f);
				panelFront_.depth = -1;
				panelFront_.alpha = 0f;
				// Reapplies the stored display flag to the new object, which otherwise keeps the
				// prefab's own active state.
				isDisplay = isDisplay_;
				Done();
			}
		}

		public void cmdCreateBack() {
			if (phase == 0) {
				SimBGType type = (SimBGType)args[0];
				// 生成が完了していたら終了
				if (bgType_ == type) {
					Done();
					return;
				}
				bgType_ = type;
				// 対象リソースの読み込み開始
				if (bgType_ == SimBGType.None) {
					releaseBack_();
					Done();
					return;
				} else {
					resRequest_ = SysResourceLoader.Load(SysStringExtension.FormatString("Assets/Sim Assets/Interfaces/Prefabs/Top/Sim{0}.prefab", bgType_), SysResourceLoadType.Async);
				}
				phase++;
			}
			if (phase == 1) {
				phase = 1;
				if (resRequest_.isDone == false) {
					return;
				}
				// リソースリリース
				releaseBack_();

				goBG_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, resRequest_.prefab);
				panelBack_ = goBG_.GetComponent<UIPanel>();
				// Unlike the front layer, the back panel is shown at full alpha and keeps the
				// prefab's position and depth.
				panelBack_.alpha = 1f;
				isDisplay = isDisplay_;
				Done();
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// リソース解放直列コマンド
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		public void cmdDestroy() {
			// The recorded types are not reset here, so a later create with the same types
			// completes without instantiating anything.
			releaseFront_();
			releaseBack_();
			Done();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 破棄実装
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		protected override void OnDestroy() {
			releaseFront_();
			releaseBack_();
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// リソース開放 (フロント)
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		private void releaseFront_() {
			if (goBGFront_ != null) {
				GameObject.Destroy(goBGFront_);
				goBGFront_ = null;
			}
			panelFront_ = null;
		}

		//--------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// リソース開放 (バック)
		/// </summary>
		//--------------------------------------------------------------------------------------------------------------
		private void releaseBack_() {
			if (goBG_ != null) {
				GameObject.Destroy(goBG_);
				goBG_ = null;
			}
			panelBack_ = null;
		}
	}
}
