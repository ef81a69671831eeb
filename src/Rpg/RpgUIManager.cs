/*
 * A singleton that owns the battle UI. Start registers the main panel and creates a second panel
 * drawn above it, Setup instantiates each widget into those panels, and static properties hand the
 * widgets to the rest of the game. ShowTopIn, ShowBottomIn and HideOut slide the stage info at the
 * top and the control buttons at the bottom in and out, with showTop_ and showBottom_ recording
 * which are shown. Setup relies on Start having filled panelIds_, since each Instantiate2d call
 * looks its panel up there. Release and singleton destruction both run release_, which destroys
 * the widgets and clears the fields.
 */
using DRAROTEC;
using UnityEngine;
using Simulation;
using Rpg.Battle;
using Rpg.Battle.State;
using Rpg.Battle.Widget;
using Rpg.Battle.Data;

namespace Rpg
{
	public class RpgUIManager : SysSingletonBase<RpgUIManager>
	{
		/// <summary>
		/// エリアの高さ
		/// </summary>
		private const float topAreaHeight = 100.0f;
		/// <summary>
		/// Together with topAreaHeight, this sets the hidden offsets: the stage info sits 100 above
		/// zero and the control buttons 350 below.
		/// </summary>
		private const float bottomAreaHeight = 350.0f;

		private const int DepthAbove = 100;
		private const int DepthMenu = 200;

		/// <summary>
		/// パネル
		/// </summary>
		private SysUIPanelId[] panelIds_ = new SysUIPanelId[2];
		/// <summary>
		/// Slot 0 holds the existing main panel and slot 1 the panel created in Start. GetPanelId
		/// indexes these arrays by the enum's integer value.
		/// </summary>
		private SysUIPanel[] panels_ = new SysUIPanel[2];

		/// <summary>
		/// UI表示状態
		/// </summary>
		private bool showTop_ = false;
		private bool showBottom_ = false;

		/// <summary>
		/// 操作ボタン GUI
		/// </summary>
		[SerializeField]
		private RpgIfCtrlButtons ctrlButton_;

		/// <summary>
		/// 戦闘操作ボタン
		/// </summary>
		[SerializeField]
		private BattleButtons btlButton_;

		/// <summary>
		/// コンボコントローラー
		/// </summary>
		[SerializeField]
		private RpgComboCtrl comboCtrl_;

		/// <summary>
		/// 資源バー GUI
		/// </summary>
		[SerializeField]
		private RpgIfResourceBar resourceBar_;

		/// <summary>
		/// ギアバーストファクター値
		/// </summary>
		[SerializeField]
		private RpgIfGearBurstInfo gearBurstInfo_;

		/// <summary>
		/// チュートリアルの矢印
		/// </summary>
		[SerializeField]
		private TutorialArrowCtrl tutorialArrowCtrl_;
		
		/// <summary>
		/// メニューボタン位置
		/// </summary>
		[SerializeField]
		private Vector3 menuButtonPosition_;

		/// <summary>
		/// バトル情報
		/// </summary>
		[SerializeField]
		private BattleInfoView battleInfoView_;

		/// <summary>
		/// ステージ情報
		/// </summary>
		[SerializeField]
		private BattleStageInfoView stageInfoView_;


		[SerializeField]
		private TapIndicator tapIndicator_;



		public static void Setup() {
			instance.setup_ ();
		}

		public static void Release() {
			instance.release_ ();
		}



		public static SysUIPanelId GetPanelId(RpgUIPanelId panelId) {
			// Casts the id to an index into panelIds_, so the result is only filled in after Start
			// has run.
			return instance.panelIds_[(int)panelId];
		}


		/// <summary>
		/// ボタンの取得
		/// </summary>
		public static RpgIfCtrlButtons ctrlButton {
			get { return instance.ctrlButton_; }
		}


		/// <summary>
		/// ボタンの取得
		/// </summary>
		public static BattleButtons btlButton {
			get { return instance.btlButton_; }
		}


		/// <summary>
		/// コンボコントローラーの取得
		/// </summary>
		public static RpgComboCtrl comboCtrl
		{
			get { return instance.comboCtrl_; }
		}
		
		
		/// <summary>
		/// リソースバーの取得
		/// </summary>
		public static RpgIfResourceBar resourceBar {
			get { return instance.resourceBar_; }
		}

		public static RpgIfGearBurstInfo gearBurstInfo {
			get { return instance.gearBurstInfo_; }
		}

		public static TutorialArrowCtrl tutorialArrowCtrl {
			get { return instance.tutorialArrowCtrl_; }
		}

		public static BattleInfoView battleInfo {
			get { return instance.battleInfoView_; }
		}

		public static BattleStageInfoView stageInfo {
			get {return instance.stageInfoView_; }
		}

		public static TapIndicator tapIndicator {
			get { return instance.tapIndicator_; }
		}

		/// <summary>
		/// 初期化
		/// </summary>
		void Start() {
			// UIマネージャは RPG シーンが存在する間ずっと表示される
			panelIds_[0] = SysUIPanelId.Main;
			panels_[0] = SysUIPanelManager.GetPanel(SysUIPanelId.Main);

			// 上部に描画するパネル
			panelIds_[1] = SysUIPanelManager.CreatePanel(true, "Above");
			panels_[1] = SysUIPanelManager.GetPanel(panelIds_[1]);
			panels_[1].panel.depth = DepthAbove;
			// The above panel gets a higher depth and a z offset of -2000 so that it draws on top
			// of the main panel.
			panels_[1].transform.localPosition = new Vector3(0, 0, -2000 );
		}


		/// <summary>
		/// オブジェクト生成
		/// 
		/// Scene 作成から呼ばれる
		/// </summary>
		private void setup_() {
			// UI インスタンスの生成
			if (ctrlButton_ == null) {
				// Each widget is created only while its field is still null, so a widget set in
				// the inspector or by an earlier Setup is kept.
				ctrlButton_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Main), SysUIAnchorType.Bottom, RpgResourceManager.GetPrefab(RpgResourceType.UI, RpgResourceUI.CtrlButtons)).GetComponent<RpgIfCtrlButtons>();
			}

			// 戦闘用ボタン
			if (btlButton_ == null) {
				// The battle buttons are a component on the control-buttons object, so this block
				// must come after the one above.
				btlButton_ = ctrlButton_.GetComponent<BattleButtons>();

				// 自動戦闘ボタン見せる設定
				bool visibleButton = true;
				// チュートリアル終了で見せる
				if (TutorialUtil.IsTutorial()) {
					visibleButton = false;	// 見せない
				}

				// リピートクエスト初回は見せない
				SimJsonQuestData data = SimParamManager.repeatQuestData;
				if(null != data && 0 == data.numClear) {
					visibleButton = false;
				}

				// マルチプレイ中は見せない
				if (RpgNegotiator.instance.IsMultiPlay)
				{
					visibleButton = false;
				}

				// The auto button is hidden if any one of the three checks applies: tutorial mode,
				// a repeat quest with zero clears, or multiplayer.
				btlButton_.VisibleAutoButton(visibleButton);
			}

			// コンボコントローラー
			if(comboCtrl_ == null) {
				comboCtrl_ = gameObject.AddComponent<RpgComboCtrl>();
				// Added to the manager's own object rather than instantiated, so release_ destroys
				// only the component.
				comboCtrl_.Setup();
			}

			// 資源バー
			if (resourceBar_ == null) {
				resourceBar_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Main), SysUIAnchorType.Top, RpgIfResourceBar.GetPrefab()).GetComponent<RpgIfResourceBar>();
			}

			// ギアバーストファクター値情報
			if(gearBurstInfo_ == null) {
				gearBurstInfo_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Above), SysUIAnchorType.Bottom, RpgResourceManager.GetPrefab(RpgResourceType.UI, RpgResourceUI.GearBurstInfo)).GetComponent<RpgIfGearBurstInfo>();
				gearBurstInfo_.Reset();
			}

			// バトル情報
			if(battleInfoView_ == null) {
				battleInfoView_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Main), SysUIAnchorType.TopRight, SysResourceLoader.Load("Assets/Battle Assets/Interfaces/Prefabs/BattleInfo.prefab").prefab).GetComponent<BattleInfoView>();
			}

			// ステージ情報
			if (stageInfoView_ == null) {
				stageInfoView_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Main), SysUIAnchorType.Top, SysResourceLoader.Load("Assets/Battle Assets/Interfaces/Prefabs/BattleStageInfo.prefab").prefab).GetComponent<BattleStageInfoView>();
			}

			if (tapIndicator_ == null) {
				tapIndicator_ = SysUIPanelManager.Instantiate2d(GetPanelId(RpgUIPanelId.Above), SysUIAnchorType.Center, SysResourceLoader.Load("Assets/Battle Assets/Interfaces/Prefabs/TapIndicator.prefab").prefab).GetComponent<TapIndicator>();
				tapIndicator_.IsShow = false;
			}

			// チュートリアルの矢印
			if(tutorialArrowCtrl_ == null) {
				tutorialArrowCtrl_ = gameObject.AddComponent<TutorialArrowCtrl>();
			}
		}

		public static void ShowTopIn(bool withAnim = false)
		{
			// Returns early when the area is already shown, so a repeated call neither moves the
			// widget nor starts a new tween.
			if (instance.showTop_) { return; }
			instance.showTop_ = true;

			Transform trans = stageInfo.transform;
			if (withAnim) {
				// With animation, the stage info jumps to 100 units above zero and eases down to
				// zero over 0.5 seconds.
				trans.localPosition = new Vector3(0, topAreaHeight, 0);
				TweenPosition tp = TweenPosition.Begin(trans.gameObject, 0.5f, Vector3.zero);
				tp.method = UITweener.Method.EaseOut;
			}
			else {
				trans.localPosition = Vector3.zero;
			}
		}
		
		public static void ShowBottomIn(bool withAnim = false)
		{
			if (instance.showBottom_) { return; }
			instance.showBottom_ = true;
			
			Transform trans = ctrlButton.transform;
			
			if (withAnim) {
				trans.localPosition = new Vector3(0, -bottomAreaHeight, 0);
				TweenPosition tp = TweenPosition.Begin(trans.gameObject, 0.5f, Vector3.zero);
				tp.method = UITweener.Method.BounceIn;
				// When the bounce ends, ShowEquipIcons is sent to the control buttons, and
				// DontRequireReceiver avoids an error if nothing handles it. Only this animated
				// path calls OnUseButton.
				tp.SetOnFinished(() => {
					ctrlButton.SendMessage("ShowEquipIcons", SendMessageOptions.DontRequireReceiver);
				});
				ctrlButton.OnUseButton();
			}
			else {
				trans.localPosition = Vector3.zero;
			}
		}

		public static void HideOut(bool withAnim = false)
		{
			// Buttons are made unusable first on both paths, whichever areas were shown.
			ctrlButton.OnNotUseButtons();

			Transform transTop = stageInfo.transform;
			Transform transBottom = ctrlButton.transform;
			Vector3 posHolderTop = new Vector3(0, topAreaHeight, 0);
			Vector3 posHolderBottom = new Vector3(0, -bottomAreaHeight, 0);

			if (withAnim) {
				TweenPosition tp = null;
				if (instance.showTop_) {
					instance.showTop_ = false;
					// Clearing the flag and then calling ShowTopIn without animation snaps the
					// widget to zero and sets the flag again, so the tween always starts from
					// zero. The flag is cleared once more at the end.
					RpgUIManager.ShowTopIn();	// 非表示状態に
					tp = TweenPosition.Begin(transTop.gameObject, 1f, posHolderTop);
					tp.method = UITweener.Method.EaseOut;
				}
				if (instance.showBottom_) {
					instance.showBottom_ = false;
					// The same snap as for the top area, here for the control buttons before they
					// tween 350 down.
					RpgUIManager.ShowBottomIn();
					tp = TweenPosition.Begin(transBottom.gameObject, 1f, posHolderBottom);
					tp.method = UITweener.Method.EaseOut;
				}

				RpgUIManager.gearBurstInfo.Hide();
			}
			else {
				// Without animation, both widgets are moved to their hidden offsets whether or not
				// they were shown.
				transTop.localPosition = posHolderTop;
				transBottom.localPosition = posHolderBottom;
				RpgUIManager.gearBurstInfo.Reset();
			}

			// Both flags end false, so the next ShowTopIn or ShowBottomIn is not skipped.
			instance.showTop_ = false;
			instance.showBottom_ = false;
		}

		/// <summary>
		/// リソース解放
		/// </summary>
		private void release_() {
			if ( ctrlButton_ != null) {
				Destroy(ctrlButton_.gameObject);
				ctrlButton_ = null;
			}

			if ( btlButton_ != null) {
				// Only cleared, because setup_ takes it from the ctrlButton_ object, which was
				// destroyed above.
				btlButton_ = null;
			}

			if( comboCtrl_ != null) {
				Destroy(comboCtrl_);
				comboCtrl_ = null;
			}

			if (resourceBar_ != null) {
				Destroy(resourceBar_.gameObject);
				resourceBar_ = null;
			}

			if ( gearBurstInfo_ != null) {
				Destroy(gearBurstInfo_.gameObject);
				gearBurstInfo_ = null;
			}

			if( tutorialArrowCtrl_ != null) {
				// Only the component is destroyed, since the controller was added to the object
				// the manager sits on with AddComponent.
				Destroy(tutorialArrowCtrl_);
				tutorialArrowCtrl_ = null;
			}

			if (battleInfoView_ != null) {
				Destroy(battleInfoView_.gameObject);
				battleInfoView_ = null;
			}

			if (stageInfoView_ != null) {
				Destroy(stageInfoView_.gameObject);
				stageInfoView_ = null;
			}

			if (tapIndicator_ != null) {
				Destroy(tapIndicator_.gameObject);
				tapIndicator_ = null;
			}
		}

		/// <summary>
		/// オブジェクトの破棄
		/// </summary>
		protected override void OnSingletonDestroy() {
			release_ ();

			// Only panel 1 is destroyed, since Start created it; panel 0 is the existing main
			// panel.
			SysUIPanelManager.DestroyPanel(panelIds_[1]);
		}
	}
}
