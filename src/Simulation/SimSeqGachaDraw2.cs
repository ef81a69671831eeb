/*
 * Shows the result of a single gacha draw as a phased sequence, where cmdEntry advances `phase`
 * one step per call and a bare `return` or `break` retries the same step on the next call. Phase 0
 * fades to black and starts async loads of the nine prefabs. Phase 1 waits for them, builds the
 * screen under anchors of the main prefab (extra pieces chosen by rarity) and hides the main UI.
 * Phase 2 waits for textures and models, then plays the opening SE and fades in. Phases 3 to 5
 * take touches, play the rarity jingle and wait, and 300 to 302 update the gear count, fade out,
 * release and restore the main UI. `skip` pushes every wait straight through.
 */
using System.Threading;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ガチャ要素：メイン処理
	/// </summary>
	public class SimSeqGachaDraw2 : SysSequenceBase
	{
		/// <summary>
		/// Each value indexes both `requests_` and `ResourceNames`, so the two must stay in the
		/// same order; `Num` is the element count used to size and walk them.
		/// </summary>
		enum ResourceType
		{
			BgSet,
			Gacha,
			GachaCubeTopSet,
			GachaCubeUnderSet,
			LightEffectSet,
			RaritySet,
			RunStarSet,
			SimDetailGearProfileGacha,
			GachaQuestOpen,
			Num,
		}

		/// <summary>
		/// Animator state names: phase 3 plays them and also polls the current state to learn
		/// whether the monster was shown or the end was reached.
		/// </summary>
		const string STATE_MONSTER = "Base Layer.scene1_1";
		const string STATE_EXIT = "Base Layer.scene3";

		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaBgSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaMain2.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaCubeTopSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaCubeUnderSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaLightEffectSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaRaritySet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaRunStarSet.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimDetailGearProfileGacha.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaQuestOpen.prefab",
		};

		/// <summary>
		/// Locked at the end of phase 1 and unlocked once phase 2 finds nothing busy; OnDestroy
		/// unlocks again in case the sequence ends mid-load.
		/// </summary>
		SimLoadingAccess loading_ = new SimLoadingAccess(false);

		/// <summary>
		/// Seconds gathered in phase 4; phase 3 resets it to zero on each call that does not leave
		/// early.
		/// </summary>
		float counter_;
		SysResourceRequest[] requests_;
		SysUIPanelId panelId_;
		UIPanel panel_;

		// インスタンス化したPrefab
		SimUIHunterModel hunterMale_;
		SimUIHunterModel hunterFemale_;
		SimUIMonsterModel monster_;

		SimJsonGachaData gachaData_;
		SimJsonGearData gearData_;
		Simulation.SimJsonGearBaseData gearBaseData_;
		SimJsonGachaCapsuleData capsuleData_;

		SimUIGachaMain2 gachaMain_;
		SimUIGachaBgSet bgSet_;

		SysCommandRequest cmdRequest_;
		bool isOpen_;
		/// <summary>
		/// When true, phase 300 leaves the user's gear count untouched.
		/// </summary>
		bool isMulti_;
		/// <summary>
		/// Besides standing in for a touch in phase 3, it makes the fade-in immediate and skips the
		/// 1.5 second wait in phase 4 (phase 5 still waits for a touch).
		/// </summary>
		bool skip_;
		UIPanel[] basePanels_;

		SimSeqHttpRequestEndTutorial endTutorialRequest_ = null;		//!< チュートリアル終了通信

		int seId_ = 0;					//!< 再生中のSE
		bool monsterShown_;				//!< すでにモンスターの表示を行ったか？

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimSeqGachaDraw2(SimJsonGachaData gachaData,
								SimJsonGachaCapsuleData jsonData,
								UIPanel[] basePanels,
								bool isMulti = false
								)
			: base()
		{
			capsuleData_ = jsonData;
			gachaData_ = gachaData;
			gearData_ = jsonData.gear;
			// Rarity and the monster lookup id both come from this base record, not from the raw
			// gear data.
			gearBaseData_ = SimBaseDataUtil.GetBaseData(gearData_);
			isOpen_ = jsonData.isOpen;
			isMulti_ = isMulti;
			basePanels_ = basePanels;
			// The sequence owns this panel; OnDestroy destroys it and resets the id to None.
			panelId_ = SysUIPanelManager.CreatePanel(true, GetType().Name);
			panel_ = SysUIPanelManager.GetPanel(panelId_).panel;
			// Depth 500 draws this panel above lower-depth panels.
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
			_release();
			SysUIPanelManager.DestroyPanel(panelId_); panelId_ = SysUIPanelId.None; panel_ = null;

			// メインパネルを有効化
			SysUIPanelManager.GetPanel(SysUIPanelId.Main).panel.gameObject.SetActive(true);
			// Undoes the hiding done at the end of phase 1, so the main UI comes back even if the
			// sequence ends before phase 302.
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
			switch (phase) {
			case 0:
				// 黒フェード
				WaitSequence(new SysSeqFadeBlack(0.2f));

				// One async request per ResourceType, stored at the enum's index so later lookups
				// use `(int)ResourceType.X`.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				++phase;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					// Leaving with phase still 1 makes the next call check every request again.
					if (!requests_[i].isDone) {
						return;
					}
				}

				gachaMain_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.Gacha].prefab).GetComponent<SimUIGachaMain2>();

				// 背景素材差し込み
				bgSet_ = requests_[(int)ResourceType.BgSet].prefab.InstantiateAsChild(gachaMain_.rootBgSets[0]).GetComponent<SimUIGachaBgSet>();
				// Normal gacha uses fixed plain textures; other types pick them by `body` with two
				// digits, e.g. body 7 gives `bg_07.png` and `stand_07.png`.
				if (gachaData_.gachaType == GameDef.GACHA_TYPE_NORMAL) {
					// プレミアムではないガチャのため、無地のテクスチャが設これている
					bgSet_.texGachaBg.filename = "Assets/DLC/2DTextures/Gacha/bg_normal.png";
					bgSet_.texGachaStand.filename = "Assets/DLC/2DTextures/Gacha/stand_normal.png";
				} else {
					bgSet_.texGachaBg.filename = string.Format("Assets/DLC/2DTextures/Gacha/bg_{0:D2}.png", gachaData_.body);
					bgSet_.texGachaStand.filename = string.Format("Assets/DLC/2DTextures/Gacha/stand_{0:D2}.png", gachaData_.body);
				}

				// ★４以上で追加背景
				if (gearBaseData_.rarity >= 4) {
					// The same background prefab is instanced again for each higher rarity: rarity
					// 4 fills rootBgSets[1], rarity 5 also fills rootBgSets[2].
					requests_[(int)ResourceType.BgSet].prefab.InstantiateAsChild(gachaMain_.rootBgSets[1]);
				}

				// ★５以上でさらに追加背景
				if (gearBaseData_.rarity >= 5) {
					requests_[(int)ResourceType.BgSet].prefab.InstantiateAsChild(gachaMain_.rootBgSets[2]);
				}

				// クエスト開催
				if (isOpen_) {
					requests_[(int)ResourceType.GachaQuestOpen].prefab.InstantiateAsChild(gachaMain_.rootGachaQuest);
				}

				// レアリティ
				var rarity = requests_[(int)ResourceType.RaritySet].prefab.InstantiateAsChild(gachaMain_.rootRaritySet).GetComponent<SimUIGachaRarity>();
				rarity.Setup(gearBaseData_.rarity);

				// カプセルの周りを光らせる設定
				var lightEffect = requests_[(int)ResourceType.LightEffectSet].prefab.InstantiateAsChild(gachaMain_.rootLightEffect).GetComponent<SimUIGachaLightEffectSet>();
				lightEffect.Setup(gearBaseData_.rarity);

				// カプセルの上下
				var cube = requests_[(int)ResourceType.GachaCubeTopSet].prefab.InstantiateAsChild(gachaMain_.rootCubeTop).GetComponent<SimUIGachaCubeCapsule>();
				// Both capsule halves get the same colour, chosen from whether the capsule holds a
				// set (`set.Length > 0`) and the rarity.
				cube.Setup(capsuleData_.set.Length > 0, gearBaseData_.rarity);
				cube = requests_[(int)ResourceType.GachaCubeUnderSet].prefab.InstantiateAsChild(gachaMain_.rootCubeUnder).GetComponent<SimUIGachaCubeCapsule>();
				cube.Setup(capsuleData_.set.Length > 0, gearBaseData_.rarity);

				// ★の設定
				for (int i = 0; i < 5; i++) {
					// Slots 0 to 2 always get a star, higher slots only up to the rarity: rarity 4
					// gives 4 stars, rarity 5 gives 5, and rarity 1 to 3 all give 3.
					if (i < 3 || i < gearBaseData_.rarity) {
						requests_[(int)ResourceType.RunStarSet].prefab.InstantiateAsChild(gachaMain_.rootRunStars[i]);
					}
				}

				// 武具情報
				var profile = requests_[(int)ResourceType.SimDetailGearProfileGacha].prefab.InstantiateAsChild(gachaMain_.rootGearProfile).GetComponent<SimUIDetailGearProfile>();
				profile.Setup(gearData_);
				// Shifts the profile by half the gap between 1136 and the clip height, e.g. a
				// height of 960 gives y = 88.
				profile.transform.SetLocalPositionY((1136.0f - SysCameraClip.Height) / 2.0f);

				// ハンター・モンスターモデル作成
				hunterMale_ = gachaMain_.GetHunterModel(SimHunterUtil.GetGearKind(gearData_.id), 1);
				// GetHunterModel may give null for a gear kind, so each model is set up, and later
				// polled, only when present.
				if (hunterMale_ != null) {
					hunterMale_.SetupGearDetail(gearData_.id, 1110000000, 1, -1, null);
				}
				hunterFemale_ = gachaMain_.GetHunterModel(SimHunterUtil.GetGearKind(gearData_.id), 2);
				if (hunterFemale_ != null) {
					hunterFemale_.SetupGearDetail(gearData_.id, 1110000000, 2, -1, null);
				}
				monster_ = gachaMain_.monsterModel;
				monster_.Setup(gearData_.id, "2D");

				// モンスター名
				var monsterData = SimMonsterUtil.GetMonsterBaseData(gearBaseData_.id);
				gachaMain_.monsterName = monsterData.name;
				gachaMain_.textClass = monsterData.classisText;
				gachaMain_.textFamily = monsterData.familiaText;

                // Hides the main panel and disables the base panels while this panel is shown;
                // phase 302 and OnDestroy turn them back on.
                SysUIPanelManager.GetPanel(SysUIPanelId.Main).panel.gameObject.SetActive(false);
                foreach (var iPanel in basePanels_) {
                    iPanel.enabled = false;
                }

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
				if (hunterMale_ != null && hunterMale_.isBusy) {
					return;
				}
				if (hunterFemale_ != null && hunterFemale_.isBusy) {
					return;
				}
				if (monster_.isBusy) {
					return;
				}
                loading_.Unlock();
                loading_.download = false;

                // SE再生
				if (gachaData_.gachaType == GameDef.GACHA_TYPE_NORMAL) {
					seId_ = SysAudioPlayer.PlaySE("se_gacha_open01");
				} else {
					seId_ = SysAudioPlayer.PlaySE("se_gacha_open02");
				}

				// ロード後は常時黒フェード解除
				if (skip_) {
					// With skip the fade clears at once, otherwise over 0.2 seconds; either way
					// the screen is uncovered after loading.
					WaitSequence(new SysSeqFadeClearImmediate());
				} else {
					WaitSequence(new SysSeqFadeClear(0.2f));
				}
				++phase;
				break;

			case 3:
				//　タッチ
				if (SimTouch.isTouchBegin || skip_) {
					// モンスターを一度表示させる
					if (!monsterShown_ && !skip_) {
						// The first touch only plays the monster state; a later touch, or skip,
						// plays the exit state, stops the SE, plays the jingle and leaves phase 3
						// at once.
						gachaMain_.anime.Play(STATE_MONSTER);
						monsterShown_ = true;
					} else {
						// 終了判定に来るように再生設定の情報をスキップの状態に変更する
						gachaMain_.anime.Play(STATE_EXIT);

						// SE止める
                        SysAudioPlayer.StopSEId(seId_);

						// ジングル
						playJingle_();
						++phase;
						break;
					}
				}

				// モンスター表示状況を確認する
				if (gachaMain_.anime.GetCurrentAnimatorStateInfo(0).IsName(STATE_MONSTER)) {
					monsterShown_ = true;
				}

				// 演出終わり
				if (gachaMain_.anime.GetCurrentAnimatorStateInfo(0).IsName(STATE_EXIT)) {
					// ジングル
					playJingle_();

					++phase;
				}
				// カウンタ初期化
				counter_ = 0;
				break;

			case 4:
				counter_ += Time.deltaTime;
				if (!skip_ && counter_ < 1.5f) {
					break;
				}
				++phase;
				break;

			case 5:
				// その場のタッチでシーケンス終了
				if (!SimTouch.isTouchBegin) {
					break;
				}

				// 終了飛ばす
				goto case 300;

			case 300:
				// Set explicitly because the goto from phase 5 enters this case with phase still
				// 5.
				phase = 300;

				// ハンター武具数カウント
				// 武具数が上限を超えた場合の処理
				if (!isMulti_) {
                    // Single draws add one to the owned gear count; above the limit it is clamped
                    // and a confirm dialog is awaited, e.g. gear 100 with max 100 becomes 101, is
                    // set back to 100 and the dialog shows.
                    SimParamManager.jsonHome.userParam.gear++;
					if (SimParamManager.jsonHome.userParam.gear > SimParamManager.jsonHome.userParam.gearMax) {
                        SimParamManager.jsonHome.userParam.gear = SimParamManager.jsonHome.userParam.gearMax;

						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("gacha_draw_over_single"), SysUIPanelId.Dialog));
					}
				}

				++phase;
				break;

             case 301:
                 // 黒フェード
                 WaitSequence(new SysSeqFadeBlack(0.2f));

                 ++phase;
                 break;

            case 302:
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
				// Unloads every loaded asset; nulling the array makes repeat calls skip this
				// block.
				foreach (var req in requests_) {
					req.UnloadAsset();
				}
				requests_ = null;
			}

			// インスタンス化したPrefab
			if (gachaMain_ != null) {
				// Destroying the main object also removes every prefab instanced under its
				// anchors.
				GameObject.Destroy(gachaMain_.gameObject);
				gachaMain_ = null;
			}
		}

		/// <summary>
		/// ジングル再生
		/// </summary>
		private void playJingle_()
		{
			// Rarity 5 and up plays result03, rarity 4 result02, the rest result01; seId_ is
			// overwritten so later StopSEId calls stop the jingle.
			if (gearBaseData_.rarity >= 5) {
				seId_ = SysAudioPlayer.PlaySE("se_gacha_result03");
			} else if (gearBaseData_.rarity >= 4) {
				seId_ = SysAudioPlayer.PlaySE("se_gacha_result02");
			} else {
				seId_ = SysAudioPlayer.PlaySE("se_gacha_result01");
			}
		}
	}
}
