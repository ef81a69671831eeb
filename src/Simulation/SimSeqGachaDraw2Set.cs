/*
 * Plays the reveal for a capsule that holds a set of gear. The constructor creates a panel that
 * OnDestroy removes. cmdEntry then steps through phases across calls: it loads three prefabs
 * asynchronously under a black fade, builds the main view with a background and one cube per set
 * entry, and waits for the background textures. After that it plays the start animation and, after
 * 3.67 seconds or on skip, fades to black, releases everything, restores the main and base panels
 * and finishes. Both case 101 and OnDestroy release requests_ and gachaMain_.
 */
using System.Threading;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ガチャ要素：メイン処理（セット）
	/// </summary>
	public class SimSeqGachaDraw2Set : SysSequenceBase
	{
		enum ResourceType
		{
			BgSet,
			Gacha,
			Cube,
			Num,
		}

		const string STATE_START = "Base Layer.start_set";

		/// <summary>
		/// Entries are indexed by ResourceType, so this array must keep the same order and count as
		/// the enum up to Num.
		/// </summary>
		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaBgSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaMain2_Set.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaCube.prefab",
		};

		SimLoadingAccess loading_ = new SimLoadingAccess(false);

		float counter_;
		SysResourceRequest[] requests_;
		SysUIPanelId panelId_;
		UIPanel panel_;

		SimJsonGachaData gachaData_;
		SimJsonGachaCapsuleData capsuleData_;

		SimUIGachaMain2 gachaMain_;
		SimUIGachaBgSet bgSet_;
		SimUIGachaCube[] cubes_;

		SysCommandRequest cmdRequest_;
		bool skip_;
		UIPanel[] basePanels_;

		int seId_ = 0;					//!< 再生中のSE

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimSeqGachaDraw2Set(SimJsonGachaData gachaData,
									SimJsonGachaCapsuleData jsonData,
									UIPanel[] basePanels)
			: base()
		{
			capsuleData_ = jsonData;
			gachaData_ = gachaData;
			basePanels_ = basePanels;
			panelId_ = SysUIPanelManager.CreatePanel(true, GetType().Name);
			panel_ = SysUIPanelManager.GetPanel(panelId_).panel;
			// The panel is created here and is destroyed only in OnDestroy.
			panel_.depth = 500;
		}

		/// <summary>
		/// スキップフラグをセットする
		/// </summary>
		public bool skip
		{
			set { skip_ = value; }
			get { return skip_; }
		}

		/// <summary>
		/// OnDestroy
		/// </summary>
		protected override void OnDestroy()
		{
			// When case 101 has already run, requests_ and gachaMain_ are null, so this second
			// release skips them.
			_release();
			SysUIPanelManager.DestroyPanel(panelId_); panelId_ = SysUIPanelId.None; panel_ = null;

			// メインパネルを有効化
			SysUIPanelManager.GetPanel(SysUIPanelId.Main).panel.gameObject.SetActive(true);
			foreach (var iPanel in basePanels_) {
				iPanel.enabled = true;
			}

			// SEを止める
            SysAudioPlayer.StopSEId(seId_);

			// unlock
			loading_.Unlock();
			loading_.download = false;
			
			base.OnDestroy();
		}

		/// <summary>
		/// 入口
		/// </summary>
		protected override void cmdEntry()
		{
			// Each phase returns or breaks so that it is re-entered on the next call; ++phase
			// moves on only after its wait or condition is met.
			switch (phase) {
			case 0:
				// 黒フェード
				WaitSequence(new SysSeqFadeBlack(0.2f));
				
				// All prefabs load while the black fade runs, and case 1 polls until every request
				// is done.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				++phase;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						return;
					}
				}

                gachaMain_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.Gacha].prefab).GetComponent<SimUIGachaMain2>();

				// 背景素材差し込み
				bgSet_ = requests_[(int)ResourceType.BgSet].prefab.InstantiateAsChild(gachaMain_.rootBgSets[0]).GetComponent<SimUIGachaBgSet>();
				// The normal type uses plain textures. Other types pick textures by body number
				// zero-padded to two digits, so body 7 gives bg_07.png.
				if (gachaData_.gachaType == GameDef.GACHA_TYPE_NORMAL) {
					// プレミアムではないガチャのため、無地のテクスチャが設これている
					bgSet_.texGachaBg.filename = "Assets/DLC/2DTextures/Gacha/bg_normal.png";
					bgSet_.texGachaStand.filename = "Assets/DLC/2DTextures/Gacha/stand_normal.png";
				} else {
					bgSet_.texGachaBg.filename = string.Format("Assets/DLC/2DTextures/Gacha/bg_{0:D2}.png", gachaData_.body);
					bgSet_.texGachaStand.filename = string.Format("Assets/DLC/2DTextures/Gacha/stand_{0:D2}.png", gachaData_.body);
				}

				// ボックス
				cubes_ = new SimUIGachaCube[capsuleData_.set.Length];
				for (int i = 0; i < capsuleData_.set.Length; i++) {
					cubes_[i] = requests_[(int)ResourceType.Cube].prefab.InstantiateAsChild(gachaMain_.rootGearSetCapsules[i].transform).GetComponent<SimUIGachaCube>();
					// The colour comes from each entry's own gear rarity, and gearSet keeps its
					// default of false.
					cubes_[i].rarity = SimBaseDataUtil.GetBaseData(capsuleData_.set[i].gear).rarity;
                    cubes_[i].Show();
				}

                // The main and base panels stay hidden while the scene shows; case 101 and
                // OnDestroy both turn them back on.
                SysUIPanelManager.GetPanel(SysUIPanelId.Main).panel.gameObject.SetActive(false);
                foreach (var iPanel in basePanels_) {
                    iPanel.enabled = false;
                }

                // The loading lock is held until both background textures finish in case 2.
                // OnDestroy also unlocks it in case the sequence ends early.
                loading_.Lock();
                loading_.download = true;
				++phase;
				break;

			case 2:
				// ロード中
				if (bgSet_.texGachaBg.isBusy) {
					return;
				}
				if (bgSet_.texGachaStand.isBusy) {
					return;
				}
                // Only the two background textures are awaited; this scene has no models to load.
                loading_.Unlock();
                loading_.download = false;

				// ロード後は常時黒フェード解除
				if (skip_) {
					WaitSequence(new SysSeqFadeClearImmediate());
				} else {
					WaitSequence(new SysSeqFadeClear(0.2f));
				}

				// 表示開始
				gachaMain_.anime.Play(STATE_START);
				counter_ = 0;

				++phase;
				break;

			case 3:
				// カウント開始
				counter_ += Time.deltaTime;

				// 終了飛ばす
				if (skip_ || counter_ >= 3.67f) {
					goto case 100;
				}
				break;

			case 100:
				// セット表示後は特定の待ち時間で自動的に進行する仕様に修正
				phase = 100;
				WaitSequence(new SysSeqFadeBlack(0.2f));

				++phase;
				break;

            // Runs the same cleanup as OnDestroy and then ends the sequence with Done.
            case 101:
				// リリース
				_release();

				// SE止める
				SysAudioPlayer.StopSEId(seId_);

                // メインパネルを有効化
                SysUIPanelManager.GetPanel(SysUIPanelId.Main).panel.gameObject.SetActive(true);
				foreach (var iPanel in basePanels_) {
                    iPanel.enabled = true;
				}
				Done(null);
				break;
			}
		}

		/// <summary>
		/// リリース
		/// </summary>
		private void _release()
		{
			// リクエスト
			if (requests_ != null) {
				foreach (var req in requests_) {
					req.UnloadAsset();
				}
				requests_ = null;
			}

			// インスタンス化したPrefab
			if (gachaMain_ != null) {
				GameObject.Destroy(gachaMain_.gameObject);
				gachaMain_ = null;
			}
		}

		/// <summary>
		/// ジングル再生
		/// </summary>
		private void playJingle_()
		{
		}
	}
}
