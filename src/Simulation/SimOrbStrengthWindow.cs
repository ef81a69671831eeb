/*
 * Runs the orb strengthening window as a phase machine that cmdInput advances on each call. Phase
 * 0 arms the start and change buttons. A start press builds an orb grow HTTP request and records
 * the orb id and the next level's gold cost, and the machine then waits on that request. On
 * success it fetches the equipment list, deducts the recorded gold, reloads the orb from the new
 * list and sets isStrength and SimParamManager.isOrbCreate. The next pass through phase 0 then
 * opens the item-get dialog.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation {
	public class SimOrbStrengthWindow : SimWindowBase {

		private const int MATERIAL_MAX = 10;

		private bool					isStrength;			// オーブ強化したかどうかのフラグ
		/// <summary>
		/// Kept from request time so phase 102 can find the updated orb in the refreshed list;
		/// reset to 0 once used.
		/// </summary>
		private long					orbUniqueId_;		// オーブのID
		/// <summary>
		/// Set by requestOrbCreate, and subtracted from the user's gold only in phase 102, after
		/// the equipment list has been fetched again.
		/// </summary>
		private int						strGold_;			// 必要なゴールド
		private SimOrbStrengthView		view_;
		private SimWindowInputResult	inputResult_;
		private SysCommandRequest		cmdRequest_;

		// 強化対象のオーブのデータ
		private SimJsonOrbData		orbData_;
		private int					level_;   // 現在のレベル

		// 強化
		SimSeqHttpRequestOrbGrow		orbGrowRequest_;
		SimSeqHttpRequestGetEquipData	equipData_;

		// 前のウインドで使われていたレシピID
		private int	recipeId_;

		// オーブ図鑑から遷移したか
		private bool	isBookmark_;


		public SimOrbStrengthWindow(SimJsonOrbData orbData, int level = 1, bool isBookmark = false) {
			this.orbData_ = orbData;
			this.level_ = level;
			this.isBookmark_ = isBookmark;
		}

		public override SimViewBase OnInitialize() {

			// 画面タイトル取得
			menuTitle = SysTextData.GetText("equip_show_orb_str");

			// Viewインスタンス生成
			view_ = new SimOrbStrengthView(orbData_, level_);

			// 強化したかどうかのフラグをfalse初期化
			isStrength = false;

			return view_;
		}

		public override void cmdInput() {

			// 同じフレーム内で次のフェーズへ進む場合は繰り返す
			bool repeat;
			// A phase that sets repeat runs its next phase in the same call; any other phase
			// returns and resumes at the same phase on the next call.
			do {
				repeat = false;
				switch (phase) {
					case 000:
						// 入力受付
						phase = 0;
						inputResult_ = null;
						cmdRequest_ = null;
						// isStrength is set only in phase 102, so this branch runs once, right
						// after a successful strengthen.
						if (isStrength) {
							// オーブ強化したら「強化」画面にアイテムゲット
							inputResult_ = new SimWindowInputResult(){
								changeType = SimWindowChangeType.Open,
								nextWindow = new SimItemGetDialogWindow(0, orbData_),
							};
							isStrength = false;
							phase = 200;
							repeat = true;
						} else {
							// コールバックを登録、ボタン入力を受け付ける
							if (SimParamManager.isOrbCreate) {
								// オーブの強化・合成したら1つ前のウインドへ戻るようにする
								// オーブ図鑑から遷移してきた場合は図張に戻る
								if (isBookmark_) {
									inputResult_ = new SimWindowInputResult(){
										changeType	= SimWindowChangeType.Bookmark,
									};
								} else {
									inputResult_ = new SimWindowInputResult(){
										changeType	= SimWindowChangeType.Back,
									};
								}
								Done(inputResult_);
							} else {
								this.addCallback_();
								SimUIManager.BeginAcceptButtonPress();
								phase++;
							}
						}
						break;
					case 001:
						// cmdRequest_ stays null until the start button runs requestOrbCreate. The
						// change button may already have set inputResult_; otherwise the UI
						// manager's result is polled, and the phase waits for a later call while
						// both are null.
						if (cmdRequest_ == null) {
							if (inputResult_ == null) {
								inputResult_ = SimUIManager.inputResult;
								if (inputResult_ == null) {
									break;
								}
							}
							this.removeCallback_();
							SimUIManager.EndAcceptButtonPress();
							Done(inputResult_);
						}else{
							// phase is set to 100 and then incremented, so this path starts the
							// wait and lands on 101.
							phase = 100;
							this.removeCallback_();
							SimUIManager.EndAcceptButtonPress();
							this.WaitRequest(cmdRequest_);
							phase++;
						}
						break;
					case 100:
						this.removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						this.WaitRequest(cmdRequest_);
						phase++;
						break;
					case 101:	// 通信後処理
						inputResult_ = cmdRequest_.result as SimWindowInputResult;

						SysCommandRequest growRequest = orbGrowRequest_.request;
						// A failed grow goes back to phase 0, which clears the request and arms
						// the buttons again; while the request is still pending and has no result,
						// the phase stays at 101.
						if (growRequest.isDone && orbGrowRequest_.resCode == 0) {
							// 通信成功
							this.equipData_ = new SimSeqHttpRequestGetEquipData();
							phase++;
							repeat = true;
						} else if (growRequest.isDone && orbGrowRequest_.resCode != 0) {
							// 通信失敗
							phase = 000;
							repeat = true;
						} else if (inputResult_ != null) {
							this.Done(inputResult_);
						}
						break;
					case 102:
						phase = 102;
						if (equipData_.request.isDone) {  // 装備リスト取得完了
							// 装備リスト更新
							SimParamManager.jsonEquipDatas = equipData_.jsonResult;
							// リクエストもう使わないので解放
							this.equipData_ = null;
							// ゴールド減らす
							SimParamManager.jsonHome.userParam.gold -= this.strGold_;
							SimUserParamUtil.ApplyToUI();
							// 強化したかどうかのフラグをtrueにする
							isStrength = true;
							// orbDataの更新
							orbData_ = GetOrbData(orbUniqueId_);
							orbUniqueId_ = 0;
							// orb作成モードオンにする
							SimParamManager.isOrbCreate = true;
							// 入力スタート
							phase = 000;
							repeat = true;
						}
						break;
					case 200:
						// 変更後のウインドウのPauseを外してショーが始まるまで待つ
						this.removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						if (inputResult_ != null) {
							this.Done(inputResult_);
						}
						break;
				}
			} while (repeat);
		}

		public override void cmdShow() {

			SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_STRENGTH_CHECK);

			// 親メソッド呼ぶ
			SelfCommand(base.cmdShow, args[0]);

			// 完了通知（必ず呼ぶ）
			Done(null);
		}

		// 入力のコールバックを設定。
		private void addCallback_() {
			// Each add is matched by removeCallback_ in phases 1, 100 and 200, so handlers are
			// removed before phase 0 adds them again.
			view_.strengthButton.strStartButton.onPressOn += this.OnPressStart;
			view_.strengthButton.strChangeButton.onPressOn   += this.OnPressChange;

		}

		// 入力のコールバックを解除。
		private void removeCallback_() {
			view_.strengthButton.strStartButton.onPressOn  -= this.OnPressStart;
			view_.strengthButton.strChangeButton.onPressOn -= this.OnPressChange;
		}

		// 「強化を開始」ボタン
		private void OnPressStart(int buttonNo) {
			// オーブの強化
			requestOrbCreate();
		}
		
		/// <summary>
		/// Sets only a Back result; phase 1 picks it up on its next run and finishes the window.
		/// </summary>
		private void OnPressChange(int buttonNo) {
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Back
			};
		}

		// Reqオブジェクト作成
		// 強化するのに必要なGoldをセットしておく
		private void requestOrbCreate() {

			orbGrowRequest_ = null;

			orbGrowRequest_ = new SimSeqHttpRequestOrbGrow(){
				uniqueId = orbData_.uniqueId
			};
			// Phase 1 reads cmdRequest_ to tell a start press apart from other input. The gold
			// cost comes from the level entry at level + 1, so an orb at level 3 stores the level
			// 4 cost.
			this.cmdRequest_ = orbGrowRequest_.request;

			// orbのレベルデータ取得
			SimJsonOrbLevelBaseData levelData = SimBaseDataUtil.GetLevelBaseData(SimBaseDataUtil.GetBaseData(orbData_), orbData_.level + 1);

			// 必要なゴールドをセット
			strGold_ 	= levelData.gold;

			// orbUniqueId保存
			orbUniqueId_ = orbData_.uniqueId;
		}

		// uniqueIdを元にorbDataを取得
		private SimJsonOrbData GetOrbData(long uniqueId) {
			// Returns the first orb whose id matches, or null if the refreshed list has none.
			foreach (SimJsonOrbData orb in SimParamManager.jsonEquipDatas.orb) {
				if (orb.uniqueId == uniqueId) {
					return orb;
				}
			}
			return null;
		}

	}
}
