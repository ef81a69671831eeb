/*
 * Runs a monster's capture attack as a chain of states: OnCapture plays the capture motion and
 * judges the hit once, OnCaptureWaitResponse collects each hunter's reply, and the success or
 * failure handler sends control on to a follow-up state. That follow-up state's name is built from
 * the method name passed to OnCaptureEnter plus "Success" or "Failure". The shared fields carry
 * data between steps: replies arrive through OnCaptureResponse into responseList, and the wait
 * step reads them. The wait step's time limit runs from the captureStartTime stamped on entry.
 * Only the monster whose status is responsible picks the captured targets and enqueues the result.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Simulation;

using Rpg.Battle.Command;
using Rpg.Battle.Data;


namespace Rpg.Battle.State
{
    /// <summary>
    /// 捕獲専用ステート。
    /// </summary>
    public class CaptureState : MonsterStateBase
    {
        /// <summary>
        /// State name prefix saved on entry, for example "OnCaptureSucker", which OnCaptureSuccess
        /// turns into "OnCaptureSuckerSuccess".
        /// </summary>
        string redirectMethodName;
        /// <summary>
        /// One entry per replying hunter, holding the hunter id and the flag it sent; only the
        /// first reply from each id is kept.
        /// </summary>
        List<Tuple<int, bool>> responseList = new List<Tuple<int, bool>>(4);
        /// <summary>
        /// Time.time when the wait step began, compared against the capture time limit in the
        /// rules.
        /// </summary>
        float captureStartTime;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public CaptureState()
        {
        }

        /// <summary>
        /// 捕獲攻撃ステート開始時処理。
        /// </summary>
        public Action OnCaptureEnter(BattleMaster battleMaster, Monster monster,
                                     string methodName, SimJsonMonsterActionParamData actionParam)
        {
            var status = monster.Status;
            status.NowCapability = MonsterStatus.Capability.TargetArmor;

            redirectMethodName = methodName;
            // Replies from an earlier capture must not count toward this one, so the list starts
            // empty each time.
            responseList.Clear();

            InitSequentialMotion(battleMaster, monster, actionParam);

            //捕獲アクションのキャンセル処理。（ハンター応答のみ）
            return () =>
            {
                // The returned action clears the monster's attack responses and sends
                // OnCaptureExit with the battle master and monster.
                monster.ClearAttackResponse();
                monster.SendMessage("OnCaptureExit",
                                    new object[] { battleMaster, monster });
            };
        }

        /// <summary>
        /// 捕獲攻撃ステート処理。
        /// </summary>
        public void OnCapture(BattleMaster battleMaster, Monster monster,
                              string methodName, SimJsonMonsterActionParamData actionParam)
        {
            var view = monster.View;
            if (view.CurrentState != null)
            {
                // Converts the clip time to a frame number; for example 0.5 seconds into a 30 fps
                // clip gives frame 15, which is then compared with the hit frame.
                var t = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);
                switch ((SequentialMotion)phase)
                {
                    case SequentialMotion.C:
                    case SequentialMotion.C_lp:
                        var attackInfo = actionParam.GetHitInfo(hitCount);
                        // hitCount is 0 only before the first judgment, so the hit is judged once
                        // per capture, on the first tick at or after the hit frame.
                        if (hitCount == 0 && attackInfo != null && t >= attackInfo.frame)
                        {
                            //  ダメージ計算の前に1回乱数を作り、全ターゲットに同じ値を利用する
                            var seed = battleMaster.Judgment.PlayRouletteWithSeed();
                            //HPダメージ判定
                            foreach (var h in battleMaster.HunterList)
                            {
                                bool isFail = false;
                                // With a rate of 0 no attack roll is made and the hunter is never
                                // marked as failed; otherwise a negative attack result marks it
                                // failed.
                                if (attackInfo.rate > 0)
                                {
                                    isFail = battleMaster.JudgeMonsterAttack(monster, h, attackInfo, seed) < 0;
                                }
                                battleMaster.JudgeMonsterCapture(monster, h, isFail);
                            }
                            // Raising hitCount blocks this branch on later ticks of the same
                            // motion.
                            hitCount++;
                            battleMaster.JudgeMonsterAffect(monster, attackInfo);
                        }

                        //捕獲攻撃モーション終了で応答待ち状態に移行。
                        if (!view.IsAnimating)
                        {
                            // When the capture motion finishes in phase C or C_lp, control moves
                            // to the wait step; the return skips the guard check and the motion
                            // advance below.
                            monster.SetState(battleMaster, "OnCaptureWaitResponse", new object[] { actionParam });
                            return;
                        }
                        break;
                }
            }

            monster.CheckCondGuardAction(battleMaster, actionParam);
            // If the sequential motion cannot go on, the monster falls back to idle.
            if (!PlaySequentialMotion(battleMaster, monster, actionParam))
            {
                monster.SetState(battleMaster, "OnIdle");
            }
        }


        /// <summary>
        /// 捕獲応答待ちステート開始時処理。
        /// </summary>
        public Action OnCaptureWaitResponseEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            //応答制限時間計算
            captureStartTime = Time.time;

            //捕獲アクションのキャンセル処理。（ハンター応答のみ）
            return () =>
            {
                monster.ClearAttackResponse();
                monster.SendMessage("OnCaptureWaitResponseExit",new object[] { battleMaster, monster });
            };
        }

        /// <summary>
        /// 捕獲応答待ちステート処理。
        /// </summary>
        public void OnCaptureWaitResponse(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            var status = monster.Status;
            // Only the responsible monster decides the targets.
            if (status.IsResponsible)
            {
                var rules = BattleRules.Instance;

                //自身が応答管理者の場合
                //未応答ハンターの取得
                var orderList = new List<int>();
                var sortList = new List<int>();
                foreach (var h in battleMaster.HunterList)
                {
                    var hStatus = h.Status;
                    // Dead or invincible hunters are never candidates and are not waited for.
                    if (hStatus.IsAlive && !hStatus.IsInvincible)
                    {
                        int hunterId = h.Id;
                        // A hunter with no reply is added to orderList; one that replied with
                        // false is added to sortList; a reply of true removes it from both lists.
                        int index = responseList.FindIndex(p => p.Value1 == hunterId);
                        if (index < 0)
                        {
                            //未応答
                            orderList.Add(hunterId);
                        }
                        else if (!responseList[index].Value2)
                        {
                            //捕獲失敗応答
                            sortList.Add(hunterId);
                        }
                    }
                }

                // No reply is still pending, so the targets are only the hunters that replied
                // false, in random order, and this list may be empty.
                if (orderList.Count == 0)
                {
                    //全応答受領、又は全員が捕獲失敗応答だった。
                    var capNotice = battleMaster.Enqueue<HunterCapturedResponse>();
                    capNotice.AttackerId = monster.Id;
                    ShuffleList(sortList);
                    capNotice.SetTargetIds(sortList.ToArray());
                }
                else if (Time.time - captureStartTime >= rules.captureLimitTime)
                {
                    //応答制限時間を超過した場合、未応答のハンターを先頭にし、
                    //捕獲失敗応答を行ってるハンターをその後ろに並べる。
                    ShuffleList(sortList);
                    // After the time limit, silent hunters come first in random order, then the
                    // hunters that replied false; for example, silent {3, 5} and false {2} give 5,
                    // 3, 2 or 3, 5, 2.
                    ShuffleList(orderList);
                    orderList.AddRange(sortList);

                    //未応答ハンター中の捕獲対象ハンターが優先的に指定される。
                    var capNotice = battleMaster.Enqueue<HunterCapturedResponse>();
                    capNotice.AttackerId = monster.Id;
                    capNotice.SetTargetIds(orderList.ToArray());
                }
            }

            monster.CheckCondGuardAction(battleMaster, actionParam);
        }

        public void OnCaptureResponse(int id, bool isGuard)
        {
            //応答リストに登録する。
            if (responseList.FindIndex(p => p.Value1 == id) < 0)
            {
                // A second reply from the same id is ignored, so a hunter's first answer stands.
                responseList.Add(new Tuple<int, bool>(id, isGuard));
            }
        }

        public void OnCaptureSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets,
                                     SimJsonMonsterActionParamData actionParam)
        {
            // The targets and action data pass through to the follow-up success state.
            monster.SetState(battleMaster, redirectMethodName + "Success", new object[] { targets, actionParam });
        }

        public void OnCaptureFailure(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            monster.SetState(battleMaster, redirectMethodName + "Failure", new object[] { actionParam });
        }

        protected override void OnChangeSequence(BattleMaster battleMaster, Monster monster, int phase)
        {
            // The capture effect starts whenever the sequence enters phase C or C_lp.
            switch ((SequentialMotion)phase)
            {
                case SequentialMotion.C:
                case SequentialMotion.C_lp:
                    monster.Effector.EffBeginCapture(battleMaster, monster);
                    break;
            }
        }

        void ShuffleList(List<int> list)
        {
            // Each position is swapped with a random position chosen from the whole list; an empty
            // or one-item list is left as it is.
            for (var i = 0; i < list.Count; i++)
            {
                var j = UnityEngine.Random.Range(0, list.Count);
                var temp = list[i];
                list[i] = list[j];
                list[j] = temp;
            }
        }
    }
}
