/*
 * Lets the computer control a hunter by building RpgOperationInfo values and sending them through
 * the base class's DecideAction, the same path player input takes. Monster warnings arrive through
 * OnNoticeBeforeMonsterAttack and OnNoticeFinishMonsterAttack, which set guardMode and start the
 * guardTime countdown. ControlAction ticks that timer every frame and rolls a guard mode once less
 * than one second is left. It then sends at most one operation per frame, checking in this order:
 * join a gear burst, keep or release an SP charge, guard, lower the guard, counter, own gear
 * burst, combo attack. A single operation field is shared; each Do method overwrites it and
 * returns true when it filled it in.
 */
using System;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle.Activity
{
	public class NPCHunterActivity : HunterActivity
	{
		// ガードモード
		private enum GuardMode
		{
			None,		// ガードしない
			Prepare,	// ガード判定の準備
			Guard,		// ガード
			JustGuard,	// ジャストガード
			Counter,	// カウンター
		}

		// ガードモード
		private GuardMode	guardMode;

		// 時間
		private float		guardTime;
		
		// 打ち切り
		private int			biAttackCount;

		// SP攻撃
		private bool		isSpAttack;

		// 操作情報
		private RpgOperationInfo operation = new RpgOperationInfo();


		// プレイヤーが操作するアクション、Enter
		public override void ControlActionEnter( BattleMaster battleMaster, Hunter hunter )
		{
			guardMode = GuardMode.None;
			guardTime = 0;
			biAttackCount = 0;
			isSpAttack = false;
		}

		// プレイヤーが操作するアクション
		public override void ControlAction( BattleMaster battleMaster, Hunter hunter )
		{
			// デバッグ機能
			if( RpgDebugFlag.GetFlag( RpgDebugFlagType.AIHunterActivityOff ) )
			{
				return;
			}

			// The player's Auto press still goes through DecideAction, so auto battle can be
			// turned off while this class is in control.
			if( RpgOperationRecognize.operation.type == RpgOperationType.Auto )
			{
				// 自動戦闘をOFFにする
				DecideAction( battleMaster, hunter, RpgOperationRecognize.operation );
				return;
			}

			Data.BattleRules rules = Data.BattleRules.Instance;
			HunterStatus status = hunter.Status;
			BattleWeapon weaponType = status.Profile.option.weaponType;

			// 逃亡したら
			bool isMonsterCanAttack = (battleMaster.MonsterCommon.IsAlive && battleMaster.MonsterCommon.NowEscapePhase < MonsterCommonStatus.EscapePhase.Escaping);
			if( !isMonsterCanAttack )
			{
				guardMode = GuardMode.None;
			}

			// 予約タイマーの更新
			if( guardTime > 0 )
			{
				guardTime -= Time.deltaTime;
			}

			// ガードを準備する
			if( guardMode == GuardMode.Prepare && guardTime < 1.0f )
			{
				DecideGuardMode( battleMaster, hunter );
			}

			// 追加攻撃
			if( DoCombineGearBurst() )
			{
				if( isSpAttack )
				{
					// 溜め攻撃を解除する
					isSpAttack = false;
					operation.type = RpgOperationType.Release;
					operation.buttonNo = 2;
				}
				else if( (status.NowCapability & HunterStatus.Capability.AttackInput) == 0 )
				{
					// 出来れば何もせずにギアバーストを発動させたいが
					operation.type = RpgOperationType.None;
					operation.buttonNo = 0;
				}
				DecideAction( battleMaster, hunter, operation );
				return;
			}

			// SP溜め攻撃中か？
			if( isSpAttack )
			{
				// SP溜まり判定が抜けたらSP攻撃をキャンセル
				bool isContinuable = (status.BiAttackIndex.Value1 > 0 && (weaponType == BattleWeapon.Sword || weaponType == BattleWeapon.Hammer));
				if( !isMonsterCanAttack || !isContinuable || guardMode != GuardMode.None )
				{
					isSpAttack = false;
					operation.type = RpgOperationType.Release;
					operation.buttonNo = 2;
					DecideAction( battleMaster, hunter, operation );
				}
				return;
			}

			// ジャストガードを待っている状態か？
			if( guardMode == GuardMode.JustGuard && !status.IsGuard )
			{
				// 受付時間内に入ったら処理を受け付ける
				if( guardTime <= (rules.justGuardAcceptTime + Time.deltaTime) )
				{
					if( DoGuard() )
					{
						// Switching to Guard lets the next branch press guard again if the guard
						// drops.
						guardMode = GuardMode.Guard;
						DecideAction( battleMaster, hunter, operation );
					}
				}
			}
			// ガードを待っている状態か
			else if( guardMode == GuardMode.Guard && !status.IsGuard )
			{
				if( DoGuard() )
				{
					DecideAction( battleMaster, hunter, operation );
				}
			}
			// ガードを解除するのを待っている状態か？
			else if( guardMode == GuardMode.None && guardTime <= 0f && status.IsGuard )
			{
				// A None operation reaches DecideAction's default case, which lowers the guard
				// once the countdown has run out.
				operation.type = RpgOperationType.None;
				operation.buttonNo = 0;
				DecideAction( battleMaster, hunter, operation );
			}
			// 攻撃可能か？
			else if( isMonsterCanAttack && (status.NowCapability & HunterStatus.Capability.AttackInput) != 0 )
			{
				// 三角割り込みを待っている状態か？
				if( guardMode == GuardMode.Counter )
				{
					// Counter mode waits until 0.5 seconds are left, then starts an SP attack.
					if( guardTime <= 0.5f && DoSpAttack() )
					{
						DecideAction( battleMaster, hunter, operation );
					}
				}
				// 攻撃を行う
				else if( DoGearBurst( battleMaster, hunter ) || DoBiAttack( hunter ) )
				{
					DecideAction( battleMaster, hunter, operation );
				}
			}
		}

		// モンスターが攻撃する予兆を感知した
		public void OnNoticeBeforeMonsterAttack( float attackTime )
		{
			switch( guardMode )
			{
			case GuardMode.None:
			case GuardMode.Prepare:
				// A new warning starts or restarts preparation with the new attack time.
				guardMode = GuardMode.Prepare;
				guardTime = attackTime;
				break;

			case GuardMode.JustGuard:
			case GuardMode.Counter:
				// The mode is kept and only the countdown is moved.
				guardTime = attackTime;
				break;

			case GuardMode.Guard:
				guardMode = GuardMode.None;
				// The guard plan is dropped, but the countdown runs one second past the attack, so
				// the guard is not lowered until then.
				guardTime = attackTime + 1f;
				break;
			}
		}

		// モンスターが攻撃する予兆を終了した
		public void OnNoticeFinishMonsterAttack ()
		{
			guardMode = GuardMode.None;
		}

		// ガードモードを決定する（ガードしない・ガード・ジャストガード・カウンター）
		private void DecideGuardMode( BattleMaster battleMaster, Hunter hunter )
		{
			HunterStatus status = hunter.Status;
			Data.BattleRules rules = Data.BattleRules.Instance;
			BattleContext context = BattleContext.Instance;

			BattleWeapon weaponType = hunter.Status.Profile.option.weaponType;
			if( weaponType == BattleWeapon.Lance )
			{
				// カウンター判定
				if( IsInvokeCounter( status.Life * 100 / status.MaxLife, UnityEngine.Random.Range( 1, 100 ), rules.npcCounterRules ) )
				{
					guardMode = GuardMode.Counter;
					guardTime = 10f;
					return;
				}
			}

			// ガード成功判定
			int guardRate = rules.npcNormalGuardLimit[2]
							+ context.JustGuardSuccessNum * rules.plyJGSuccess[1]
							+ context.GuardSuccessNum * rules.plyNGSuccess[1]
							+ context.GuardFailureNum * rules.plyGuardFailure[1];
			guardRate = Mathf.Clamp( guardRate, rules.npcNormalGuardLimit[1], rules.npcNormalGuardLimit[0] );
			if( UnityEngine.Random.Range( 1, 100 ) <= guardRate )
			{
				// JustGuard判定
				int justGuardRate = rules.npcJustGuardLimit[2]
									+ context.JustGuardSuccessNum * rules.plyJGSuccess[0]
									+ context.GuardSuccessNum * rules.plyNGSuccess[0]
									+ context.GuardFailureNum * rules.plyGuardFailure[0];
				justGuardRate = Mathf.Clamp( justGuardRate, rules.npcJustGuardLimit[1], rules.npcJustGuardLimit[0] );
				if( UnityEngine.Random.Range( 1, 100 ) <= justGuardRate )
				{
					guardMode = GuardMode.JustGuard;
					guardTime = 10f;
				}
				else
				{
					// A plain Guard keeps the guardTime set by the warning.
					guardMode = GuardMode.Guard;
				}
			}
			else
			{
				guardMode = GuardMode.None;
			}
		}

		// ガードを行う
		private bool DoGuard()
		{
			// Always succeeds. DecideAction's Guard case does not read the button number.
			operation.type = RpgOperationType.Guard;
			operation.buttonNo = 0;
			return true;
		}

		// ギアバーストの合流を確認して攻撃を行う
		private bool DoCombineGearBurst()
		{
			// Gear types are checked in enum order, and the first one with a non-negative
			// invokerId, meaning a burst has been started, is joined.
			foreach( GearType gearType in Enum.GetValues( typeof( GearType ) ) )
			{
				BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo( gearType );
				if( combineInfo.invokerId >= 0 )
				{
					// 合流発射
					operation.type = RpgOperationType.GearBurst;
					operation.buttonNo = (int)gearType + 1;
					return true;
				}
			}

			// 合流していないなら、アクションを何も設定しない
			return false;
		}

		// ギアバーストを行う
		private bool DoGearBurst( BattleMaster battleMaster, Hunter hunter )
		{
			HunterStatus status = hunter.Status;

			// SimJsonSetDataのflgからギアバーストを使わない油断プレイヤー
			if( !status.Profile.isNpcGearBurst )
			{
				return false;
			}

			// シール中なら出来ない
			if( hunter.Condition.Check( Hunter.ConditionFactor.Seal ) )
			{
				return false;
			}

			// 最大まで溜まっているギアバーストのうち、優先度の高いものを使う
			int gearBurstPriority = -1;
			foreach( GearType gearType in Enum.GetValues( typeof( GearType ) ) )
			{
				if( status.IsMaxBurstGauge( gearType ) )
				{
					Simulation.SimJsonGearBurstBaseData baseData = status.Profile.GetGearBurstBaseData( gearType );
					int priority = GetGearBurstPriority( battleMaster, hunter, baseData );
					// Strictly greater keeps the first gear found at a given priority. Because
					// GetGearBurstPriority returns 0 for every input, the first full gear in enum
					// order is chosen.
					if( gearBurstPriority < priority )
					{
						operation.type = RpgOperationType.GearBurst;
						operation.buttonNo = (int)gearType + 1;
						gearBurstPriority = priority;
					}
				}
			}
			// The value stays -1 only when no gauge is full, and then operation is left as it was.
			return (gearBurstPriority >= 0);
		}

		// ギアバーストの優先度を取得する
		private int GetGearBurstPriority( BattleMaster battleMaster, Hunter hunter, Simulation.SimJsonGearBurstBaseData baseData )
		{
			return 0;
		}

		// affect効果がdataに含まれているか確認する
		private int GetAffectTargetInGearBurst( Simulation.SimJsonGearBurstBaseData baseData, int affect )
		{
			// Slot 1 is checked before slot 2. The target of the first matching affect id is
			// returned, or -1 when neither matches.
			if( baseData.affect1.affectId == affect )
			{
				return baseData.target1;
			}
			if( baseData.affect2.affectId == affect )
			{
				return baseData.target2;
			}
			return -1;
		}

		// BiAttackを行う
		private bool DoBiAttack( Hunter hunter )
		{
			Data.BattleRules rules = Data.BattleRules.Instance;
			HunterStatus status = hunter.Status;
			int comboIndex = status.BiAttackIndex.Value1;
			int attackIndex = status.BiAttackIndex.Value2;
			if( attackIndex == 0 )
			{
				// Step 0 starts a new combo, so the SP step is rolled again from npcBiAttackMin up
				// to, but not including, the combo's max.
				biAttackCount = UnityEngine.Random.Range( rules.npcBiAttackMin, status.BiAttackData.GetMaxCombo( comboIndex ) );
			}
			bool isSp = (!isSpAttack && comboIndex == 0); // 一撃目はSP不許可
			BattleWeapon weaponType = hunter.Status.Profile.option.weaponType;
			if( weaponType == BattleWeapon.Lance )
			{
				isSp = false;
			}
			// The SP attack is tried only when the step index equals the rolled count; every other
			// step sends a normal button-1 attack.
			if( isSp && attackIndex == biAttackCount )
			{
				return DoSpAttack();
			}

			operation.type = RpgOperationType.Attack;
			operation.buttonNo = 1;
			return true;
		}

		// SP攻撃を行う
		private bool DoSpAttack()
		{
			// Setting isSpAttack makes later frames keep the charge until ControlAction's release
			// conditions are met.
			isSpAttack = true;
			operation.type = RpgOperationType.Attack;
			operation.buttonNo = 2;
			return true;
		}

		// カウンターを発動するか判定する
		private bool IsInvokeCounter( int hp, int roulette, Rpg.Battle.Data.BattleRules.CounterRule[] rules )
		{
			// Rules are checked in array order, and the first whose remainHP is at or above hp
			// decides. For example, hp 30 against remainHP 20 then 50 skips the first rule and
			// uses the second's counterRate. If no rule matches, there is no counter.
			foreach( var rule in rules )
			{
				if( hp <= rule.remainHP )
				{
					return roulette <= rule.counterRate;
				}
			}
			return false;
		}
	}
}
