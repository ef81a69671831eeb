/*
 * Maps tutorial scenario script commands onto battle control. The constructor fills a
 * name-to-action table, and Procedure looks up the first token of each script line and wraps the
 * matching action in a command request that carries the whole line; unknown names yield null. Most
 * commands set TutorialFlag values, show or hide guide markers through
 * RpgUIManager.tutorialArrowCtrl, or call BattleMaster, and then finish at once with Done.
 * BattleTrigger instead subscribes to TutorialEventHandler.onTrigger and stays pending until
 * onTrigger_ sees the awaited trigger, and while it waits, interrupts registered by
 * BattleAddInterrupt can send the script to a label. OnDestroy resets the flags and resumes the
 * battle unless the procedure was created as a subroutine.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Simulation;
using DRAROTEC;

namespace Rpg.Battle
{
	//---------------------------------
    // シナリオ処理(チュートリアル)
    //---------------------------------
    public class TutorialScenarioProcedure : SimScenarioProcedure
    {
		//----------------------------------------------------------------------------------------
		// トリガー待ちインターラプト情報
		private class InterruptInfo
		{
			/// <summary>
			/// onTrigger_ is subscribed only while a BattleTrigger wait is active, so an interrupt
			/// can fire only during such a wait, and only for a trigger other than the awaited one.
			/// </summary>
			public TutorialEventTrigger		trigger;
			public string					label;
		}

		/// <summary>
		/// onTrigger_ sets this when the awaited trigger or an interrupt fires, and phase 1 of
		/// cmdBattleTrigger polls it to finish. addTrigger_ resets it to false for each new wait.
		/// </summary>
		bool							triggerd_;
		/// <summary>
		/// Holds the trigger of the current BattleTrigger wait, and keeps its last value after the
		/// wait ends.
		/// </summary>
		TutorialEventTrigger			trigger_;
		/// <summary>
		/// onTrigger_ scans this in insertion order, so when a trigger is listed twice only the
		/// first entry's label is ever used. Only BattleRemoveInterrupt empties it.
		/// </summary>
		List<InterruptInfo>				interrupts_ = new List<InterruptInfo>();
		BattleMaster					battleMaster_;
		// Subroutine spacific member
		bool							isSubroutine_;
		// コマンド関数テーブル作成用
		Dictionary< string, Action >	funcs_ = new Dictionary<string, Action>();


		//-------------------------------------
		// コンストラクタ
		public TutorialScenarioProcedure( SimScenarioExecuter executer, BattleMaster battleMaster, bool isSubroutine=false ) : base( executer )
		{
			battleMaster_ = battleMaster;
			// コマンド関数テーブル作成
			isSubroutine_ = isSubroutine;

			// Keys must match the first token of a script line exactly. Dictionary.Add throws on a
			// duplicate key, so each name can be registered only once.
			funcs_.Add( "BattleTrigger"			,cmdBattleTrigger );
			funcs_.Add( "BattlePause"			,cmdBattlePause );
			funcs_.Add( "BattleResume"			,cmdBattleResume );
			funcs_.Add( "BattleExit"			,cmdBattleExit );
			funcs_.Add( "BattleTutorialButton"	,cmdBattleTutorialButton );
			funcs_.Add( "BattleAIMonsterActivityOff"	,cmdBattleAIMonsterActivityOff );
			funcs_.Add( "BattleAIMonsterActivityOn"		,cmdBattleAIMonsterActivityOn );
			funcs_.Add( "BattleNoDamage"		,cmdBattleNoDamage );
			funcs_.Add( "BattleNoDamageOff"		,cmdBattleNoDamageOff );
			funcs_.Add( "BattleNoDead"			,cmdBattleNoDead );
			funcs_.Add( "BattleArrowShow"		,cmdBattleArrowShow );
			funcs_.Add( "BattleArrowHide"		,cmdBattleArrowHide );
			funcs_.Add( "BattleArrowClear"		,cmdBattleArrowClear );
			funcs_.Add( "BattleAreaShow"		,cmdBattleAreaShow );
			funcs_.Add( "BattleAreaHide"		,cmdBattleAreaHide );
			funcs_.Add( "BattleAreaClear"		,cmdBattleAreaClear );
			funcs_.Add( "BattleLongTapShow"		,cmdBattleLongTapShow );
			funcs_.Add( "BattleLongTapHide"		,cmdBattleLongTapHide );
			funcs_.Add( "BattleLongTapClear"	,cmdBattleLongTapClear );
			funcs_.Add( "BattleButtonClearAll"	,cmdBattleButtonClearAll );
			funcs_.Add( "BattleShowRetire"		,cmdBattleShowRetire );
			funcs_.Add( "BattleGearBurstMax"	,cmdBattleGearBurstMax );
			funcs_.Add( "BattleInfinityCounterOn"	,cmdBattleInfinityCounterOn );
			funcs_.Add( "BattleInfinityCounterOff"	,cmdBattleInfinityCounterOff );
			funcs_.Add( "BattleForceHoldingOn"	,cmdBattleForceHoldingOn );
			funcs_.Add( "BattleForceHoldingOff"	,cmdBattleForceHoldingOff );
			funcs_.Add( "BattleSuddenAttack"	,cmdBattleSuddenAttack );
			funcs_.Add( "BattleSuddenAttackOff"	,cmdBattleSuddenAttackOff );
			// トリガ事前割り込み・チュートリアル限定機能
			funcs_.Add( "BattleAddInterrupt"	,cmdBattleAddInterrupt );
			funcs_.Add( "BattleRemoveInterrupt"	,cmdBattleRemoveInterrupt );

			funcs_.Add( "BattleZeroStun"		,cmdBattleZeroStun );
			funcs_.Add( "BattleDeactivePoison"	,cmdBattleDeactivePoison );
			funcs_.Add( "BattleMaxCombo3On"		,cmdBattleMaxCombo3On );
			funcs_.Add( "BattleMaxCombo3Off"	,cmdBattleMaxCombo3Off );

			funcs_.Add( "BattleTapShow"			,cmdBattleTapShow );
			funcs_.Add( "BattleTapHide"			,cmdBattleTapHide );
			funcs_.Add( "BattleTapClear"		,cmdBattleTapClear );
		}


		//-----------------------------------------------
		// シナリオハンドラのクリア
		protected override void OnDestroy()
		{
			// Only a procedure created with isSubroutine false resets the tutorial flags and
			// resumes the battle, so a pause left by BattlePause does not outlast the scenario. A
			// subroutine leaves both unchanged.
			if ( ! isSubroutine_ )
			{
				TutorialFlag.ClearFlag();
				battleMaster_.Resume();
			}

			base.OnDestroy();
		}


		//---------------------------------------------------------------------------
		// シナリオコマンドの紐ずけ
		// self.funcs_に登録されていないコマンドは無視される（nullが帰ってくる）
		//
		public override SysCommandRequest Procedure( string[] line )
		{
			Action func;
			// line[0] is the command name. The whole array is passed as the single argument, which
			// is why each handler casts args[0] to string[] and reads its first parameter at index
			// 1.
			if ( funcs_.TryGetValue( line[0], out func ) )
			{
				return Command( func, new object[]{ line } );
			}
			return null;
		}

		//-----------------------------------
		// バトルトリガー
		public void cmdBattleTrigger()
		{
			string[] args = (string[])this.args[0];

			// Phase 0 registers the wait. Phase 1 returns without Done until triggerd_ is set,
			// which keeps the command pending; once set, it unsubscribes and finishes.
			switch ( phase )
			{
			case 0:
				// トリガーの登録
				TutorialEventTrigger trigger;
				// Enum.Parse throws for a name that is not a TutorialEventTrigger member; for
				// example, "BattleTrigger Foo" logs Unknown Enum 'Foo'. The command then completes
				// without waiting, and phase stays 0.
				try
				{
					trigger = (TutorialEventTrigger)Enum.Parse( typeof(TutorialEventTrigger), args[1] );
				}
				catch ( Exception )
				{
					SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
					Done();
					break;
				}
			
				addTrigger_( trigger );
				phase ++;
				break;

			case 1:
				if ( ! triggerd_ ) return;

				// トリガーのクリア
				removeTrigger_();
				Done();
				break;
			}
		}

		//--------------------------------
		// バトルトリガーの追加
		//
		private void addTrigger_( TutorialEventTrigger trigger )
		{
			// トリガハンドラ登録
			TutorialEventHandler.onTrigger += onTrigger_;

			// Resetting the flag here stops a result left from an earlier wait from ending this
			// wait immediately.
			trigger_ = trigger;
			triggerd_ = false;
		}

		//--------------------------------
		// バトルトリガーの削除
		//
		private void removeTrigger_()
		{
			// トリガハンドラ登録解除
			TutorialEventHandler.onTrigger -= onTrigger_;
		}

		//--------------------------------
		// バトルトリガーハンドラ
		//
		private void onTrigger_( TutorialEventTrigger trigger )
		{
			// triggerd_ must be set before the two ExecuteCommand calls, because phase 1 of
			// cmdBattleTrigger reads it to unsubscribe and call Done.
			if ( trigger_ == trigger )
			{
				triggerd_ = true;
				ExecuteCommand();
				executer.ExecuteCommand();
				return;
			}
			// These entries are checked only when the trigger is not the awaited one. The first
			// match sets triggerd_, so the pending BattleTrigger finishes on its next run, and
			// then the executer jumps to that entry's label.
			foreach ( InterruptInfo info in interrupts_ )
			{
				if ( info.trigger == trigger )
				{
					triggerd_ = true;
					executer.Goto( info.label );
					return;
				}
			}
		}

		//--- イベントトリガ事前割り込み追加
		public void cmdBattleAddInterrupt()
		{
			string[] args = (string[])this.args[0];

			TutorialEventTrigger eventTrigger;
			try
			{
				// A bad trigger name is logged and nothing is added. args[2] must also be present,
				// because the label is read from it without any check.
				eventTrigger = (TutorialEventTrigger)Enum.Parse( typeof(TutorialEventTrigger), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			// トリガ時に飛び先のラベル位、間違っても重複させるな
			string label = args[2];

			// Entries accumulate across calls. Adding the same trigger twice keeps both entries,
			// but onTrigger_ only ever reaches the first one.
			interrupts_.Add( new InterruptInfo { trigger=eventTrigger, label=label } );
			Done();
		}
		//--- イベントトリガ事前割り込み削除
		public void cmdBattleRemoveInterrupt()
		{
			// Removes every registered interrupt at once; no command removes a single trigger.
			interrupts_.Clear();
			Done();
		}

		public void cmdBattlePause()
		{
			// The battle stays paused until BattleResume runs, or until OnDestroy of a
			// non-subroutine procedure resumes it.
			battleMaster_.Pause();
			Done();
		}
		public void cmdBattleResume()
		{
			battleMaster_.Resume();
			Done();
		}


		//--------------------
		// クエスト中断
		public void cmdBattleExit()
		{
			// Phase 0 starts a fade-to-black sequence and waits on it. Phase 1 runs after that
			// sequence ends and retires the quest.
			switch ( phase )
			{
			case 0:
				WaitSequence( new SysSeqFadeBlack( 0.2f ) );
				phase ++;
				break;

			case 1:
				battleMaster_.Retire();
				Done();
				break;
			}
		}

		//--------------------
		// チュートリアル中断ボタンの設定
		public void cmdBattleTutorialButton()
		{
			string[] args = (string[])this.args[0];

			TutorialSituation situation;
			try
			{
				// An unknown situation name is logged and the button situation stays as it was.
				situation = (TutorialSituation)Enum.Parse( typeof(TutorialSituation), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			TutorialButtonControl.SetSituation( situation );
			Done();
		}

		//--------------------
		// チュートリアルモンスター非活動化オン
		public void cmdBattleAIMonsterActivityOff()
		{
			// AIMonsterActivityOff is a negative flag, so this Off command sets it true and the On
			// command below sets it false.
			TutorialFlag.SetFlag( TutorialFlagType.AIMonsterActivityOff, true );
			Done();
		}
		//--------------------
		// チュートリアルモンスター非活動化オフ
		public void cmdBattleAIMonsterActivityOn()
		{
			TutorialFlag.SetFlag( TutorialFlagType.AIMonsterActivityOff, false );
			Done();
		}


		//--------------------
		// チュートリアルダメージ無効化
		public void cmdBattleNoDamage()
		{
			// NoDamage and MonsterNoDamage are set together here and cleared together in
			// cmdBattleNoDamageOff.
			TutorialFlag.SetFlag( TutorialFlagType.NoDamage, true );
			TutorialFlag.SetFlag( TutorialFlagType.MonsterNoDamage, true );
			Done();
		}
		//--------------------
		// チュートリアルダメージ無効化オフ
		public void cmdBattleNoDamageOff()
		{
			TutorialFlag.SetFlag( TutorialFlagType.NoDamage, false );
			TutorialFlag.SetFlag( TutorialFlagType.MonsterNoDamage, false );
			Done();
		}
		//--------------------
		// チュートリアル死亡無効化
		public void cmdBattleNoDead()
		{
			// No command in this table turns HunterNoDead off again.
			TutorialFlag.SetFlag( TutorialFlagType.HunterNoDead, true );
			Done();
		}

		//--------------------
		// GearBurstを最大状態にする
		public void cmdBattleGearBurstMax()
		{
			// Only hunters whose status reports IsMyOwn are filled. Each of the four gear gauges
			// is set to its own capacity.
			foreach ( Hunter hunter in battleMaster_.HunterList )
			{
				HunterStatus status = hunter.Status;
				if ( status.IsMyOwn )
				{
					status.SetBurstGauge( GearType.Weapon, status.GetBurstCapacity( GearType.Weapon ) );
					status.SetBurstGauge( GearType.Helmet, status.GetBurstCapacity( GearType.Helmet ) );
					status.SetBurstGauge( GearType.Armor, status.GetBurstCapacity( GearType.Armor ) );
					status.SetBurstGauge( GearType.Gauntlet, status.GetBurstCapacity( GearType.Gauntlet ) );
				}
			}
			Done();
		}

		//--------------------
		// 矢印を表示する
		public void cmdBattleArrowShow()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				// This parse-or-log pattern repeats in every marker command that takes a target:
				// an unknown name is logged and the command completes without changing the
				// display.
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.Show( target );
			Done();
		}
		//--------------------
		// 矢印を隠す
		public void cmdBattleArrowHide()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.Hide( target );
			Done();
		}
		//--------------------
		// すべての矢印を隠す
		public void cmdBattleArrowClear()
		{
			RpgUIManager.tutorialArrowCtrl.Clear();
			Done();
		}

		//--------------------
		// エリアを表示する
		public void cmdBattleAreaShow()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			// Areas, long-tap fingers and tap markers are all positioned by TutorialArrowTarget
			// names, the same ones the arrows use.
			RpgUIManager.tutorialArrowCtrl.ShowArea( target );
			Done();
		}
		//--------------------
		// エリアを隠す
		public void cmdBattleAreaHide()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.HideArea( target );
			Done();
		}
		//--------------------
		// すべてのエリアを隠す
		public void cmdBattleAreaClear()
		{
			RpgUIManager.tutorialArrowCtrl.ClearArea();
			Done();
		}

		//--------------------
		// 長押し指を表示する
		public void cmdBattleLongTapShow()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.ShowLongTap( target );
			Done();
		}
		//--------------------
		// 長押し指を隠す
		public void cmdBattleLongTapHide()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.HideLongTap( target );
			Done();
		}
		//--------------------
		// すべての長押し指を隠す
		public void cmdBattleLongTapClear()
		{
			RpgUIManager.tutorialArrowCtrl.ClearLongTap();
			Done();
		}

		//--------------------
		// タップを表示する
		public void cmdBattleTapShow()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.ShowTap( target );
			Done();
		}
		//--------------------
		// タップを隠す
		public void cmdBattleTapHide()
		{
			string[] args = (string[])this.args[0];

			TutorialArrowTarget target;
			try
			{
				target = (TutorialArrowTarget)Enum.Parse( typeof(TutorialArrowTarget), args[1] );
			}
			catch ( Exception )
			{
				SysDebug.LogError( "Unknown Enum '{0}'", args[1] );
				Done();
				return;
			}

			RpgUIManager.tutorialArrowCtrl.HideTap( target );
			Done();
		}
		//--------------------
		// すべてのタップを隠す
		public void cmdBattleTapClear()
		{
			RpgUIManager.tutorialArrowCtrl.ClearTap();
			Done();
		}

		//--------------------
		// すべてのボタンを隠す
		public void cmdBattleButtonClearAll()
		{
			// Resets the button situation to None and clears all four marker kinds (arrows, areas,
			// long-tap fingers and taps) in one command.
			TutorialButtonControl.SetSituation( TutorialSituation.None );

			RpgUIManager.tutorialArrowCtrl.Clear();
			RpgUIManager.tutorialArrowCtrl.ClearArea();
			RpgUIManager.tutorialArrowCtrl.ClearLongTap();
			RpgUIManager.tutorialArrowCtrl.ClearTap();
			Done();
		}
		//--------------------
		// 撤退ボタンを表示
		public void cmdBattleShowRetire()
		{
			RpgUIManager.tutorialArrowCtrl.ShowRetire();
			Done();
		}

		//--------------------
		// 無限カウンタ
		public void cmdBattleInfinityCounterOn()
		{
			TutorialFlag.SetFlag( TutorialFlagType.InfinityCounter, true );
			Done();
		}
		public void cmdBattleInfinityCounterOff()
		{
			TutorialFlag.SetFlag( TutorialFlagType.InfinityCounter, false );
			Done();
		}

		//--------------------
		// 怯み無効化
		public void cmdBattleForceHoldingOn()
		{
			TutorialFlag.SetFlag( TutorialFlagType.ForceHolding, true );
			Done();
		}
		public void cmdBattleForceHoldingOff()
		{
			TutorialFlag.SetFlag( TutorialFlagType.ForceHolding, false );
			Done();
		}
		//--------------------
		// モンスター奇襲
		public void cmdBattleSuddenAttack()
		{
			TutorialFlag.SetFlag( TutorialFlagType.MonsterSuddenAttack, true );
			Done();
		}
		public void cmdBattleSuddenAttackOff()
		{
			TutorialFlag.SetFlag( TutorialFlagType.MonsterSuddenAttack, false );
			Done();
		}


		//--------------------
		// スタン無効
		public void cmdBattleZeroStun()
		{
			// Zeroes both the battle's shared monster stun rate and the stun value in the stage
			// info display.
			battleMaster_.MonsterCommon.StunRate = 0;
			RpgUIManager.stageInfo.Stun = 0;
			Done();
		}

		//--------------------
		// 毒を弱体化
		public void cmdBattleDeactivePoison()
		{
			// Only monsters in MonsterList at the time of the call are affected; a monster added
			// later keeps its poison condition.
			foreach ( Monster monster in battleMaster_.MonsterList )
			{
				monster.Condition.Deactivate( Monster.ConditionFactor.Poison );
			}
			Done();
		}

		//--------------------
		// ハンターの出撃コンボを3に固定
		public void cmdBattleMaxCombo3On()
		{
			TutorialFlag.SetFlag( TutorialFlagType.MaxCombo3, true );
			Done();
		}
		public void cmdBattleMaxCombo3Off()
		{
			// Clears the flag with ResetFlag, unlike the other Off commands, which use SetFlag
			// with false.
			TutorialFlag.ResetFlag( TutorialFlagType.MaxCombo3 );
			Done();
		}

    }

}
