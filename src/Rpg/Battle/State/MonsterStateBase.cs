/*
 * Drives a monster's action animation as a phase machine kept in the shared fields phase,
 * nextPhase, loopCount and hitCount, so one instance can run only one sequence at a time. For an
 * attack, InitSequentialMotion resets the phase and PlaySequentialMotion is then called each tick.
 * It moves Prepare to A, B, optional B_lp, C, optional C_lp and D, or from Prepare straight to
 * Extra, and returns false once the last clip stops. Each tick it also applies the clip-frame
 * windows for the sub-action flag, the ground flag and the hit flag. InitTinyMotion and
 * PlayTinyMotion run a shorter a, b_lp, c, d chain whose looping the caller controls. Every phase
 * change goes through OnChangeSequence.
 */
using Simulation;
using UnityEngine;

namespace Rpg.Battle.State
{
	/// <summary>
	/// モンスター状態基底.
	/// </summary>
	public class MonsterStateBase
	{
		/// <summary>
		/// 攻撃の連続モーションフェイズ.
		/// </summary>
		protected enum SequentialMotion
		{
			/// <summary>
			/// Values are stored as int in phase and nextPhase, and derived states compare against
			/// them by casting; tiny motions use only A, B_lp, C and D, and Extra marks an action
			/// that plays its base clip alone.
			/// </summary>
			Prepare = 0,
			A,
			B,
			B_lp,
			C,
			C_lp,
			D,
			Extra,
		}

        /// <summary>
        /// A window of clip frames; Reset must run again whenever a new clip starts, because
        /// negative bounds are resolved against that clip's length.
        /// </summary>
        protected struct TermInfo
        {
            public int startFrame;
            public int endFrame;

            public void Reset(int startFrame, int endFrame, int totalFrame)
            {
                // Negative frames count back from the end of the clip. For example, start -10 with
                // 60 total frames gives 50.
                this.startFrame = (startFrame < 0) ? totalFrame + startFrame : startFrame;
                this.endFrame = (endFrame < 0) ? totalFrame + endFrame : endFrame;
            }

            public void CheckFrame(int frame, System.Action<int> action)
            {
                // The range is half-open: startFrame is included and endFrame is not.
                if (frame < endFrame && frame >= startFrame)
                {
                    action.Invoke(frame);
                }
            }
        }

        /// <summary>
        /// A list of trigger frames with a cursor; each entry fires at most once until Reset is
        /// called again.
        /// </summary>
        protected struct FrameInfo
        {
            public int[] frames;
            public int count;

            public void Reset(int[] frames)
            {
                // The array is kept as given and the cursor rewinds to 0; a null array turns
                // CheckFrame into a no-op.
                this.frames = frames;
                this.count = 0;
            }

            public void CheckFrame(int frame, System.Action<int> action)
            {
                if (frames != null)
                {
                    // The frames must be in ascending order. Every frame already passed fires
                    // once, in order, even if several are passed in one tick, and count keeps any
                    // frame from firing twice.
                    while (count < frames.Length)
                    {
                        int chkFrame = frames[count];
                        if (frame < chkFrame)
                        {
                            break;
                        }

                        // The callback gets the trigger frame itself, not the current frame, so a
                        // late tick still reports the scheduled frame.
                        action.Invoke(chkFrame);

                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// Derived states read this to decide when to act; for example the attack state resolves
        /// hits only in C and C_lp.
        /// </summary>
        protected int phase = 0;            // フェイズ.
        /// <summary>
        /// Set by the phase switch and copied into phase at the end of the same tick.
        /// </summary>
        protected int nextPhase = 0;        // 次のフェイズ.
        /// <summary>
        /// Counts finished plays of the current loop clip; B_lp and C_lp both use it, which works
        /// because it is zeroed on entering each.
        /// </summary>
        protected int loopCount = 0;        // ループ設定.
        /// <summary>
        /// Index of the next hit entry; reset by InitSequentialMotion and on each C_lp repeat, and
        /// advanced by the derived attack state.
        /// </summary>
        protected int hitCount = 0;         // ヒットカウント.

        /// <summary>
        /// Frame window in which the action's sub-action flag is shown.
        /// </summary>
        protected TermInfo actionTermInfo;  // ミノ移行フレーム.
        /// <summary>
        /// Each listed frame toggles IsGround, so an even number of entries in one clip leaves the
        /// flag where that clip started.
        /// </summary>
        protected FrameInfo flipPosInfo;    // 位置切り替え.

        /// <summary>
        /// Each listed frame toggles IsHitAttack, starting from the value set in Prepare.
        /// </summary>
        protected FrameInfo flipDamageInfo; // ダメージ切り替え.

        /// <summary>
        /// Chosen once in Prepare and written to the status only while actionTermInfo's window
        /// holds.
        /// </summary>
        protected int subAction = 0;        // サブアクション.

        /// <summary>
        /// 連続するアクションのモーションを初期化する.
        /// </summary>
        protected bool InitSequentialMotion(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            hitCount = 0;
            // Both fields are set to Prepare so the next call takes the Prepare case; the hook
            // then fires for whichever phase Prepare picks.
            phase = nextPhase = (int)SequentialMotion.Prepare;

            // The Prepare case never returns early, so this call ends at the final return true.
            return PlaySequentialMotion(battleMaster, monster, actionParam);
        }

        /// <summary>
        /// 連続するアクションのモーション.
        /// </summary>
        protected bool PlaySequentialMotion(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            MonsterStatus monsterStatus = monster.Status;

            MonsterView monsterView = monster.View;
            // Apart from Prepare, each case waits until the current clip stops animating before
            // starting the next one, so a phase lasts exactly one clip play.
            switch ((SequentialMotion)phase)
            {
                case SequentialMotion.Prepare:
                    // Sub-action priority is weak point (4 if a heart appears, else 1), then trap
                    // effect (2), then counter (3), else 0. A trapAffect of 0 counts as set; only
                    // a negative value means none.
                    if (actionParam.weakPoint != 0)
                    {
                        // NowWeakPoint is only written here when the action has a weak point;
                        // other actions leave the previous value in place.
                        monsterStatus.NowWeakPoint = actionParam.weakPoint;
                        // For example, MaxLife 10000 at rate 15 gives a reaction damage of 1500.
                        monsterStatus.ReactionDamage = (monsterStatus.MaxLife * actionParam.reactionDamageRate) / 100;

                        subAction = (monsterStatus.CheckHeartChance() == true) ? MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE : MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT; // ハート出現フラグ.
                    }
                    else if (actionParam.trapAffect >= 0)
                    {
                        subAction = MonsterActionDef.MONSTER_SUBACTION_TRAPPING;  // 何か足場が崩れるフラグ.
                    }
                    else if (actionParam.counterAction != 0)
                    {
                        subAction = MonsterActionDef.MONSTER_SUBACTION_COUNTER;  // カウンター可能フラグ.
                    }
                    else
                    {
                        subAction = MonsterActionDef.MONSTER_SUBACTION_NONE;
                    }

                    // startPos 0 means the action starts on the ground; flipPosInfo toggles from
                    // this value.
                    monsterStatus.IsGround = (actionParam.startPos == 0);
                    // startDamage 0 means the monster starts the action open to hits.
                    monsterStatus.IsHitAttack = (actionParam.startDamage == 0);

                    // The cross-fade time scales with speed, so a speed of 2 gives a 0.3 s blend.
                    monster.ChangeMotionCrossFade(battleMaster, actionParam.name, actionParam.effectName, actionParam.speed, 0.15f * actionParam.speed, WrapMode.ClampForever);
                    // If the base clip exists, it is played alone and the action goes straight to
                    // Extra, with no A to D phases and no hits. The "_a" clip is tried only when
                    // the base name has no clip.
                    if (monster.View.CurrentState != null)
                    {
                        // The window is reset after the clip change, so negative frames are
                        // counted against the clip just set.
                        actionTermInfo.Reset(actionParam.startFrameA, actionParam.endFrameA, monsterView.TotalFrame);
                        flipPosInfo.Reset(actionParam.flipPosA);

                        flipDamageInfo.Reset(actionParam.flipDamageA);

                        // 攻撃しない.
                        nextPhase = (int)SequentialMotion.Extra;
                    }
                    else
                    {
                        // The "_a" clip uses the same phase-A frame settings as the base clip
                        // would.
                        monster.ChangeMotionCrossFade(battleMaster, actionParam.name + "_a", actionParam.effectName, actionParam.speed, 0.15f * actionParam.speed, WrapMode.ClampForever);
                        actionTermInfo.Reset(actionParam.startFrameA, actionParam.endFrameA, monsterView.TotalFrame);
                        flipPosInfo.Reset(actionParam.flipPosA);

                        flipDamageInfo.Reset(actionParam.flipDamageA);

                        nextPhase = (int)SequentialMotion.A;
                    }
                    break;

                case SequentialMotion.A:
                    // Later phases switch with ChangeMotion, without the cross-fade used at the
                    // start.
                    if (monsterView.IsAnimating == false)
                    {
                        monster.ChangeMotion(battleMaster, actionParam.name + "_b", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                        actionTermInfo.Reset(actionParam.startFrameB, actionParam.endFrameB, monsterView.TotalFrame);
                        flipPosInfo.Reset(actionParam.flipPosB);

                        flipDamageInfo.Reset(actionParam.flipDamageB);

                        nextPhase = (int)SequentialMotion.B;
                    }
                    break;

                case SequentialMotion.B:
                    if (monsterView.IsAnimating == false)
                    {
                        // actionParam.loopCount is the configured count, while the loopCount field
                        // counts plays made so far.
                        if (actionParam.loopCount > 0)
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_b_lp", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                            // Loop plays reuse the B frame settings, so the B windows and flips
                            // apply on every repeat.
                            actionTermInfo.Reset(actionParam.startFrameB, actionParam.endFrameB, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosB);

                            flipDamageInfo.Reset(actionParam.flipDamageB);

                            loopCount = 0;

                            nextPhase = (int)SequentialMotion.B_lp;
                        }
                        else
                        {
                            // The "_c" clip also applies timeScale, and "_c_lp" uses
                            // loopTimeScale; the other phases use speed alone.
                            monster.ChangeMotion(battleMaster, actionParam.name + "_c", actionParam.effectName, actionParam.speed * actionParam.timeScale, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameC, actionParam.endFrameC, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosC);

                            flipDamageInfo.Reset(actionParam.flipDamageC);

                            nextPhase = (int)SequentialMotion.C;
                        }
                    }
                    break;

                case SequentialMotion.B_lp:
                    if (monsterView.IsAnimating == false)
                    {
                        // With actionParam.loopCount 3: the first play ends giving 1, replay; 2,
                        // replay; 3 fails the check, so "_b_lp" plays three times before "_c".
                        loopCount++;

                        // A missing clip ends the loop early so it cannot spin forever. loopCount
                        // starts at 0, so "_b_lp" plays loopCount times in all.
                        if (monsterView.CurrentState != null && loopCount < actionParam.loopCount)
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_b_lp", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameB, actionParam.endFrameB, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosB);

                            flipDamageInfo.Reset(actionParam.flipDamageB);
                        }
                        else
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_c", actionParam.effectName, actionParam.speed * actionParam.timeScale, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameC, actionParam.endFrameC, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosC);

                            flipDamageInfo.Reset(actionParam.flipDamageC);

                            nextPhase = (int)SequentialMotion.C;
                        }
                    }
                    break;

                case SequentialMotion.C:
                    if (monsterView.IsAnimating == false)
                    {
                        // loopCountC works like loopCount but for "_c_lp"; with 0 the action goes
                        // from "_c" straight to "_d".
                        if (actionParam.loopCountC > 0)
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_c_lp", actionParam.effectName, actionParam.speed * actionParam.loopTimeScale, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameC, actionParam.endFrameC, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosC);

                            flipDamageInfo.Reset(actionParam.flipDamageC);

                            loopCount = 0;

                            nextPhase = (int)SequentialMotion.C_lp;
                        }
                        else
                        {
                            // "_d" returns to plain speed, without timeScale.
                            monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameD, actionParam.endFrameD, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosD);

                            flipDamageInfo.Reset(actionParam.flipDamageD);

                            nextPhase = (int)SequentialMotion.D;
                        }
                    }
                    break;

                case SequentialMotion.C_lp:
                    if (monsterView.IsAnimating == false)
                    {
                        loopCount++;

                        // Same counting as B_lp: loopCountC 2 gives two "_c_lp" plays, each
                        // replaying every hit entry.
                        if (monsterView.CurrentState != null && loopCount < actionParam.loopCountC)
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_c_lp", actionParam.effectName, actionParam.speed * actionParam.loopTimeScale, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameC, actionParam.endFrameC, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosC);

                            flipDamageInfo.Reset(actionParam.flipDamageC);

                            // Each "_c_lp" repeat resets hitCount, so every loop replays all hit
                            // entries.
                            hitCount = 0;
                        }
                        else
                        {
                            monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                            actionTermInfo.Reset(actionParam.startFrameD, actionParam.endFrameD, monsterView.TotalFrame);
                            flipPosInfo.Reset(actionParam.flipPosD);

                            flipDamageInfo.Reset(actionParam.flipDamageD);

                            nextPhase = (int)SequentialMotion.D;
                        }
                    }
                    break;

                // When the final clip stops, false is returned before the phase update and frame
                // checks, so the flags keep the values from the previous tick.
                case SequentialMotion.D:
                case SequentialMotion.Extra:
                    if (monsterView.IsAnimating == false)
                    {
                        // アニメーション終了.
                        return false;
                    }
                    break;
            }

            // phase is updated after OnChangeSequence runs, so the override sees the old phase
            // field and the new one as its argument.
            if (phase != nextPhase)
            {
                OnChangeSequence(battleMaster, monster, nextPhase);

                phase = nextPhase;
            }

            // With no clip playing, the frame windows and flips are skipped, leaving the flags
            // unchanged.
            if (monsterView.CurrentState != null)
            {
                // Current clip frame, truncated; 0.5 s played at 30 fps gives frame 15.
                int frame = (int)(monsterView.CurrentState.time * monsterView.CurrentState.clip.frameRate);

                // サブアクション.
                monsterStatus.SubAction = MonsterActionDef.MONSTER_SUBACTION_NONE;
                // SubAction is cleared first on every tick, so it holds the chosen value only
                // inside the window and drops back to none outside it. The two flip checks that
                // follow toggle IsGround and IsHitAttack at their listed frames.
                actionTermInfo.CheckFrame(frame, (f) => monsterStatus.SubAction = subAction);

                // 位置切替.
                flipPosInfo.CheckFrame(frame, (f) => monsterStatus.IsGround = !monsterStatus.IsGround);

                // ダメージ切替.
                flipDamageInfo.CheckFrame(frame, (f) => monsterStatus.IsHitAttack = !monsterStatus.IsHitAttack);
            }

            // True means the sequence is still running and the caller should keep calling each
            // tick.
            return true;
        }

        /// <summary>
        /// スモールモーションを初期化する.
        /// </summary>
        protected bool InitTinyMotion(BattleMaster battleMaster, Monster monster, string baseName)
        {
            // Only phase is reset; loopCount and hitCount are left alone because tiny motions do
            // not use them.
            phase = (int)SequentialMotion.Prepare;

            // Tiny motions always cross-fade over 0.3 s at speed 1 with no effect.
            monster.ChangeMotionCrossFade(battleMaster, baseName + "_a", null, 1.0f, 0.3f, WrapMode.ClampForever);
            nextPhase = (int)SequentialMotion.A;

            // Prepare has no case, so this first call only fires the hook for A and returns true,
            // whether or not "_a" is playing.
            return PlayTinyMotion(battleMaster, monster, baseName, false);
        }

        /// <summary>
        /// Returns false once "_d" has finished; isLoop is read only when a "_b_lp" play ends.
        /// </summary>
        protected bool PlayTinyMotion(BattleMaster battleMaster, Monster monster, string baseName, bool isLoop)
        {
            MonsterView monsterView = monster.View;

            // Prepare has no case here; InitTinyMotion sets nextPhase to A, so the first call only
            // moves the phase forward.
            switch ((SequentialMotion)phase)
            {
                case SequentialMotion.A:
                    if (monsterView.IsAnimating == false)
                    {
                        // "_b_lp" is started without a count; how often it repeats depends only on
                        // the isLoop value passed in later ticks.
                        monster.ChangeMotion(battleMaster, baseName + "_b_lp", null, 1.0f, WrapMode.ClampForever);
                        nextPhase = (int)SequentialMotion.B_lp;
                    }
                    break;

                case SequentialMotion.B_lp:
                    if (monsterView.IsAnimating == false)
                    {
                        // isLoop is sampled only when a play ends, so a condition that clears
                        // mid-clip still lets the current "_b_lp" finish before "_c".
                        if (isLoop == true)
                        {
                            monster.ChangeMotion(battleMaster, baseName + "_b_lp", null, 1.0f, WrapMode.ClampForever);
                        }
                        else
                        {
                            monster.ChangeMotion(battleMaster, baseName + "_c", null, 1.0f, WrapMode.ClampForever);
                            nextPhase = (int)SequentialMotion.C;
                        }
                    }
                    break;

                case SequentialMotion.C:
                    if (monsterView.IsAnimating == false)
                    {
                        monster.ChangeMotion(battleMaster, baseName + "_d", null, 1.0f, WrapMode.ClampForever);
                        nextPhase = (int)SequentialMotion.D;
                    }
                    break;

                // As in the attack sequence, the end of "_d" returns false, and callers then move
                // on, for example to idle.
                case SequentialMotion.D:
                    if (monsterView.IsAnimating == false)
                    {
                        // アニメーション終了.
                        return false;
                    }
                    break;
            }

            // The hook runs before phase is updated, so it sees the old phase field and the new
            // phase as its argument.
            if (phase != nextPhase)
            {
                OnChangeSequence(battleMaster, monster, nextPhase);

                phase = nextPhase;
            }

            return true;
        }

        /// <summary>
        /// 連続モーションフェイズ切り替え時のコール.
        /// </summary>
        protected virtual void OnChangeSequence(BattleMaster battleMaster, Monster monster, int phase)
        {
        }
	}
}
