/*
 * Drives a monster's attacks from ordered attack lists. Each ControlAction call works out which
 * order, and which step in it, runs next and passes both to SetAttackAction. The fields keep state
 * between frames. isFirstTime forces a fresh order pick on the first call. actionEndTime records
 * when the monster regained attack input. isUpdateTime marks that this time was recorded and is
 * cleared once the call reaches its end. The RestartAction and OrderRestart flags on the status
 * are read and cleared here.
 */
using UnityEngine;

namespace Rpg.Battle.Activity
{
	public class MonsterActivity
	{
		private float actionEndTime;
		private bool isUpdateTime;
		private bool isFirstTime = true;

		// 共通のアクション ////////////////////////////

		// アイドルアクション
		public void IdleAction( BattleMaster battleMaster, Monster monster )
		{
		}

		// AIが操作するアクション、Enter
		public void ControlActionEnter( BattleMaster battleMaster, Monster monster )
		{
		}

		// AIが操作するアクション
		public void ControlAction( BattleMaster battleMaster, Monster monster )
		{
			// デバッグ機能
			if( RpgDebugFlag.GetFlag( RpgDebugFlagType.AIMonsterActivityOff ) )
			{
				return;
			}
			if( TutorialFlag.GetFlag( TutorialFlagType.AIMonsterActivityOff ) )
			{
				return;
			}

			MonsterStatus status = monster.Status;
			Rpg.Battle.Data.OrderAttackData orderAttackData = status.OrderAttackData;
			int orderAttackId = status.OrderAttackId;
			int orderAttackCount = status.OrderAttackCount;
			Simulation.SimJsonMonsterActionOrderParamData orderParam = orderAttackData.GetActionOrderParam( orderAttackId, orderAttackCount );
			// Keeps the action type of the step that ran last, so a repeat of the same action can
			// be skipped further down.
			int beforeActionType = (orderParam != null) ? orderParam.actionType : 0; // 0はAI不調用のactionType

			if( isFirstTime || (status.NowActionPolicy & MonsterStatus.ActionPolicy.RestartAction) != 0 ) // 初回か最初からの再開なら
			{
				// Cleared at once, so the next call takes the normal path.
				status.NowActionPolicy &= ~MonsterStatus.ActionPolicy.RestartAction;
				int nextOrderId = monster.SelectOrderAttack();
				if( isFirstTime || orderAttackId != nextOrderId ) // 初回か別のオーダーに移るなら
				{
					orderAttackId = nextOrderId;
					orderAttackCount = 0;
				}
				else // 同じオーダーの再開なら
				{
					// The same order resumes at its restart point, not at step 0.
					orderAttackCount = status.OrderAttackData.GetRestartPoint( orderAttackId );
				}
				isFirstTime = false;
			}
			else // 通常呼び出しなら
			{
				// 攻撃終了の瞬間を判定して、
				if( !isUpdateTime && (status.NowCapability & MonsterStatus.Capability.AttackInput) != 0 )
				{
					// オーダー途中で攻撃の間隔を取ったら、
					actionEndTime = Time.time;
					isUpdateTime = true;
				}
				// オーダー途中で攻撃の間隔を取っている間、または攻撃不能なら再抽選は行わない
				if( !isUpdateTime || (status.NowCapability & MonsterStatus.Capability.Attack) == 0 )
				{
					return;
				}

				// オーダー終了時の間隔調整
				orderParam = orderAttackData.GetActionOrderParam( orderAttackId, orderAttackCount );
				// A negative interval, or a sudden-attack debug or tutorial flag, skips the wait.
				// For example, interval 2 with input regained at time 10 allows no new step before
				// time 12.
				if( orderParam != null && orderParam.interval >= 0 && !RpgDebugFlag.GetFlag( RpgDebugFlagType.MonsterSuddenAttack ) && !TutorialFlag.GetFlag( TutorialFlagType.MonsterSuddenAttack ) )
				{
					if( Time.time - actionEndTime < orderParam.interval )
					{
						return;
					}
				}

				// もし別のオーダーの途中で止まっていたら、別のオーダーを再抽選
				int nextOrderId = monster.SelectOrderAttack();
				// A different order starts at step 0. The same order either jumps to its restart
				// point or moves one step on.
				if( orderAttackId != nextOrderId )
				{
					orderAttackId = nextOrderId;
					orderAttackCount = 0;
				}
				else if( (status.NowActionPolicy & MonsterStatus.ActionPolicy.OrderRestart) != 0 ) // OrderRestartなら、かならず最初からのオーダーにする
				{
					orderAttackCount = orderAttackData.GetRestartPoint( orderAttackId );
				}
				else
				{
					orderAttackCount = orderAttackData.GetNextCount( orderAttackId, orderAttackCount );
				}
				status.NowActionPolicy &= ~MonsterStatus.ActionPolicy.OrderRestart;
			}

			// 前乱数の値取得
			orderParam = orderAttackData.GetActionOrderParam( orderAttackId, orderAttackCount );
			if( orderParam != null && orderParam.actionType == beforeActionType )
			{
				Simulation.SimJsonMonsterActionParamData actionParam = orderAttackData.GetActionParam( beforeActionType );
				// The repeat is skipped only when bit 0 of permission is set. The count then moves
				// one more step and that step's param is loaded.
				if( actionParam != null && (actionParam.permission & 0x01) != 0 )
				{
					// 攻撃したことが有り、かつ前回と同じ攻撃ならcountを１つ増やす
					orderAttackCount = orderAttackData.GetNextCount( orderAttackId, orderAttackCount );
					orderParam = orderAttackData.GetActionOrderParam( orderAttackId, orderAttackCount );
				}
			}

			// 次行動を設定
			if( orderParam != null )
			{
				// With no param for the final step, no action is set. isUpdateTime is still
				// cleared, so the next wait starts from the next AttackInput.
				monster.SetAttackAction( orderAttackId, orderAttackCount );
			}
			isUpdateTime = false;
		}
	}
}
