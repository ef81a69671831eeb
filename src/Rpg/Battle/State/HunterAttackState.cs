/*
 * Runs a hunter's attack and counter-attack as a state driven by an enter call and then repeated
 * update calls. An enter method picks the combo's parameters from the hunter's attack data, starts
 * the motion and effects, and returns a delegate that ends the effects. The matching update method
 * reads the animation frame on each call, judges each hit in turn, opens the cancel window and
 * sends the hunter to idle once the motion ends. The rate, heart and hit-count fields are written
 * at enter and read at every hit, so an enter call has to come before its update calls. Counter
 * entry also scales the special rates and computes a heart recovery count, while a plain attack
 * sets that count to zero.
 */
namespace Rpg.Battle.State
{
    using Action = System.Action;
    using Rpg.Battle.Data;
    using UnityEngine;

    /// <summary>
    /// ハンターアタックのステート
    /// </summary>
    public class HunterAttackState
    {
        /// <summary> Hit count </summary>
        int hitCount;

        /// <summary> Sp damage rate </summary>
        int spDamageRate;

        /// <summary> Sp stun rate </summary>
        int spStunRate;

        /// <summary> Sp angry rate </summary>
        int spAngryRate;

        /// <summary> Recovery heart num </summary>
        int heartNum;

        /// <summary> Special attack </summary>
        bool isSpAttack;
        /// <summary> Constructor. </summary>
        public HunterAttackState()
        {
        }

        /// <summary>On attack enter.</summary>
        public Action OnAttackEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            // Hearts are zeroed after the common setup, so a plain attack passes no hearts to hit
            // judging, while a counter keeps the count it computed.
            var postProc = OnCommonAttackEnter(battleMaster, hunter, biAttackIndex);
            heartNum = 0;
            return postProc;
        }

        /// <summary>On attack.</summary>
        public void OnAttack(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            OnCommonAttack(battleMaster, hunter, biAttackIndex);
        }

        /// <summary>On counter attack enter.</summary>
        public Action OnCounterAttackEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex, int counterDamage)
        {
            var battleRule = BattleRules.Instance;
            var battleContext = BattleContext.Instance;
            var postProc = OnCommonAttackEnter(battleMaster, hunter, biAttackIndex);

            // カウンターダメージ率
            spDamageRate = spDamageRate * battleRule.counterDamageRate / 100;
            // Like the damage rate above, each special rate is scaled by the counter rule as an
            // integer percentage; for example a special damage rate of 120 with a counter damage
            // rate of 150 becomes 120 * 150 / 100 = 180, and these scaled values are used only on
            // special hits in OnCommonAttack.
            spStunRate = spStunRate * battleRule.counterStunRate / 100;
            spAngryRate = spAngryRate * battleRule.counterAngryRate / 100;

            var status = hunter.Status;
            var option = status.BiAttackData.GetOption(status.FirstComboCount);
            // Tutorials fix the rate at 100. Otherwise the alive-hunter count is clamped to
            // 1..table length and shifted to a zero-based index: with a four-entry table, 3 alive
            // hunters read entry 2, 0 alive reads entry 0 and 6 alive read entry 3.
            var heartRate = TutorialUtil.IsTutorial() ? 100 : battleRule.counterHeartRateByAlives[Mathf.Clamp(battleMaster.AliveHunterNum, 1, battleRule.counterHeartRateByAlives.Length) - 1];
            // Adding 0.5 before the int cast rounds the non-negative heart estimate to the nearest
            // whole number, then the rate is applied in integer math and Max keeps at least one
            // heart. For example, 300 damage with gamma 1, no extra parameter and 100 life per
            // heart gives (int)3.5 = 3, and a rate of 50 gives 3 * 50 / 100 = 1.
            heartNum = Mathf.Max(1, (int)((counterDamage * battleRule.heartParamGamma + option.extraParam1) / battleContext.RecoverLifePerHeart + 0.5f) * heartRate / 100);

            // カウンター成功数増加
            if (status.IsMyOwn)
            {
                // Counted only when the status is flagged IsMyOwn.
                battleContext.CounterSuccessNum++;
            }

            return postProc;
        }

        /// <summary>On counter attack.</summary>
        public void OnCounterAttack(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex, int counterDamage)
        {
            OnCommonAttack(battleMaster, hunter, biAttackIndex);
        }

        /// <summary>On common attack enter.</summary>
        private Action OnCommonAttackEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            // 初期値設定
            var status = hunter.Status;
            // Only the input flags are set while attacking; Defence and Attack are added later in
            // OnCommonAttack, once the cancel threshold is reached.
            status.NowCapability = HunterStatus.Capability.AttackInput | HunterStatus.Capability.DefenceInput;

            var comboData = status.BiAttackData.GetCombo(biAttackIndex);
            var nowParam = comboData != null ? status.BiAttackData.GetParam(comboData.actionType) : null;
            // A missing combo entry or parameter sends the hunter straight to idle and returns no
            // end delegate, so callers have to accept null.
            if (nowParam == null)
            {
                hunter.SetState(battleMaster, "OnIdle");
                return null;
            }

            status.BiAttackIndex = biAttackIndex;
            // Button number 2 marks a special attack, which later gets the special-rate scaling
            // instead of the input-combo update.
            isSpAttack = (nowParam.buttonNo == 2);
            // Hit counting restarts at zero so GetHitInfo in OnCommonAttack walks the hit list
            // from its first entry.
            hitCount = 0;

            // 攻撃に使うパラメータを決定
            var option = status.BiAttackData.GetOption(status.FirstComboCount);
            spDamageRate = option.spDamageRate;
            spStunRate = option.spStunRate;
            spAngryRate = option.spAngryRate;
            var overrideSpeed = 1.0f;
            // Speed-up specials multiply the motion speed by the option parameter, so a parameter
            // speed of 1.2 with option 1.5 plays at 1.8.
            if (nowParam.specialType == BiAttackData.SpecialType.SpeedUp)
            {
                overrideSpeed *= option.optionParam;
            }

            // モーションチェンジ
            hunter.ChangeMotion(battleMaster, nowParam.name, nowParam.speed * overrideSpeed, WrapMode.ClampForever);

            // エフェクト再生
            hunter.Effector.EffBeginAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);

            // 攻撃終了時の処理
            return () =>
            {
                hunter.Effector.EffEndAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
                // The bi-attack is cleared only when ComboCount is zero, which is what
                // OnCommonAttack leaves when the motion ends without a chained input; a chained
                // action raises ComboCount and keeps the data.
                if (status.ComboCount == 0)
                {
                    hunter.ClearBiAttack();
                }
            };
        }

        /// <summary>On common attack.</summary>
        private void OnCommonAttack(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            // 攻撃結果の発生判定
            var view = hunter.View;
            var status = hunter.Status;
            var comboData = status.BiAttackData.GetCombo(biAttackIndex);
            var nowParam = comboData != null ? status.BiAttackData.GetParam(comboData.actionType) : null;
            if (nowParam != null)
            {
                var currentState = view.CurrentState;
                if(currentState != null)
                {
                    // Elapsed frames are the animation time times the clip frame rate, truncated,
                    // so 0.52 s at 30 fps is frame 15.
                    var elapsedFrame = (int)(currentState.time * currentState.clip.frameRate);
                    // At most one hit is judged per update: the next unused entry fires once its
                    // frame is reached, and later entries wait for later updates even if their
                    // frames have already passed.
                    var hitInfo = nowParam.GetHitInfo(hitCount);
                    if (hitInfo != null && elapsedFrame >= hitInfo.frame)
                    {
                        var battleRule = BattleRules.Instance;
                        // True only for a lance whose attack grade equals the holding maximum; it
                        // is passed on to hit judging.
                        var isHoldingMax = status.Profile.option.weaponType == BattleWeapon.Lance && (status.AttackGrade == battleRule.holdingMaxCount);

                        // 各種割合計算
                        var damageRate = comboData.damageRate;
                        // Stun is scaled by the hunter's added stun rate as an integer percentage,
                        // e.g. 40 * 125 / 100 = 50.
                        var stunRate = comboData.addStun * hunter.AddStunRate / 100;
                        var angryRate = comboData.addAngry;
                        var guardBreakRate = comboData.addGb;
                        if (isSpAttack) {

                            // ホールディング強攻撃補正
                            if (hunter.Status.Profile.option.weaponType == BattleWeapon.Lance) {
                                // The lance holding multipliers for the current grade apply first
                                // and the boost rates after them, each as integer percentages:
                                // damage 100 with a holding factor of 150 and spDamageRate 120
                                // gives 150, then 180.
                                damageRate = damageRate * battleRule.GetHoldingDamageMultiply(status.AttackGrade) / 100;
                                stunRate = stunRate * battleRule.GetHoldingStunMultiply(status.AttackGrade) / 100;
                                angryRate = angryRate * battleRule.GetHoldingAngryMultiply(status.AttackGrade) / 100;
                            }

                            // 決戦ブースト強攻撃補正
                            damageRate = damageRate * spDamageRate / 100;
                            stunRate = stunRate * spStunRate / 100;
                            angryRate = angryRate * spAngryRate / 100;
                        }
                        else if (hitCount == 0)
                        {
                            // Only the first hit of a non-special attack raises the input combo
                            // count, so a multi-hit move counts once.
                            UpdateInputCombo(hunter);
                        }

                        // ダメージ判定
                        battleMaster.JudgeHunterAttack(hunter, hitInfo, damageRate, stunRate, angryRate, guardBreakRate, heartNum, 1, hunter.Critical, isSpAttack, isHoldingMax);
                        // Advanced after judging, so the next update asks for the following hit
                        // entry and IsLastHit sees how many hits are done.
                        hitCount++;

                        // 最終ヒットエフェクト再生
                        if (nowParam.IsLastHit(hitCount))
                        {
                            hunter.Effector.EffLastAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
                        }

                        // ヒットエフェクト再生
                        if (hitInfo.rate != 0)
                        {
                            hunter.Effector.EffHitAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
                        }
                    }

                    // キャンセル受付
                    if (elapsedFrame >= (nowParam.cancelFrame > 0 ? nowParam.cancelFrame : (hitInfo != null ? nowParam.LastHitFrame : 0)))
                    {
                        // The cancel threshold is the explicit cancel frame when it is positive.
                        // Otherwise it is the last hit frame while hits remain, or 0 once every
                        // hit has fired, which passes at once. From that point guard is allowed.
                        status.NowCapability |= HunterStatus.Capability.Defence;
                        // A queued gear burst is issued even under fear and replaces all
                        // capabilities with Attack alone.
                        if (hunter.NextAction == Hunter.Action.GearBurst)
                        {
                            // ギアバーストは硬直無視でアクションが飛ぶ
                            status.NowCapability = HunterStatus.Capability.Attack;
                            hunter.IssueAction(battleMaster, false);
                        }
                        else if (hunter.NextAction == Hunter.Action.Attack || hunter.NextAction == Hunter.Action.Counter ||
                                 hunter.NextAction == Hunter.Action.Holding || hunter.NextAction == Hunter.Action.Continuous)
                        {
                            // ComboCount rises for any queued chaining action even when fear
                            // blocks issuing it, which keeps the end delegate from clearing the
                            // bi-attack.
                            ++status.ComboCount;
                            if (!hunter.Condition.Check(Hunter.ConditionFactor.Fear))
                            {
                                status.NowCapability = HunterStatus.Capability.Attack;
                                hunter.IssueAction(battleMaster, false);
                            }
                        }
                    }

                    // 攻撃中は抜ける
                    if (view.IsAnimating)
                    {
                        // The hunter stays in this state while the motion plays; reaching the
                        // reset below means there was no combo parameter, no current animation
                        // state or a finished motion.
                        return;
                    }
                }
            }
            // Both combo counters reset before idle, so the next attack starts a fresh combo and
            // the end delegate sees ComboCount at zero.
            status.ComboCount = 0;
            status.FirstComboCount = 0;
            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>Updates the input combo.</summary>
        /// <param name="hunter"></param>
        private void UpdateInputCombo(Hunter hunter)
        {
            var status = hunter.Status;
            // The raised count is shown on the battle button only for the owned hunter.
            status.InputComboCount++;

            // コンボ表示
            if (status.IsMyOwn)
            {
                RpgUIManager.btlButton.ShowComboEffect(status.InputComboCount);
            }
        }
    }
}
