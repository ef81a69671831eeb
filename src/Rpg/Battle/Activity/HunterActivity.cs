/*
 * Turns one hunter's input into battle actions. IdleAction and ControlAction read the shared
 * RpgOperationRecognize.operation and pass it to DecideAction. DecideAction checks the status
 * capability flags and the combo table before it asks the hunter to attack, start or join a gear
 * burst, guard, or switch auto battle. ResetAction runs when the hunter enters idle: it discards
 * committed actions, drops the guard and sends a made-up Release for the current combo button
 * through the same path. After each decision, DecideAction may end a hammer's continuous attack
 * and shows or hides the gear-burst panel. Subclasses override the Control methods and feed their
 * own operations into DecideAction.
 */
namespace Rpg.Battle.Activity
{
	public class HunterActivity
	{
		// 共通のアクション ////////////////////////////

		// アイドルアクション、Enter
		public void IdleActionEnter( BattleMaster battleMaster, Hunter hunter )
		{
			// Entering idle clears every pending input state, including actions that are already
			// committed.
			ResetAction( battleMaster, hunter );
		}

		// アイドルアクション
		public void IdleAction( BattleMaster battleMaster, Hunter hunter )
		{
			// Idle still calls this, so a long tap on a gear-burst button shows the panel even
			// while the hunter cannot act.
			DispGearBurstInfo( battleMaster, hunter, RpgOperationRecognize.operation );
		}

		// プレイヤーが操作するアクション、Enter
		public virtual void ControlActionEnter( BattleMaster battleMaster, Hunter hunter )
		{
		}

		// プレイヤーが操作するアクション
		public virtual void ControlAction( BattleMaster battleMaster, Hunter hunter )
		{
			DecideAction( battleMaster, hunter, RpgOperationRecognize.operation );
		}

		// コントロールの初期化
		public void ResetAction( BattleMaster battleMaster, Hunter hunter )
		{
			hunter.ClearCommitAction(); // この場合に限って、コミット済みのアクションも破棄する
			OnUnGuard( hunter );

			// Builds a Release for the button that the current combo step uses, so DecideAction
			// handles it like a real lifted finger. With no combo step or no param data, nothing
			// is sent.
			var biAttackData = hunter.Status.BiAttackData;
			Rpg.Battle.Data.BiAttackData.ComboInfo comboInfo = biAttackData.GetCombo( hunter.Status.BiAttackIndex );
			Rpg.Battle.Data.BiAttackData.ParamInfo paramInfo = (comboInfo != null) ? biAttackData.GetParam( comboInfo.actionType ) : null;
			if( paramInfo != null )
			{
				var operation = new RpgOperationInfo { type = RpgOperationType.Release, buttonNo = paramInfo.buttonNo };
				DecideAction( battleMaster, hunter, operation );
			}

			// Cleared after the Release is sent, because a Release of button 1 leaves IsSpPress as
			// it was.
			hunter.Status.IsSpPress = false;
		}

		// プレイヤーの入力によりアクションを決定
		protected void DecideAction( BattleMaster battleMaster, Hunter hunter, RpgOperationInfo operation )
		{
			HunterStatus status = hunter.Status;
			switch( operation.type )
			{
			case RpgOperationType.Release:
				// Only releasing button 2 ends the SP press. Once the press ends, CheckDiscontinue
				// can run further down.
				if( operation.buttonNo == 2 )
				{
					status.IsSpPress = false;
				}
				break;
			case RpgOperationType.Attack:
				if( operation.buttonNo == 2 )
				{
					status.IsSpPress = true;
				}
				// Either Attack or AttackInput is enough, so a press during an attack can queue
				// the next combo step.
				if( (status.NowCapability & (HunterStatus.Capability.Attack | HunterStatus.Capability.AttackInput)) != 0 )
				{
					Rpg.Battle.Data.BiAttackData biAttackData = status.BiAttackData;
					// Picks the next step from the current index, the pressed button, rarity level
					// and orb level. A nil result means there is no follow-up, so the press is
					// ignored.
					Tuple<int, int> index = biAttackData.GetNextIndex( status.BiAttackIndex, operation.buttonNo, status.RarityLv, status.OrbLv );
					if( index.IsNil )
					{
						return;
					}
					Rpg.Battle.Data.BiAttackData.ComboInfo comboInfo = biAttackData.GetCombo( index );
					Rpg.Battle.Data.BiAttackData.ParamInfo paramInfo = (comboInfo != null) ? biAttackData.GetParam( comboInfo.actionType ) : null;
					// The chosen step must belong to the pressed button; otherwise the press is
					// dropped.
					if( paramInfo == null || operation.buttonNo != paramInfo.buttonNo )
					{
						return;
					}

					// タップ攻撃ならSP溜まり具合をチェック
					if( operation.buttonNo == 2 && !battleMaster.Judgment.IsEnableSpAttack( status.FirstComboCount ) )
					{
						return;
					}

					// The step's input type decides how the hunter commits it. Touch and unknown
					// types become a plain attack.
					switch( paramInfo.inputType )
					{
					case Rpg.Battle.Data.BiAttackData.InputType.Counter:
						hunter.SetCounterAction( index );
						break;
					case Rpg.Battle.Data.BiAttackData.InputType.Holding:
						hunter.SetHoldingAction( index );
						break;
					// Continuousは自分で終了しないから、Continuous中に次の攻撃で再選択したら、その時点でContinuousを抜けてしまう。
					case Rpg.Battle.Data.BiAttackData.InputType.Continuous:
						hunter.SetContinuousBeginAction( index );
						break;
					case Rpg.Battle.Data.BiAttackData.InputType.Touch:
					default:
						// チュートリアルではMaxComboが3回目以降は、ボタンを押してもMaxComboのモーションにならずに、停止中のモーションにしたい。
						if( TutorialFlag.GetFlag( TutorialFlagType.MaxCombo3 ) && operation.buttonNo == 1
							&& hunter.Status.ComboCount >= 2 )
						{
							// Leaving here skips SetAttackAction, so the press is used up and no
							// new action starts.
							break;
						}
						hunter.SetAttackAction( index );
						break;
					}
				}
				break;
			case RpgOperationType.GearBurst:
				if( (status.NowCapability & (HunterStatus.Capability.Attack | HunterStatus.Capability.AttackInput)) != 0 )
				{
					// Gear buttons count from 1, so button 1 maps to GearType value 0.
					GearType gearType = (GearType)(operation.buttonNo - 1);

					// ジョイン判定か？
					BattleContext.CombineInfo combineInfo = BattleContext.Instance.GetCombineInfo( gearType );
					// A negative invokerId means no burst is running for this gear, so the hunter
					// starts one only with a full gauge. Otherwise the hunter joins the running
					// burst whatever its own gauge holds.
					if( combineInfo.invokerId < 0 )
					{
						// ゲージが貯まっているならギアバースト開始
						if( status.IsMaxBurstGauge( gearType ) )
						{
							Simulation.SimJsonGearBurstBaseData baseData = status.Profile.GetGearBurstBaseData( gearType );
							GearBurstInvokeType burstType = (battleMaster.Judgment.IsEnableCombineGearBurst( baseData ) ) ?
								GearBurstInvokeType.Combine : GearBurstInvokeType.Normal;
							hunter.SetGearBurstAction( gearType, burstType );
						}
					}
					else
					{
						hunter.SetGearBurstAction( gearType, GearBurstInvokeType.Join );
					}
				}
				break;
			case RpgOperationType.Guard:
				if( (status.NowCapability & (HunterStatus.Capability.Defence | HunterStatus.Capability.DefenceInput)) != 0 ) // 防御中でなければ
				{
					if( !hunter.Status.IsGuard )
					{
						hunter.SetGuardAction( true );
					}
				}
				// Any guard press also ends the SP press.
				status.IsSpPress = false;
				break;
			case RpgOperationType.Auto:
				// 自動戦闘
				if( hunter == battleMaster.MyOwnHunter )
				{
					if( !battleMaster.isAutoBattle )
					{
						// 自動戦闘を開始する
						hunter.Status.Profile.isNpcGearBurst = true;
						hunter.AddComponent( new NPCHunterActivity() );
						hunter.SetActivity( battleMaster, "ControlAction" );
						battleMaster.isAutoBattle = true;
					}
					else
					{
						// 自動戦闘を終了する
						hunter.RemoveComponent<NPCHunterActivity>();
						hunter.SetActivity( battleMaster, "ControlAction" );
						battleMaster.isAutoBattle = false;
					}
				}
				break;
			default:
				// Every other operation type, None included, lowers a Guard-type guard. The NPC
				// logic uses this to release its guard.
				OnUnGuard( hunter );
				break;
			}
			if( !(status.IsSpPress) )
			{
				// Runs after every operation, not only Release, whenever SP is not held.
				CheckDiscontinue( battleMaster, hunter );
			}

			// ギアバーストの参照コマンド
			DispGearBurstInfo( battleMaster, hunter, operation );
		}

		// Unガード
		private void OnUnGuard( Hunter hunter )
		{
			HunterStatus status = hunter.Status;
			// Only the Guard defence type holds a guard that must be lowered here; other types are
			// left as they are.
			switch( status.Profile.option.defenceType )
			{
			case DefenceType.Guard:
				if( status.IsGuard )
				{
					hunter.SetGuardAction( false );
				}
				break;
			}
		}

		// 長押し攻撃の終了をチェック
		private void CheckDiscontinue( BattleMaster battleMaster, Hunter hunter )
		{
			HunterStatus status = hunter.Status;
			switch( status.Profile.option.weaponType )
			{
			case BattleWeapon.Hammer:
				// 攻撃入力が継続中なら
				if( (status.NowCapability & HunterStatus.Capability.ContinuousInput) != 0 )
				{
					// Tutorial
					if( !TutorialFlag.GetFlag( TutorialFlagType.ForceHolding ) )
					{
						hunter.SetContinuousEndAction();
					}
				}
				break;
			}
		}

		private void DispGearBurstInfo( BattleMaster battleMaster, Hunter hunter, RpgOperationInfo operation )
		{
			if( hunter.Status.IsMyOwn )
			{
				// longTapGearBurstButton counts from 1 like buttonNo. A value of 0 or less hides
				// the panel, so for the local hunter any operation without a long tap closes it.
				if( operation.longTapGearBurstButton > 0 )
				{
					RpgUIManager.gearBurstInfo.Show( battleMaster, hunter, (GearType)(operation.longTapGearBurstButton - 1) );
				}
				else
				{
					RpgUIManager.gearBurstInfo.Hide();
				}
			}
		}
	}
}
