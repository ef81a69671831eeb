/*
 * Picks a monster's attack for when it is downed, by weighted lottery over the actions registered
 * with AddAction. Only the responsible monster draws, and it enqueues the chosen action type as a
 * MonsterDownAttack command.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Rpg.Battle.Command;


namespace Rpg.Battle.State
{
    /// <summary>
    /// ダウン時の攻撃専用ステート。
    /// </summary>
    public class DownAttackState
    {
        /// <summary>
        /// Cached weights in the order of actionList; they are rebuilt only when the cache is
        /// missing or shorter than the list.
        /// </summary>
        int[] rates;

        List<Tuple<int, int>> actionList = new List<Tuple<int, int>>();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DownAttackState()
        {
        }

        public void AddAction(int actionType, int actionRate)
        {
            actionList.Add(new Tuple<int, int>(actionType, actionRate));
        }

        public void OnDownEnter(BattleMaster battleMaster, Monster monster)
        {
            if (monster.Status.IsResponsible)
            {
                if (rates == null || rates.Length < actionList.Count)
                {
                    // The weights are the second value of each action; for example, entries (1,
                    // 30) and (4, 70) give weights {30, 70}.
                    rates = actionList.Select(p => p.Value2).ToArray();
                }
                // 抽選処理

                int actionIndex = battleMaster.Judgment.SelectWithRoulette(rates);

                var orderMsg = battleMaster.Enqueue<MonsterDownAttack>();
                orderMsg.Id = monster.Id;
                // A negative lottery result sends action type 0.
                orderMsg.Action = actionIndex >= 0 ? actionList[actionIndex].Value1 : 0;
            }
        }

        public void OnDown(BattleMaster battleMaster, Monster monster)
        {
        }
    }
}
