/*
 * Plays the gear-strengthening result sequence: an add animation, a base animation, a success
 * animation, an optional limit-over animation, then an exp gauge that fills in steps through any
 * level-ups, and finally a result screen that waits for OK. cmdCreate builds the view and fills
 * the gauge from the starting gear. cmdInput is called repeatedly and dispatches on phase; its
 * helper methods set the next phase themselves and are also called directly from other phases to
 * jump ahead. originGearData_ is the gear on display and its exp and level are raised tick by tick
 * until ResultSetup replaces it with powerUpGearData_. Button callbacks only set skip flags, which
 * the next tick reads, and they are registered at phase 0 and removed when leaving through
 * ResultWait or RequestWait.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimStrengthAnimWindow : SimWindowBase
	{
		/// <summary>
		/// Return codes of ExpUpdate that tell ExpAnimUpdate whether to keep filling, play a
		/// level-up, or stop at the target exp.
		/// </summary>
		private const int EXP_UPDATE = 110;
		private const int EXP_LEVEL_UP = 120;
		private const int EXP_END = 150;
		/// <summary>
		/// Divisor for the exp added per tick, so one level's span fills in about this many ticks,
		/// for example a span of 700 gives 50 per tick.
		/// </summary>
		private const int LEVEL_UP_FRAME = 14;

		private SimStrengthAnimView view_;
		private SimWindowInputResult inputResult_;
		private DRAROTEC.SysCommandRequest cmdRequest_;
		/// <summary>
		/// Selects the second success sound and multiplies the displayed gained exp by 1.5.
		/// </summary>
		private bool isGreate_;
		private bool isLimit_;
		/// <summary>
		/// Counted down by Time.deltaTime, so it holds seconds before the base animation starts.
		/// </summary>
		private float animStartFrame_;
		private float levelUpFrame_;
		private SimJsonGearData originGearData_;
		private SimJsonGearData powerUpGearData_;
		private SimJsonGearData initGearData_;
		/// <summary>
		/// Set by either skip button and makes every later stage jump straight to ResultSetup.
		/// </summary>
		private bool skipFlg_;
		/// <summary>
		/// Skips only the animation stage currently playing; each stage-start method clears it
		/// again.
		/// </summary>
		private bool isAnimSkip_;
		/// <summary>
		/// Id of the last sound started, kept so it can be stopped before the next one plays.
		/// </summary>
		private int seId_;

		/// <summary>
		/// powerUpGearData is the gear after strengthening; its exp is where the gauge stops and
		/// its exceedLimit is used for level caps and previews.
		/// </summary>
		public SimStrengthAnimWindow(SimJsonGearData powerUpGearData, bool isGreate, bool isLimit)
		{
			this.powerUpGearData_ = powerUpGearData;
			this.isGreate_ = isGreate;
			this.isLimit_ = isLimit;
		}

		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("equip_strengs_result", new string[0]);
			this.view_ = new SimStrengthAnimView(this.isGreate_, this.isLimit_);
			this.originGearData_ = SimParamManager.strengthParameter.strengthGear;
			// Rebuilt from id and level with orbs applied as a baseline of the pre-strength gear;
			// ResultSetup passes it and its level to the strength display.
			this.initGearData_ = SimGearLevelUtil.CreateGearData(this.originGearData_.id, this.originGearData_.level);
			this.initGearData_ = SimGearLevelUtil.OrbPlusGear(this.initGearData_, this.originGearData_);
			this.initGearData_.exceedLimit = this.originGearData_.exceedLimit;
			return this.view_;
		}

		public override void cmdCreate()
		{
			// Phase 0 idles for one tick, phase 1 waits for the view's own create command, and
			// phase 2 fills the view and gauge before finishing.
			switch (this.phase)
			{
			case 0:
			{
				this.phase++;
				return;
			}
			case 1:
			{
				this.WaitCommand(this.view_, new Action(this.view_.cmdCreate));
				this.phase++;
				return;
			}
			case 2:
			{
				this.view_.Setup(this.originGearData_, SimParamManager.jsonPlayerData.hunter.weapon.id, SimParamManager.jsonPlayerData.hunter.gender);
				this.ExpSetup();
				this.Done(null);
				break;
			}
			default:
			{
				return;
			}
			}
		}

		public override void cmdInput()
		{
			switch (this.phase)
			{
			case 0:
			{
				// Resets every flag and the request so each entry into the input command starts
				// the sequence fresh.
				this.phase = 0;
				this.inputResult_ = null;
				this.cmdRequest_ = null;
				this.skipFlg_ = false;
				this.isAnimSkip_ = false;
				this.animStartFrame_ = this.view_.baseAnimStartFrame;
				this.WaitCommand(SimUIManager.menuTitle, new Action(SimUIManager.menuTitle.cmdHide));
				this.addCallback_();
				this.view_.compositionAdd.gameObject.SetActive(true);
				this.view_.compositionAdd.addAnimation.Play();
				this.seId_ = SysAudioPlayer.PlaySE("se_synthesis_effect01");
				// Button acceptance stays off during the animations and is turned back on in
				// ResultSetup.
				SimUIManager.EndAcceptButtonPress();
				this.phase = 10;
				return;
			}
			case 10:
			{
				this.phase = 10;
				// A skip press during the start delay or base animation jumps straight to the
				// success animation.
				if (this.isAnimSkip_)
				{
					this.SuccessAnimStart();
					return;
				}
				if ((double)this.animStartFrame_ > 0.0)
				{
					this.animStartFrame_ -= Time.deltaTime;
					return;
				}
				this.view_.compositionBase.baseAnimation.Play();
				this.phase++;
				return;
			}
			case 11:
			{
				// Phase 12 then runs SuccessAnimStart on the next tick.
				this.phase = 11;
				if (this.isAnimSkip_)
				{
					this.SuccessAnimStart();
					return;
				}
				if (this.view_.compositionBase.baseAnimation.isPlaying)
				{
					return;
				}
				this.phase++;
				return;
			}
			case 12:
			{
				this.SuccessAnimStart();
				return;
			}
			case 13:
			{
				// Only reached when isLimit_ is set; skipFlg_ goes to the results, while a
				// single-stage skip moves on to the limit animation.
				this.phase = 13;
				if (this.skipFlg_)
				{
					this.ResultStart();
					return;
				}
				if (this.isAnimSkip_)
				{
					this.LimitAnimStart();
					return;
				}
				if (this.view_.compositionSuccess.successAnimation.isPlaying)
				{
					return;
				}
				this.phase++;
				return;
			}
			case 14:
			{
				this.LimitAnimStart();
				return;
			}
			case 15:
			{
				// Only reached without a limit break, since SuccessAnimStart adds 3 to phase 12 in
				// that case.
				if (this.isAnimSkip_)
				{
					this.ResultStart();
					return;
				}
				if (this.view_.compositionSuccess.successAnimation.isPlaying)
				{
					return;
				}
				this.phase = 17;
				return;
			}
			case 16:
			{
				if (this.isAnimSkip_)
				{
					this.ResultStart();
					return;
				}
				if (this.view_.compositionLimit.successAnimation.animation.isPlaying)
				{
					return;
				}
				this.phase = 17;
				return;
			}
			case 17:
			{
				this.ResultStart();
				return;
			}
			case 20:
			{
				this.ExpAnimUpdate();
				return;
			}
			case 21:
			{
				this.LevelUpAnimUpdate();
				return;
			}
			case 22:
			{
				this.ResultSetup();
				return;
			}
			case 30:
			{
				this.ResultWait();
				return;
			}
			case 100:
			{
				this.RequestWait();
				return;
			}
			case 101:
			{
				// Keeps polling each tick until the request yields a window input result.
				this.inputResult_ = (this.cmdRequest_.result as SimWindowInputResult);
				if (this.inputResult_ != null)
				{
					this.Done(this.inputResult_);
					return;
				}
				return;
			}
			default:
			{
				return;
			}
			}
		}

		private void SuccessAnimStart()
		{
			// Phase is set to 12 first so the later +1 or +3 lands on 13 or 15 whichever phase
			// called this.
			this.phase = 12;
			string text = "composition_base_02";
			this.view_.compositionAdd.gameObject.SetActive(false);
			// Seeks this base clip to its end so a skipped base animation is left on its final
			// pose.
			this.view_.compositionBase.baseAnimation[text].time = this.view_.compositionBase.baseAnimation[text].length;
			this.isAnimSkip_ = false;
			this.view_.skipButton.isEnable = true;
			this.view_.skipButton.gameObject.SetActive(true);
			this.view_.compositionSuccess.gameObject.SetActive(true);
			this.view_.compositionSuccess.successAnimation.Play();
			// The success view is enabled before this check, but ResultStart hides it again at
			// once.
			if (this.skipFlg_)
			{
				this.ResultStart();
				return;
			}
			if (this.isGreate_)
			{
				this.seId_ = SysAudioPlayer.PlaySE("se_synthesis_success02");
			}
			else
			{
				this.seId_ = SysAudioPlayer.PlaySE("se_synthesis_success01");
			}
			if (this.isLimit_)
			{
				this.phase++;
			}
			else
			{
				this.phase += 3;
			}
		}

		private void LimitAnimStart()
		{
			// Ends at phase 16, where the limit animation is awaited.
			this.phase = 14;
			this.view_.compositionSuccess.gameObject.SetActive(false);
			this.view_.compositionLimit.gameObject.SetActive(true);
			this.view_.compositionLimit.successAnimation.Play();
			SysAudioPlayer.StopSEId(this.seId_);
			this.seId_ = SysAudioPlayer.PlaySE("se_gear_limitover");
			this.isAnimSkip_ = false;
			this.phase += 2;
		}

		private void ResultStart()
		{
			// Swaps the composition views for the gauge and result panel; OK stays hidden until
			// ResultSetup.
			this.view_.compositionAdd.gameObject.SetActive(false);
			this.view_.compositionSuccess.gameObject.SetActive(false);
			if (this.view_.compositionLimit != null)
			{
				this.view_.compositionLimit.gameObject.SetActive(false);
			}
			this.view_.equipGearStrength.gameObject.SetActive(true);
			this.view_.equipGearExpGauge.gameObject.SetActive(true);
			this.view_.compositionResult.gameObject.SetActive(true);
			this.view_.compositionBase.gameObject.SetActive(false);
			this.view_.compositionBg.SetActive(false);
			this.view_.compositionResult.okButton.gameObject.SetActive(false);
			this.view_.compositionResult.skipButton.gameObject.SetActive(true);
			SysAudioPlayer.StopSEId(this.seId_);
			this.seId_ = SysAudioPlayer.PlaySE("se_gage_up01");
			if (this.skipFlg_)
			{
				this.ResultSetup();
				return;
			}
			this.phase = 20;
		}

		/// <summary>
		/// One gauge step per tick; the level check uses the target gear's level cap so a gear
		/// already at its cap goes straight to the results.
		/// </summary>
		private void ExpAnimUpdate()
		{
			this.phase = 20;
			int num = this.ExpUpdate();
			if (this.skipFlg_)
			{
				this.ResultSetup();
				return;
			}
			if (this.originGearData_.level >= SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(this.powerUpGearData_), this.powerUpGearData_.exceedLimit))
			{
				this.ResultSetup();
				return;
			}
			if (num == EXP_UPDATE)
			{
				this.ExpSetup();
				return;
			}
			if (num == EXP_LEVEL_UP)
			{
				SysAudioPlayer.StopSEId(this.seId_);
				this.seId_ = SysAudioPlayer.PlaySE("se_gear_levelup");
				this.phase = 21;
				// A level-up stops the gauge sound, switches to phase 21 and runs the first
				// level-up check in this same tick.
				this.levelUpFrame_ = 90f * Time.deltaTime;
				this.view_.compositionResult.levelUpObject.SetActive(true);
				this.view_.compositionResult.levelUpAnim.Play();
				this.LevelUpAnimUpdate();
				return;
			}
			if (num == EXP_END)
			{
				// Phase 22 only takes effect on the next tick, so the gauge is refreshed once more
				// below before ResultSetup runs.
				this.phase = 22;
			}
			this.ExpSetup();
		}

		private void LevelUpAnimUpdate()
		{
			if (this.skipFlg_)
			{
				this.ResultSetup();
				return;
			}
			// Waits until the level-up animation stops; the countdown is not read by any branch.
			if (this.view_.compositionResult.levelUpAnim.isPlaying)
			{
				this.levelUpFrame_ -= Time.deltaTime;
				return;
			}
			this.view_.compositionResult.levelUpObject.SetActive(false);
			this.phase = 20;
			this.ExpSetup();
			// After returning to phase 20, reaching the level cap ends the filling; otherwise the
			// gauge sound restarts.
			if (this.originGearData_.level >= SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(this.originGearData_), this.originGearData_.exceedLimit))
			{
				this.phase = 22;
			}
			else
			{
				this.seId_ = SysAudioPlayer.PlaySE("se_gage_up01");
			}
		}

		private void ResultSetup()
		{
			SysAudioPlayer.StopSEId(this.seId_);
			this.view_.compositionResult.levelUpObject.SetActive(false);
			this.view_.compositionResult.okButton.gameObject.SetActive(true);
			this.view_.compositionResult.skipButton.gameObject.SetActive(false);
			this.WaitCommand(SimUIManager.menuTitle, new Action(SimUIManager.menuTitle.cmdShow), this.menuTitle, false, true);
			// Replacing the displayed gear with the target gear makes the gauge and stats show the
			// final values even when a skip stopped the filling partway.
			this.originGearData_ = this.powerUpGearData_;
			this.ExpSetup();
			this.view_.equipGearStrength.ReSetup(this.initGearData_);
			this.view_.equipGearStrength.SetupStrength(this.originGearData_, false, this.powerUpGearData_.exceedLimit, this.initGearData_.level);
			this.view_.equipGearStrength.ReIconSetup(this.originGearData_);
			this.view_.skipButton.gameObject.SetActive(false);
			SimUIManager.BeginAcceptButtonPress();
			// Phase 30 polls for OK or a UI result each tick.
			this.phase = 30;
		}

		private void ResultWait()
		{
			if (this.cmdRequest_ != null)
			{
				this.RequestWait();
				return;
			}
			// OkButtonOnClick can fill inputResult_ first; otherwise the shared UI result is
			// polled until it is non-null.
			if (this.inputResult_ == null)
			{
				this.inputResult_ = SimUIManager.inputResult;
				if (this.inputResult_ == null)
				{
					return;
				}
			}
			this.removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			this.Done(this.inputResult_);
		}

		private void RequestWait()
		{
			// Moves from phase 100 to 101, where the request result is polled.
			this.phase = 100;
			this.removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			this.WaitRequest(this.cmdRequest_);
			this.phase++;
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(10037);
			// Runs the base show command with the first argument, then ends this command.
			this.SelfCommand(new Action(base.cmdShow), this.args[0]);
			this.Done(null);
		}

		/// <summary>
		/// Must stay in step with removeCallback_; removing a delegate made from the same target
		/// and method detaches the handler added here.
		/// </summary>
		private void addCallback_()
		{
			this.view_.skipButton.onPressOn += new Action<int>(this.SkipAnimOnPress);
			this.view_.compositionResult.skipButton.onClick += new Action<int>(this.SkipExpAnim);
			this.view_.compositionResult.okButton.onClick += new Action<int>(this.OkButtonOnClick);
			this.view_.compositionBase.skipEvent.onPress += new UIEventListener.BoolDelegate(this.OnPressSkipEvent);
		}

		private void removeCallback_()
		{
			this.view_.skipButton.onPressOn -= new Action<int>(this.SkipAnimOnPress);
			this.view_.compositionResult.skipButton.onClick -= new Action<int>(this.SkipExpAnim);
			this.view_.compositionResult.okButton.onClick -= new Action<int>(this.OkButtonOnClick);
			this.view_.compositionBase.skipEvent.onPress -= new UIEventListener.BoolDelegate(this.OnPressSkipEvent);
		}

		private void ExpSetup()
		{
			// Example: cap exp 300 for this level and 200 for the previous one, current exp 250,
			// gives 50 remaining and a slider at (250-200)/(300-200) = 0.5.
			int num = SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity) - this.originGearData_.exp;
			float num2 = (float)(SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity) - SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level - 1, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity));
			float num3 = (float)(this.originGearData_.exp - SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level - 1, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity));
			this.view_.equipGearExpGauge.expSlider.value = num3 / num2;
			// A gain of 40 with isGreate_ set shows as "+60"; the value is only displayed, not
			// added to the gear.
			float num4 = (float)SimParamManager.strengthParameter.getExp;
			if (this.isGreate_)
			{
				num4 *= 1.5f;
			}
			this.view_.equipGearExpGauge.expNextLevelSlider.value = 0f;
			this.view_.equipGearExpGauge.getExpLabel.text = "+" + (int)num4;
			this.view_.equipGearExpGauge.nextLevelExpLabel.text = num.ToString();
			// At the level cap no next-level amount exists, so the label shows a dash.
			if (this.originGearData_.level >= SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(this.originGearData_), this.originGearData_.exceedLimit))
			{
				this.view_.equipGearExpGauge.nextLevelExpLabel.text = "-";
			}
		}

		private int ExpUpdate()
		{
			int num = SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity) - SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level - 1, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity);
			// Integer division can give 0 for spans under 14, so the step is raised to at least 1
			// to keep the gauge moving.
			int num2 = num / LEVEL_UP_FRAME;
			if (num2 <= 1)
			{
				num2 = 1;
			}
			this.originGearData_.exp += num2;
			// The target check comes before the threshold check, so reaching the target exp ends
			// the filling without clamping or levelling.
			if (this.originGearData_.exp >= this.powerUpGearData_.exp)
			{
				return EXP_END;
			}
			if (this.originGearData_.exp >= SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity))
			{
				// Exp is clamped to the threshold before the level rises, so the next level's
				// gauge starts from empty.
				this.originGearData_.exp = SimGearLevelUtil.getLimitLevelExp(this.originGearData_.level, SimBaseDataUtil.GetBaseData(this.originGearData_).rarity);
				this.originGearData_.level++;
				this.OriginGearUpdate();
				SimJsonGearData simJsonGearData = this.originGearData_;
				simJsonGearData.exceedLimit = this.powerUpGearData_.exceedLimit;
				// A preview of the next level with orbs and the target limit break, passed as the
				// comparison data to the strength display.
				SimJsonGearData simJsonGearData2 = SimGearLevelUtil.CreateGearData(this.originGearData_.id, this.originGearData_.level + 1);
				simJsonGearData2 = SimGearLevelUtil.OrbPlusGear(simJsonGearData2, this.originGearData_);
				simJsonGearData2.exceedLimit = this.powerUpGearData_.exceedLimit;
				this.view_.equipGearStrength.ReSetup(simJsonGearData);
				this.view_.equipGearStrength.SetupStrength(simJsonGearData2, true, this.powerUpGearData_.exceedLimit, this.initGearData_.level);
				// The gauge is shown full with nothing remaining while the level-up animation
				// plays.
				this.view_.equipGearExpGauge.expSlider.value = 1f;
				this.view_.equipGearExpGauge.nextLevelExpLabel.text = "0";
				return EXP_LEVEL_UP;
			}
			return EXP_UPDATE;
		}

		private void OkButtonOnClick(int buttonNo)
		{
			this.inputResult_ = new SimWindowInputResult();
			// Back is the change type that ResultWait passes to Done.
			this.inputResult_.changeType = SimWindowChangeType.Back;
		}

		private void SkipExpAnim(int buttonNo)
		{
			this.skipFlg_ = true;
		}

		private void SkipAnimOnPress(int buttonNo)
		{
			// Sets both flags so the current animation and every later stage are skipped, and
			// disables both skip inputs so this fires once.
			this.skipFlg_ = true;
			this.isAnimSkip_ = true;
			this.view_.skipButton.isEnable = false;
			this.view_.skipButton.gameObject.SetActive(false);
			this.view_.compositionBase.skipEvent.enabled = false;
		}

		public void OnPressSkipEvent(GameObject go, bool isPress)
		{
			// Only a press-down counts, and it skips just the current stage because skipFlg_ stays
			// unchanged.
			if (isPress)
			{
				this.isAnimSkip_ = true;
				this.view_.compositionBase.skipEvent.enabled = false;
			}
		}

		private void OriginGearUpdate()
		{
			// Recomputes the stats for the new level with orbs applied and copies only the stat
			// fields, so id, level, exp and exceedLimit are left as they are.
			SimJsonGearData simJsonGearData = SimGearLevelUtil.CreateGearData(this.originGearData_.id, this.originGearData_.level);
			simJsonGearData = SimGearLevelUtil.OrbPlusGear(simJsonGearData, this.originGearData_);
			this.originGearData_.power = simJsonGearData.power;
			this.originGearData_.critical = simJsonGearData.critical;
			this.originGearData_.hp = simJsonGearData.hp;
			this.originGearData_.fire = simJsonGearData.fire;
			this.originGearData_.water = simJsonGearData.water;
			this.originGearData_.wood = simJsonGearData.wood;
			this.originGearData_.light = simJsonGearData.light;
			this.originGearData_.dark = simJsonGearData.dark;
		}
	}
}
