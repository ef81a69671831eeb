/*
 * Offers the same continuous attack entry points as the bow state, but every body is empty, so
 * calls change nothing and no state is kept. Unlike the bow version, OnContinuousEndEnter returns
 * void here instead of an Action.
 */
using System;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle.State
{
    public class CannonContinuousState
    {
        //コンストラクタ
        public CannonContinuousState()
        {

        }


        //初期値
        public void OnContinuousBeginEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
        }


        public void OnContinuousBegin(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
        }


        public void OnContinuousEnter(BattleMaster battleMaster, Hunter hunter)
        {
        }


        public void OnContinuous(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public void OnContinuousEndEnter(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public void OnContinuousEnd(BattleMaster battleMaster, Hunter hunter)
        {
        }
    }
}
