/*
 * Loads five tutorial deck-selection prefabs together and builds three panels from them: a
 * weapon/hunter selector, a select button and a deck detail panel that starts hidden. The owning
 * window must set deckData before creation reaches phase 1, because the selector is set up from
 * it. The window later calls deckObjectSetup to fill the detail panel. A guard flag makes repeated
 * creation a no-op until release_ destroys the panels, unloads every request and clears the flag.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	// =========================================================================
	// 【SiprView】SimTutorialDeckSelectView
	// -------------------------------------------------------------------------
	// クエスト攻略デッキの表示画面
	// =========================================================================
	public class SimTutorialDeckSelectView : SimPanelView 
	{
		/// <summary>
		/// The order must match ResourceNames, because each value indexes both arrays; Num (5) is
		/// the count.
		/// </summary>
		private enum ResourceType
		{
			TutorialSelectWeapon,
			TutorialHunterModel,
			GearSetSelect,
			TutorialDeck,
			CellQuestDeck,
			Num,
		}

		private SysResourceRequest[]	requests_;											// リソース読み込みリクエスト
		private bool					isCreated_ = false;									// 生成済み判定
		private SimUIButton				buttonSelect_ = null;								// 装備アイテム選択ボタン
		private SimUIEquipGearEdit		equipGearEdit_ = null;					            // 装備設定
		/// <summary>
		/// One path per ResourceType entry, in the same order.
		/// </summary>
		private string[] 				ResourceNames = {									// 使用するPrefabのリソースパス
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialSelectWeapon.prefab", 
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialHunterModel.prefab", 
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimGearSetSelect.prefab", 
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialDeck.prefab", 
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimCellQuestDeck.prefab",			
		};

		private SimUITutorialWeaponSelect		questDeckSelect_ = null;					// デッキ情報選択画面
		public SimUITutorialWeaponSelect questDeckSelect{ get { return questDeckSelect_; } }

		public SimUIButton buttonSelect {
			get { return buttonSelect_; }
		}

		/// <summary>
		/// Deck choices, supplied by the window from the equipment list response.
		/// </summary>
		private SimJsonTutorialDeckData[]		deckData_;

		/// <summary>
		/// デッキデータリスト
		/// </summary>
		/// <value>The deck data.</value>
		public SimJsonTutorialDeckData[] deckData {
			get { return deckData_; }
			set{ deckData_ = value; }
		}

		private SimUITutorialDeck			tutorialDeck_ = null;								// クエスト更新デッキ情報説明画面
		public SimUITutorialDeck tutorialDeck{ get { return tutorialDeck_; } }

		public void deckObjectSetup( int deckId ){
			// deckId indexes deckData_ and is the selector's hunterId. The CellQuestDeck prefab is
			// passed along so the panel can build its cells.
			tutorialDeck_.Setup( requests_[ (int)ResourceType.CellQuestDeck ].prefab, deckData_[ deckId ].deckData );
		}

		/// <summary>
		/// 構築
		/// </summary>
		/// 
		/// <returns></returns>
		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:
				// すでに生成ずみだったら終了
				if( isCreated_ ) {
					Done();
					return;
				}

				isCreated_ = true;

				// リソースをロード
				requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
				// For an enum, GetHashCode returns the underlying value, so this loop runs five
				// times.
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ] );
				}

				phase++;
				break;

			case 1:
				// 完了を待つ
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					if( !requests_[ i ].isDone ) {
						// Waits until every request is done; a single pending load keeps the
						// command in phase 1.
						return;
					}
				}

				// UIを作る
				questDeckSelect_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.CenterScale, 
					requests_[ (int)ResourceType.TutorialSelectWeapon ].prefab ).GetComponent<SimUITutorialWeaponSelect>();

				// Hunter models are built from the loaded model prefab and the current deck data.
				questDeckSelect_.Setup( requests_[ (int)ResourceType.TutorialHunterModel ].prefab, deckData_ );
				questDeckSelect_.ModelSetup();

				buttonSelect_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.CenterScale, 
					requests_[ (int)ResourceType.GearSetSelect ].prefab ).GetComponent<SimUIButton>();


				tutorialDeck_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.CenterScale, 
					requests_[ (int)ResourceType.TutorialDeck ].prefab ).GetComponent<SimUITutorialDeck>();
				// Stopped and hidden here; the window shows it and plays the animation after the
				// player confirms.
				tutorialDeck_.inAnimation.Stop();
				tutorialDeck_.gameObject.SetActive( false );

				phase++;
				break;

			case 2:
				// Completion is reported one phase after the panels are built.
				Done();
				break;
			}
		}



		/// <summary>
		/// 破棄
		/// </summary>
		/// 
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
		/// 
		/// <returns></returns>
		protected void release_()
		{
			if( questDeckSelect_ != null ) {
				GameObject.Destroy( questDeckSelect_.gameObject );
				questDeckSelect_ = null;
			}
			if( equipGearEdit_ != null ) {
				GameObject.Destroy( equipGearEdit_.gameObject );
				equipGearEdit_ = null;
			}
			if( tutorialDeck_ != null ) {
				GameObject.Destroy( tutorialDeck_.gameObject );
				tutorialDeck_ = null;
			}
			if( buttonSelect_ != null ) {
				GameObject.Destroy( buttonSelect_.gameObject );
				buttonSelect_ = null;
			}

			if( requests_ != null ) {
				for( int i = 0; i < ResourceType.Num.GetHashCode(); ++i ) {
					requests_[ i ].UnloadAsset();
				}
				requests_ = null;
			}

			// Cleared so that a later cmdCreate loads and builds everything again.
			isCreated_ = false;
		}
	}
}
