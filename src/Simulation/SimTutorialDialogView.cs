/*
 * Loads the single tutorial text prefab, places it centered on this view's panel and hides it
 * until the owning window uses tutorialDialog. Release or destruction goes through release_, which
 * destroys the dialog object and unloads the request.
 */
using UnityEngine;


using DRAROTEC;

namespace Simulation
{
	// =========================================================================
	// 【SiprView】SimTutorialDialogView TutorialCtrl
	// -------------------------------------------------------------------------
	// チュートリアルテキストの表示画面
	// =========================================================================
	public class SimTutorialDialogView : SimPanelView 
	{
		/// <summary>
		/// Indexes both requests_ and ResourceNames; Num gives a count of one.
		/// </summary>
		private enum ResourceType
		{
			Dialog,
			Num,
		}

		private SysResourceRequest[]	requests_;											// リソース読み込みリクエスト
		private string[] ResourceNames = {													// 使用するPrefabのリソースパス
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialTexture.prefab",
		};

		private SimUITutorialDialog			tutorialDialog_ = null;							// チュートリアルダイアログ
		public SimUITutorialDialog tutorialDialog{ get { return tutorialDialog_; } }

		/// <summary>
		/// 構築
		/// </summary>
		/// 
		/// <returns></returns>
		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:
				// リソースをロード
				requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
				// For an enum, GetHashCode gives its underlying value, here 1, so a single load is
				// started.
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ] );
				}

				phase++;
				break;

			case 1:
				// 完了を待つ
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					if( !requests_[ i ].isDone ) {
						// Stays in phase 1 until the load completes.
						return;
					}
				}

				// UIを作る
				tutorialDialog_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.CenterScale, 
					requests_[ (int)ResourceType.Dialog ].prefab ).GetComponent<SimUITutorialDialog>();
				// The dialog is created hidden; nothing in this view shows it.
				tutorialDialog_.gameObject.SetActive( false );

				Done();
				break;
			}
		}

		/// <summary>
		/// 破棄
		/// </summary>
		/// <returns></returns>
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// 解放
		/// </summary>
		/// <returns></returns>
		protected void release_()
		{
			if( tutorialDialog_ != null ) {
				GameObject.Destroy( tutorialDialog_.gameObject );
				tutorialDialog_ = null;
			}

			// Every request is unloaded and the array dropped, so a repeated release skips this
			// block.
			if( requests_ != null ) {
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ].UnloadAsset();
				}
				requests_ = null;
			}
		}

	}
}
