/// <summary>
/// ギアバーストステート.
/// </summary>
using System;
using System.Collections;
using UnityEngine;
using Rpg.Battle.Command;
using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle.State
{
	/// <summary>
	/// Drives one hunter through a solo or combined gear burst as phased per-frame states. phase,
	/// multiple, joinerIds, remainChantTime and combineState carry values between the Enter, update
	/// and command methods. Combine entries are shared with other hunters through BattleContext's
	/// CombineInfo for each gear type.
	/// </summary>
	public class GearBurstState
	{
        /// <summary>
        /// Combine progress of this hunter. It is Prepare from entry, Invoked or Joined once
        /// OnInvokeCombineGearBurst handles the close command, and None after an abort, which sends
        /// the update method to idle.
        /// </summary>
        public enum CombineState
        {
            /// <summary>
            /// 無し.
            /// </summary>
            None,

            /// <summary>
            /// 準備完了.
            /// </summary>
            Prepare,

            /// <summary>
            /// 呼び出し.
            /// </summary>
            Invoked,

            /// <summary>
            /// 参加.
            /// </summary>
            Joined
        }

		/// <summary>
		/// フェーズ.
		/// </summary>
		private int phase;

        /// <summary>
		/// 倍率.
		/// </summary>
		private int multiple;

        /// <summary>
		/// ジョイナーID.
		/// </summary>
		private uint joinerIds;

        /// <summary>
        /// チャント残り時間.
        /// </summary>
        private float remainChantTime;

        /// <summary>
        /// コンバイン情報.
        /// </summary>
        private CombineState combineState;

        /// <summary>
        /// デフォルト攻撃判定遅延時間.
        /// </summary>
        private const float defaultDelayDamageTime = 1.5f;

        /// <summary>
        /// デフォルトエフェクト遅延時間.
        /// </summary>
        private const float defaultDelayEffectTime = 1.5f;

		/// <summary>
		/// GB開始ステートの開始.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		/// <param name="gearType">GB種別.</param>
		/// <returns>クリア時のデリゲート.</returns>
		public Action OnGearBurstEnter(BattleMaster battleMaster, Hunter hunter, GearType gearType)
		{
			HunterStatus status = hunter.Status;
			HunterView view = hunter.View;

			// The hunter holds the TargetNoDamage capability during the burst. Phase 2 of the
			// update restores Defence once the cutin ends.
			status.NowCapability = HunterStatus.Capability.TargetNoDamage;

			// The gauge for this gear type is emptied as the burst starts.
			status.SetBurstGauge(gearType, 0);

			phase = 0;

			multiple = 1;
			// A solo burst deals damage at multiple 1 and passes the hunter's Id plus one as
			// joinerIds.
			joinerIds = (uint)(hunter.Id + 1);

			hunter.ChangeMotion(battleMaster, "gearburst_01_A", 1f, WrapMode.ClampForever);

			// The view for a gear type can be null, so every view call is guarded.
			if (view[gearType] != null)
			{
				view[gearType].ShowName(true);
				view[gearType].StartCutin(true);
			}

			TutorialEventHandler.Trigger(TutorialEventTrigger.GearBurst);

			// The returned delegate stops a cutin that is still running when the state is left.
			return () =>
			{
				if (view[gearType] != null && view[gearType].IsCutin)
				{
					view[gearType].StartCutin(false);
				}
			};
		}

		/// <summary>
		/// GB開始ステートの処理.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		/// <param name="gearType">GB種別.</param>
		public void OnGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
		{
			HunterStatus status = hunter.Status;
			HunterView view = hunter.View;

			switch (phase)
			{
				// Phase 0 waits for the opening motion to end, then plays the loop clip once.
				case 0:
					if (!view.IsAnimating)
					{
						hunter.ChangeMotion(battleMaster, "gearburst_01_B_lp", 1f, WrapMode.ClampForever);
						phase = 1;
					}
					break;

				// Phase 1 runs when the loop play ends. It stops the cutin, schedules the delayed
				// damage and effect tasks, and plays the closing motion.
				case 1:
					if (!view.IsAnimating)
					{
						if (view[gearType] != null)
						{
							view[gearType].StartCutin(false);
						}

						// The delays come from the profile's base data for this gear type, or 1.5
						// s each when there is none.
						SimJsonGearBurstBaseData gearBurstBaseData = hunter.Status.Profile.GetGearBurstBaseData(gearType);
						
						battleMaster.EntryQuestTask(BuildGearBurstDamageTask(battleMaster, hunter, gearType, multiple, joinerIds, gearBurstBaseData != null ? gearBurstBaseData.delayDamageTime : defaultDelayDamageTime));
                        battleMaster.EntryQuestTask(BuildGearBurstEffectTask(battleMaster, hunter, gearType, gearBurstBaseData != null ? gearBurstBaseData.delayEffectTime : defaultDelayEffectTime));
						
						hunter.ChangeMotion(battleMaster, "gearburst_01_C", 1f, WrapMode.ClampForever);

						hunter.Effector.EffInvokeGearBurst(battleMaster, hunter, gearType);

						phase = 2;
					}
					break;

				// Phase 2 keeps Defence off until the gear type's view stops playing.
				case 2:
				{
					if (view[gearType] != null && view[gearType].IsPlaying)
					{
						break;
					}

					status.NowCapability = HunterStatus.Capability.Defence;

					phase = 3;
				}
				break;

				// Phase 3 sends the hunter to idle once the closing motion ends.
				default:
					if (!view.IsAnimating)
					{
						hunter.SetState(battleMaster, "OnIdle");
					}
					break;
			}
		}

        /// <summary>
        /// コンバインGB開始ステートの開始.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        public Action OnCombineGearBurstEnter(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            HunterStatus status = hunter.Status;
            HunterView view = hunter.View;

            status.NowCapability = HunterStatus.Capability.TargetNoDamage;

            phase = 0;

            // A combine starts at multiple 2. The invoker replaces this with Combines plus one
            // when the close command arrives.
            multiple = 2;
            joinerIds = (uint)(hunter.Id + 1);
            
            // The chant time comes from the rules and is counted down in phase 2.
            remainChantTime = BattleRules.Instance.chantTimeForCombineGearBurst;
            combineState = CombineState.Prepare;

            hunter.ChangeMotion(battleMaster, "gearburst_01_A", 1f, WrapMode.ClampForever);

            if (view[gearType] != null)
            {
                view[gearType].ShowName(false);
                view[gearType].StartCutin(true);
            }

            // Registers this hunter in the shared combine entry. On the host, it also becomes the
            // invoker if none is set yet.
            EntryCombineGearBurst(battleMaster, hunter, gearType);

            // The clear delegate withdraws the ready flag. If this hunter is still the invoker,
            // meaning the entry was never closed, it frees the invoker slot and sends an abort to
            // every listed joiner, including this hunter, since entry added it to the list.
            return () =>
            {
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.CombineGearBurstReady;

                BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(gearType);

                if (combineInfo.invokerId == hunter.Id)
                {
                    combineInfo.invokerId = -1;

                    foreach (int joinerId in combineInfo.joinerIdList)
                    {
                        Hunter joiner = battleMaster.GetBattler(joinerId) as Hunter;

                        if (joiner != null)
                        {
                            joiner.SendMessage("OnAbortCombineGearBurst", battleMaster, joiner);
                        }
                    }
                }

                // Removes this hunter from the shared joiner list whether or not it was the
                // invoker.
                combineInfo.joinerIdList.Remove(hunter.Id);

                if (view[gearType] != null)
                {
                    view[gearType].CombineTerm = 0f;

                    if (view[gearType].IsCutin)
                    {
                        view[gearType].StartCutin(false);
                    }
                }
            };
        }

        /// <summary>
        /// コンバインGB開始ステートの処理.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        public void OnCombineGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            HunterStatus status = hunter.Status;
            HunterView view = hunter.View;

            // An abort sets None, and the next update sends the hunter to idle from any phase.
            if (combineState == CombineState.None)
            {
                hunter.SetState(battleMaster, "OnIdle");
                return;
            }

            BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(gearType);

            switch (phase)
            {
                case 0:

                    if (!view.IsAnimating)
                    {
                        // Loop wrap keeps the motion running through the whole chant wait, unlike
                        // the single play in the solo burst.
                        hunter.ChangeMotion(battleMaster, "gearburst_01_B_lp", 1f, WrapMode.Loop);
                        phase = 1;
                    }

                    break;

                case 1:

                    // Once the cutin ends, the hunter marks itself ready. The host checks this
                    // flag for every living hunter in phase 2.
                    if (view[gearType] == null || !view[gearType].IsPlaying)
                    {
                        status.NowActionPolicy |= HunterStatus.ActionPolicy.CombineGearBurstReady;

                        // Hunters that are not the invoker skip the chant and wait in phase 4 for
                        // the close command.
                        if (combineInfo.invokerId != hunter.Id)
                        {
                            phase = 4;
                            goto case 4;
                        }
                        else
                        {
                            if (view[gearType] != null)
                            {
                                // The invoker shows a full chant bar and empties its own gauge
                                // before counting down.
                                view[gearType].CombineTerm = 1f;
                            }

                            status.SetBurstGauge(gearType, 0);
                            phase = 2;
                        }
                    }

                    break;

                case 2:

                    // While chant time remains, each early return keeps the hunter waiting.
                    // Falling through closes the entry, so running out of time always closes it.
                    if (remainChantTime > 0f)
                    {
                        remainChantTime -= Time.deltaTime;

                        if (view[gearType] != null)
                        {
                            BattleRules rules = BattleRules.Instance;
                            // Gives the bar's fraction of chant left; for example, a 5 s chant
                            // with 2 s elapsed gives 3 / 5 = 0.6.
                            view[gearType].CombineTerm = remainChantTime / rules.chantTimeForCombineGearBurst;
                        }

                        // The host closes early only when every living hunter is in the joiner
                        // list and has the ready flag. Any one hunter missing keeps it waiting.
                        if (battleMaster.Negotiator.IsHostPlayer)
                        {
                            foreach (Hunter joiner in battleMaster.HunterList)
                            {
                                if (joiner.Status.IsAlive)
                                {
                                    if (!combineInfo.joinerIdList.Contains(joiner.Id) ||
                                        (joiner.Status.NowActionPolicy & HunterStatus.ActionPolicy.CombineGearBurstReady) == 0)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On other players, the wait lasts until the close command moves this
                            // hunter out of Prepare or the chant time runs out.
                            if (combineState == CombineState.Prepare)
                            {
                                return;
                            }
                        }
                    }

                    // Closing resets the shared invoker to -1, so the clear delegate no longer
                    // aborts the joiners.
                    CloseCombineGearBurst(battleMaster, hunter, gearType);

                    if (view[gearType] != null)
                    {
                        view[gearType].CombineTerm = 0f;
                    }

                    // Phase 3 is skipped in the combine flow.
                    phase = 4;

                    break;

                case 4:
                    
                    // Waits until the close command has set Invoked or Joined. An abort ends the
                    // state through the None check at the top instead.
                    if (combineState != CombineState.Prepare)
                    {
                        if (view[gearType] != null)
                        {
                            view[gearType].StartCutin(false);
                        }

                        hunter.ChangeMotionCrossFade(battleMaster, "gearburst_01_C", 1f, 0.3f, WrapMode.ClampForever);

                        // Only the invoker schedules the damage and effect tasks, using the
                        // multiple and joiner Ids taken from the close command. Joiners only play
                        // the closing motion.
                        if (combineState == CombineState.Invoked)
                        {
                            if (view[gearType] != null)
                            {
                                battleMaster.Effector.CutinCombineGearBurst(view[gearType].Name);
                            }

                            SimJsonGearBurstBaseData gearBurstBaseData = hunter.Status.Profile.GetGearBurstBaseData(gearType);

                            battleMaster.EntryTask(BuildGearBurstDamageTask(battleMaster, hunter, gearType, multiple, joinerIds, gearBurstBaseData != null ? gearBurstBaseData.delayDamageTime : defaultDelayDamageTime));
                            battleMaster.EntryTask(BuildGearBurstEffectTask(battleMaster, hunter, gearType, gearBurstBaseData != null ? gearBurstBaseData.delayEffectTime : defaultDelayEffectTime));

                            hunter.Effector.EffInvokeCombineGearBurst(battleMaster, hunter, gearType);
                        }

                        // Counts the combine only for the local player's own hunter.
                        if (hunter.Status.IsMyOwn)
                        {
                            BattleContext battleContext = BattleContext.Instance;
                            battleContext.JoinedCombineGearBurstNum++;
                        }

                        phase = 5;
                    }

                    break;

                // Phase 5 waits for the view to stop playing before restoring Defence.
                case 5:

                    if (view[gearType] != null && view[gearType].IsPlaying)
                    {
                        break;
                    }

                    status.NowCapability = HunterStatus.Capability.Defence;
                    phase = 6;

                    break;

                // Phase 6 sends the hunter to idle once the closing motion ends.
                default:

                    if (!view.IsAnimating)
                    {
                        hunter.SetState(battleMaster, "OnIdle");
                    }

                    break;
            }
        }

        /// <summary>
        /// コンバインGBの中断.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        public void OnAbortCombineGearBurst(BattleMaster battleMaster, Hunter hunter)
        {
            // Only flags the abort. The next OnCombineGearBurst call sends the hunter to idle.
            combineState = CombineState.None;
        }

        /// <summary>
        /// 呼び出したコンバインGBの始動.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        /// <param name="gearType">GB種別.</param>
        /// <param name="command">コマンド情報.</param>
        public void OnInvokeCombineGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType, HunterCombineGearBurstClose command)
        {
            // The close command names one invoker, which takes the command's multiple and joiner
            // Ids; for example, Combines 2 gives multiple 3. Every other recipient becomes Joined.
            if (command.InvokerId == hunter.Id)
            {
                combineState = CombineState.Invoked;
                multiple = command.Combines + 1;
                joinerIds = command.JoinerIds;                
            }
            else
            {
                combineState = CombineState.Joined;
            }
        }

        /// <summary>
		/// コンバインGB受付（エントリー）.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		/// <param name="gearType">GB種別.</param>
		private void EntryCombineGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
		{
			BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(gearType);

			// Only the host assigns an invoker and queues the entry command, and only while the
			// slot is free, so the first hunter to enter on the host becomes the invoker.
			if (battleMaster.Negotiator.IsHostPlayer && 
				combineInfo.invokerId < 0)
			{
				combineInfo.invokerId = hunter.Id;

				HunterCombineGearBurstEntry command = battleMaster.Enqueue<HunterCombineGearBurstEntry>();
				command.GearType = gearType;
				command.InvokerId = hunter.Id;
			}

			// The Contains check keeps each hunter listed once, even if entry repeats.
			if (!combineInfo.joinerIdList.Contains(hunter.Id))
			{
				combineInfo.joinerIdList.Add(hunter.Id);
			}
		}

        /// <summary>
        /// コンバインGBの受付を締切る.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        /// <param name="gearType">GB種別.</param>
        private void CloseCombineGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo(gearType);

            // Only the invoker on the host sends the close command. The command is built before
            // the shared entry is reset below.
            if (battleMaster.Negotiator.IsHostPlayer && hunter.Id == combineInfo.invokerId)
            {
                HunterCombineGearBurstClose command = battleMaster.Enqueue<HunterCombineGearBurstClose>();
                command.SetNowJoinList(gearType);
            }

            // Resetting the entry frees this gear type for a new combine and makes the clear
            // delegates skip their abort.
            combineInfo.invokerId = -1;
            combineInfo.joinerIdList.Clear();
        }

		/// <summary>
		/// GB攻撃判定生成ルーチン.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		/// <param name="gearType">GB種別.</param>
		/// <param name="multiple">倍率.</param>
		/// <param name="joinerIds">参加者ID.</param>
        /// <param name="delayTime">遅延発動までの時間.</param>
		private IEnumerator BuildGearBurstDamageTask(BattleMaster battleMaster, Hunter hunter, GearType gearType, int multiple, uint joinerIds, float delayTime)
		{
            // Counts the delay down by each frame's delta time and yields once per frame; a delay
            // of zero or less judges on the first step. multiple and joinerIds are value
            // parameters, so later changes to the fields do not reach a routine that is already
            // built.
            while (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
                yield return null;
            }

			battleMaster.JudgeGearBurst(hunter, gearType, multiple, joinerIds);
		}

        /// <summary>
        /// GBエフェクト生成ルーチン.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        /// <param name="gearType">GB種別.</param>
        /// <param name="delayTime">遅延発動までの時間.</param>
        private IEnumerator BuildGearBurstEffectTask(BattleMaster battleMaster, Hunter hunter, GearType gearType, float delayTime)
        {
            // Uses the same countdown as the damage task, then plays the hit effect.
            while (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
                yield return null;
            }

            hunter.Effector.EffHitGearBurst(battleMaster, hunter, gearType);
        }
    }
}
