/*
 * Builds a scroll list of six tutorial battle entries. cmdCreate loads the scroll view and text
 * cell prefabs, then creates the scroll view and six cells labelled from text data. It anchors the
 * view to the panel and resets its position one phase later. The cells are exposed through cells
 * so an owner can read them or hook their buttons. release_ destroys the scroll view and unloads
 * both requests.
 */
using UnityEngine;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
	public class SimTutorialListView : SimPanelView
	{
		/// <summary>
		/// 描画リソース管理
		/// </summary>
		private enum ResourceType
		{
			/// <summary>
			/// The order must match ResourceNames; Num (2) is the array size.
			/// </summary>
			ScrollView,		// スクロールビュー
			Cell,			// セルテキスト
			Num				// 数
		}

		/// <summary>
		/// リソース管理群
		/// </summary>
		private SysResourceRequest[]	requests_;

		private GameObject				goScrollView_ = null;									// スクロールビュー
		private SimUIScrollView 		scrollView_ = null;
		private string[] ResourceNames = {														// 使用するPrefabのリソースパス
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",							// スクロールビュー
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",							// セルテキスト
		};

		public List<SimUICellText>		cells
		{
			get { return cells_; }
		}

		private List<SimUICellText> cells_ = new List<SimUICellText>();

		// ====================================
		// 構築
		// ====================================
		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:
				// リソースをロード
				requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
				// For an enum, GetHashCode gives the underlying value, so Num starts two loads.
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ] );
				}
				phase++;
				break;

			case 1:
				// リソースが揃うまで待つ
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					// Stays in phase 1 until both loads finish.
					if( !requests_[ i ].isDone ) { return; }
				}
				// スクロールビューを作る
				goScrollView_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.Center, 
					requests_[ (int)ResourceType.ScrollView ].prefab ); 
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();


				// クエスト情報を作る
				for( int i = 0; i < 6; ++i ){
					SimUICellText cell = SysUIPanelManager.Instantiate2d (
						panelId,
						SysUIAnchorType.Center,
						requests_[ (int)ResourceType.Cell ].prefab
					).GetComponent<SimUICellText>();

					// "D2" pads the one-based index to two digits, so i = 0 reads
					// option_battle_tutorial01 and i = 5 reads option_battle_tutorial06.
					cell.labelText.text = SysTextData.GetText( "option_battle_tutorial" + ( i + 1 ).ToString( "D2" ) );
					// Button numbers stay zero-based, 0 to 5, one less than the key suffix.
					cell.button.buttonNo = i;
					scrollView_.AddCell( cell );
					cells_.Add( cell );
				}

				scrollView_.SetAnchor( SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.Normal );

				phase++;
				break;

			case 2:
				// The position is reset one phase after anchoring, just before completion.
				scrollView_.ResetPosition();
				Done();
				break;
			}
		}

		// ====================================
		// 解放
		// ====================================
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		// ====================================
		// デストラクタ
		// ====================================
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		// ====================================
		// 解放
		// ====================================
		protected void release_()
		{
			if( goScrollView_ != null ) {
				GameObject.Destroy( goScrollView_ );
				goScrollView_ = null;
			}
			if( requests_ != null ) {
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ].UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
