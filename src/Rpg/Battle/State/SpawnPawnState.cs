/*
 * Monster state that, on entry, sets the monster's capability to Attack and starts a sequential
 * motion. On each tick it keeps playing that motion until the motion reports completion, then
 * returns the monster to OnIdle.
 */
using UnityEngine;

using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle.State
{
	/// <summary>
	/// モンスター状態：お供を連続生成
	/// </summary>
	public class SpawnPawnState : MonsterStateBase
	{
		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------
		public SpawnPawnState()
		{
		}

		public void OnSpawnPawnEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			monsterStatus.NowCapability = MonsterStatus.Capability.Attack;

			this.InitSequentialMotion(battleMaster, monster, actionParam);
		}

		public void OnSpawnPawn(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			// A false result ends both the sequence and the state.
			if (! this.PlaySequentialMotion(battleMaster, monster, actionParam))
			{
				monster.SetState(battleMaster, "OnIdle");
			}
		}
	}

}
