/*
 * Plays the gear evolution result sequence and then returns control to the menu flow. OnInitialize
 * takes the original and evolved gear from SimParamManager.evolutionParameter and uses the base
 * data's first evolution entry to decide which extra change animations will run. cmdCreate builds
 * the view with both gears. cmdInput is a phase-driven state machine that steps through the add,
 * base, success-message, rarity-up, burst and ability animations, and each phase waits for its
 * animation to stop. Button callbacks only set skipFlg_, isAnimSkip_ and inputResult_, which the
 * state machine polls to jump ahead or finish; on finish the evolved gear replaces the original in
 * the equipment list.
 */
using System;

using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	/**
	 *	@brief	進化演出ウィンドウ
	 */
	public class SimEvolutionAnimWindow : SimWindowBase
	{

		private const int TEXT_ANIM_GEARBURST = 0;
		private const int TEXT_ANIM_ABILITY = 1;

		private const int EXP_UPDATE = 110;
		private const int EXP_LEVEL_UP = 120;
		private const int EXP_END = 150;

		/// <summary>
		/// Used as a phase number: phase 13 moves to phase 14 through this constant once the
		/// success-message animation has stopped.
		/// </summary>
		private const int LEVEL_UP_FRAME = 14;

		private SimEvolutionAnimView view_;
		private SimWindowInputResult inputResult_;
		private SysCommandRequest cmdRequest_;

		private SimJsonGearData originGearData_;
		private SimJsonGearData evolveGearData_;
		private SimJsonGearData initGearData_;

		/// <summary>
		/// Set by either skip button; makes the state machine jump over the remaining result
		/// animations straight to the OK button.
		/// </summary>
		private bool skipFlg_ = false;
		/// <summary>
		/// Set by the top skip button or by a press on the base composition skip event. It makes
		/// phases 10, 11 and 13 stop waiting and forces the base animation to its last frame; phase
		/// 12 clears it again.
		/// </summary>
		private bool isAnimSkip_ = false;

		/// <summary>
		/// Index 0 enables the burst-change step and index 1 the ability-change step in phases 20
		/// and 21; SetAnimText fills it.
		/// </summary>
		private bool[] isIconAnim_ = new bool[2];
		/// <summary>
		/// Handle of the sound effect playing now, kept so the next phase can stop it before
		/// starting another.
		/// </summary>
		private int seId_;

		//-------------------------------------------------------------------------


		public SimEvolutionAnimWindow()
		{
		}

		/**
		 *	初期化
		 */
		public override SimViewBase OnInitialize()
		{

			menuTitle = SysTextData.GetText("equip_evolution_result");

			view_ = new SimEvolutionAnimView();
			originGearData_		= SimParamManager.evolutionParameter.originalGear;
			evolveGearData_		= SimParamManager.evolutionParameter.evolutionGear;			
			// Builds fresh gear data from the original's id and level; exceedLimit is copied
			// across separately, and SetAnimText reads its base data from this copy.
			initGearData_		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level);

			initGearData_.exceedLimit = originGearData_.exceedLimit;

			// Needs the base data to have at least one evolution entry, because SetAnimText reads
			// evolution[0].
			SetAnimText();

			return view_;
		}

		/**
		 *	
		 */
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				++phase;
				break;

			case 1:
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;

			case 2:
				// Both gears are set up with the player's hunter weapon id and gender; this runs
				// only after phase 1 has awaited the view's own cmdCreate.
				view_.Setup(originGearData_, SimParamManager.jsonPlayerData.hunter.weapon.id, SimParamManager.jsonPlayerData.hunter.gender);
				view_.SetupEvolution(evolveGearData_, SimParamManager.jsonPlayerData.hunter.weapon.id, SimParamManager.jsonPlayerData.hunter.gender);
				Done();
				break;
			}
		}

		/**
		 *	入力制御
		 */
		public override void cmdInput()
		{
			switch (phase)
			{
				// 初回処理

			case 0:
				// Resets skip and result state so each run of the input sequence starts clean; the
				// menu title is hidden while the animation plays.
				phase							= 0;
				inputResult_					= null;
				cmdRequest_						= null;
				skipFlg_						= false;
				isAnimSkip_						= false;
				
				WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide);

				addCallback_();

				view_.evolutionAdd.gameObject.SetActive(true);

				view_.evolutionAdd.addAnimation.Play();

				seId_ = SysAudioPlayer.PlaySE("se_synthesis_effect01");

				// Button acceptance stays off for the whole animation and is turned back on in
				// phase 23, just before phase 30 polls for input.
				SimUIManager.EndAcceptButtonPress();

				phase = 10;
				break;

			case 10:
				phase = 10;
				// On skip, the base animation is started and jumped to its last frame so its final
				// pose shows, then phase 12 runs in the same call.
				if (isAnimSkip_) {
					view_.compositionBase.baseAnimation.Play();
					view_.compositionBase.baseAnimation["composition_evolution_base"].time = view_.compositionBase.baseAnimation["composition_evolution_base"].length;
					goto case 12;
				}
				if (view_.evolutionAdd.addAnimation.isPlaying == true) {
					return;
				}
				view_.compositionBase.baseAnimation.Play();
				++phase;
				break;

			case 11:
				// アニメ終了待ち
				phase				= 11;
				// With isAnimSkip_ set, this falls through to phase 12 in the same call instead of
				// waiting for the base animation.
				if (isAnimSkip_) {
				}
				else {
					if (view_.compositionBase.baseAnimation.isPlaying == true) {
						return;
					}
					++phase;
					break;
				}
				goto case 12;

			case 12:
				// 強化テキストの表示
				phase							= 12;
				string animName = "composition_evolution_base";
				view_.evolutionAdd.gameObject.SetActive(false);
				// Pins the base animation to its end so a skipped run and a finished run show the
				// same final frame.
				view_.compositionBase.baseAnimation[animName].time = view_.compositionBase.baseAnimation[animName].length;
				isAnimSkip_ = false;

				view_.skipButton.isEnable = true;
				view_.skipButton.gameObject.SetActive(true);
				view_.compositionMessage.gameObject.SetActive(true);
				view_.compositionMessage.successAnimation.Play();

				// If a skip was already requested, the awakening sound and the message wait are
				// bypassed and the result screen opens at once.
				if(skipFlg_ == true){
					goto case 14;
				}

				seId_ = SysAudioPlayer.PlaySE("se_gear_awakening");

				++phase;
				break;

			case 13:
				phase							= 13;
				// 強化テキストアニメ終了待ち
				if (isAnimSkip_) {
				}
				else {
					if (view_.compositionMessage.successAnimation.isPlaying == true) {
						return;
					}
					// LEVEL_UP_FRAME is 14, so the next call opens the result screen.
					phase = LEVEL_UP_FRAME;
					break;
				}
				goto case 14;

			case 14:
				view_.evolutionAdd.gameObject.SetActive(false);
				view_.compositionMessage.gameObject.SetActive(false);
				view_.evolutionResult.gameObject.SetActive(true);
				view_.compositionBase.gameObject.SetActive(false);
				view_.compositionBg.SetActive(false);

				view_.evolutionResult.okButton.gameObject.SetActive(false);


				view_.evolutionResult.skipButton.gameObject.SetActive(true);
				view_.skipButton.gameObject.SetActive(false);

				// Stops the add or awakening sound if it is still playing, before the level-up
				// sound starts.
				SysAudioPlayer.StopSEId(seId_);

				seId_ = SysAudioPlayer.PlaySE("se_gear_levelup");

				view_.evolutionResult.rarityUpObjct.SetActive(true);
				view_.evolutionResult.rarityUpAnim.Play();

				// On skip this goes through phase 22, whose own skip check passes on to phase 23
				// within this same call.
				if(skipFlg_ == true){
				}
				else {
					phase							= 20;
					break;
				}
				goto case 22;

			case 20:
				phase							= 20;
				// Once rarity-up stops, the burst change plays if isIconAnim_[0] is set, otherwise
				// the ability change if isIconAnim_[1] is set, otherwise the OK button shows. For
				// example, with only index 1 set the path is 20, 22, 23.
				if(skipFlg_ == true){
					goto case 23;
				}
				if(view_.evolutionResult.rarityUpAnim.isPlaying == true){
					return;
				}
				SysAudioPlayer.StopSEId(seId_);
				view_.evolutionResult.rarityUpObjct.SetActive(false);
				if (isIconAnim_[0]) {
					seId_ = SysAudioPlayer.PlaySE("se_gear_levelup");
					view_.evolutionResult.burstObject.SetActive(true);
					view_.evolutionResult.burstChangeAnim.Play();
					phase = 21;
					break;
				}
				if (isIconAnim_[1]) {
					seId_ = SysAudioPlayer.PlaySE("se_gear_levelup");
					// Keeps the burst object hidden so only the ability display shows when there
					// was no burst step.
					view_.evolutionResult.burstObject.SetActive(false);
					view_.evolutionResult.abilityObjct.SetActive(true);
					view_.evolutionResult.abilityChangeAnim.Play();
					phase = 22;
					break;
				}
				phase = 23;
				break;

			case 21:
				phase							= 21;
				if(skipFlg_ == true){
					goto case 23;
				}
				if(view_.evolutionResult.burstChangeAnim.isPlaying == true){
					return;
				}
				SysAudioPlayer.StopSEId(seId_);
				// After the burst change, the ability change follows only when index 1 is also
				// set.
				if (isIconAnim_[1]) {
					seId_ = SysAudioPlayer.PlaySE("se_gear_levelup");
					view_.evolutionResult.burstObject.SetActive(false);
					view_.evolutionResult.abilityObjct.SetActive(true);
					view_.evolutionResult.abilityChangeAnim.Play();
					phase = 22;
					break;
				}
				phase = 23;
				break;

			case 22:
				phase							= 22;
				if(skipFlg_ == true){
				}
				else{
					if(view_.evolutionResult.abilityChangeAnim.isPlaying == true){
						return;
					}
					SysAudioPlayer.StopSEId(seId_);
					++phase;
					break;
				}
				goto case 23;

			case 23:
				// 終了ボタン表示
				SysAudioPlayer.StopSEId(seId_);
				view_.evolutionResult.rarityUpObjct.SetActive(false);
				view_.evolutionResult.okButton.gameObject.SetActive(true);
				view_.evolutionResult.skipButton.gameObject.SetActive(false);

				WaitCommand(SimUIManager.menuTitle, SimUIManager.menuTitle.cmdShow, menuTitle, false, true);
				view_.skipButton.gameObject.SetActive(false);
				SimUIManager.BeginAcceptButtonPress();
				phase							= 30;
				break;

			case 30:
				phase						= 30;
				// A pending command request takes priority over button input and is handled in
				// phases 100 and 101.
				if (cmdRequest_ != null)
				{
					goto case 100;
				}
				// inputResult_ is set either by OkButtonOnClick or from the UI manager; the window
				// stays in phase 30 until one of them supplies a result.
				if (inputResult_ == null)
				{
					inputResult_	= SimUIManager.inputResult;
					if (inputResult_ == null)
					{
						return;
					}
				}

				// GearExp上書き処理
				for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++) {
					// Every list entry whose uniqueId matches the original gear is swapped for the
					// evolved gear, so screens shown afterwards see the evolved data.
					if (SimParamManager.jsonEquipDatas.gear[i].uniqueId == SimParamManager.evolutionParameter.originalGear.uniqueId) {
						SimParamManager.jsonEquipDatas.gear[i] = SimParamManager.evolutionParameter.evolutionGear;
					}
				}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// Back is turned into Bookmark, the same change type the OK button produces, so
				// both ways out return alike.
				if (inputResult_.changeType == SimWindowChangeType.Back) {
					inputResult_.changeType = SimWindowChangeType.Bookmark;
				}
				Done(inputResult_);
				break;

			case 100:
				phase					= 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// Callbacks and button acceptance are dropped before waiting. Phase 101 finishes
				// with the request's result; if that result is not a SimWindowInputResult, the
				// window stays in 101 and checks again on later calls.
				WaitRequest(cmdRequest_);

				++phase;
				break;

			case 101:
				inputResult_				= cmdRequest_.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					Done(inputResult_);
				}
				break;

			default:
				break;
			}
			
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.EQUIP_EVOLVE_RESULT);
			// The ticker is set up for the evolve result, then the base show runs with the change
			// type passed in args[0].
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		private void addCallback_()
		{
			// Each handler added here is removed in removeCallback_, which both exits (phase 30
			// and phase 100) call before finishing.
			view_.skipButton.onPressOn += new System.Action<int>(SkipAnimOnPress);
			view_.evolutionResult.skipButton.onClick += new System.Action<int>(SkipExpAnim);
			view_.evolutionResult.okButton.onClick += new System.Action<int>(OkButtonOnClick);
			view_.compositionBase.skipEvent.onPress	+= OnPressSkipEvent;
		}

		private void removeCallback_()
		{
			view_.skipButton.onPressOn -= new System.Action<int>(SkipAnimOnPress);
			view_.evolutionResult.skipButton.onClick -= new System.Action<int>(SkipExpAnim);
			view_.evolutionResult.okButton.onClick -= new System.Action<int>(OkButtonOnClick);
			view_.compositionBase.skipEvent.onPress	-= OnPressSkipEvent;
		}

		/**
		 *	強化へボタン
		 */
		private void OkButtonOnClick(int buttonNo)
		{
			// Only records the result; phase 30 picks it up on its next call.
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Bookmark;
		}

		/**
		 *	結果演出を飛ばす
		 */
		private void SkipExpAnim(int buttonNo)
		{
			// Skips only the result-screen animations; the base-animation skip flag is left as it
			// is.
			skipFlg_ = true;
		}

		/**
	 *	Skip用リスナー
	 */
		private void SkipAnimOnPress(int buttonNo)
		{
			// Sets both flags and turns off the button and the skip event, so a second press
			// cannot trigger the skip again.
			skipFlg_ = true;
			isAnimSkip_ = true;
			view_.skipButton.isEnable = false;
			view_.skipButton.gameObject.SetActive(false);
			view_.compositionBase.skipEvent.enabled = false;
		}
		/**
	 *	Skip用リスナー
	 */
		public void OnPressSkipEvent(GameObject go, bool isPress)
		{
			// Reacts only to press-down; release is ignored.
			if (isPress)
			{
				isAnimSkip_ = true;
				view_.compositionBase.skipEvent.enabled = false;
			}
		}

		/**
		 *	Origin装備の計算値更新
		 */
		private void OriginGearUpdate()
		{
			// Overwrites each stat of the original gear with the value computed for its id and
			// level; each line builds a separate gear data object.
			originGearData_.power		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).power;
			originGearData_.critical	= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).critical;
			originGearData_.hp			= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).hp;
			originGearData_.fire		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).fire;
			originGearData_.water		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).water;
			originGearData_.wood		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).wood;
			originGearData_.light		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).light;
			originGearData_.dark		= SimGearLevelUtil.CreateGearData(originGearData_.id, originGearData_.level).dark;
		}

		private bool GetChangeStatus(int typeId)
		{
			// Reports whether the original gear's first evolution entry lists the given icon id.
			foreach (int id in  SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].iconId) {
				if (id == typeId) {
					return true;
				}
			}
			return false;
		}

		private void SetAnimText() {
			isIconAnim_[0] = false;
			isIconAnim_[1] = false;
			// Ids other than 1 and 2 are ignored; for example, an icon list of 2 and 5 enables
			// only the ability-change step.
			foreach (int id in SimBaseDataUtil.GetBaseData(initGearData_).evolution[0].iconId) {
				if (id == 1) {
					isIconAnim_[0] = true;
				}
				else if (id == 2) {
					isIconAnim_[1] = true;
				}
			}
		}
	}
}
