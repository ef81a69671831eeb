/*
 * Drives the battle scene from start to finish. Start creates an inner sequence and turns off NGUI
 * multi-touch, remembering the old setting so OnDestroy can restore it. Update polls the sequence
 * and, once it finishes, destroys it and loads the SimRoot scene. The inner sequence runs in
 * order: debug menu and asset bundle setup, an optional debug weapon picker, the battle itself,
 * and then a battle-detail report to the server that is resent until it succeeds. When the inner
 * sequence is torn down, it disconnects the negotiator and hides the debug display.
 */
using UnityEngine;

using DRAROTEC;

using Simulation;

namespace Rpg.Battle
{
	/// <summary>
	/// 戦闘のメイン
	/// </summary>
    public class SeqBattleMain : MonoBehaviour
    {
        private InnerSequence sequence;

		// ハンティングゲームがマルチタッチ非対応なので無効
		private UICamera cachedUICamera = null;
		private bool storeMultiTouchState = false;

        void Start()
        {
            sequence = new InnerSequence(this);

			// Only the current NGUI event handler camera is changed; if there is none, nothing is
			// stored and OnDestroy restores nothing.
			cachedUICamera = UICamera.eventHandler;
			if( cachedUICamera != null )
			{
				storeMultiTouchState		= cachedUICamera.allowMultiTouch;
				cachedUICamera.allowMultiTouch	= false;
				SysDebug.Log( string.Format( "[{0}] MultiTouch : {1} > {2}", cachedUICamera.name, storeMultiTouchState, cachedUICamera.allowMultiTouch ) );
			}
		}

        void Update()
        {
            if (sequence.request.isDone)
            {
                sequence.Destroy();
                Application.LoadLevel("SimRoot");
            }
        }

        void OnDestroy()
        {
			if (cachedUICamera != null)
			{
				SysDebug.Log( string.Format( "[{0}] MultiTouch : {1} > {2}", cachedUICamera.name, cachedUICamera.allowMultiTouch, storeMultiTouchState ) );
				cachedUICamera.allowMultiTouch	= storeMultiTouchState;
			}

			//---音ファイル開放
			SysAudioClipManager.ReleaseAcbFile( "Battle" );
            sequence.Destroy();
        }

        /// <summary>
        /// シーケンサ内部クラス
        /// </summary>
        private class InnerSequence : SysSequenceBase
        {
            /// <summary>
            /// Used only to parent the battle play sequence under this behaviour's transform.
            /// </summary>
            SeqBattleMain main;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="main">メインBehavior</param>
            public InnerSequence(SeqBattleMain main)
                : base()
            {
                this.main = main;
            }

			protected override void OnDestroy ()
			{
				SysSingletonBase<RpgNegotiator>.instance.Disconnect();
				SysDebugDisplayManager.show = false;
			}

            protected override void cmdEntry()
            {
				switch( phase )
				{
					case 0:
						Rpg.Battle.Debug.DebugMenu.Initialize();
						WaitSequence(new RpgSeqSetupAssetBundle());
						phase ++;
						break;
					case 1:
						// The debug weapon picker runs only in single play with the
						// DebugBattleSequence flag on; otherwise phase 1 moves straight on.
						if( ! SysSingletonBase<RpgNegotiator>.instance.IsMultiPlay && RpgDebugFlag.GetFlag( RpgDebugFlagType.DebugBattleSequence ) )
						{
							WaitSequence( new SeqBattleJoin() );
						}
						phase ++;
                        break;
					case 2:
						WaitSequence( new SeqBattlePlay( main.transform ) );
						phase ++;
						break;
                    // Sends the battle statistics that BattleContext gathered during play as the
                    // battle detail report.
                    case 3:
                        // エビデンス送信
                        WaitSequence(new SimSeqHttpRequestBattleDetail()
                        {
                            order   = BattleContext.Instance.MyOwnRank,
                            comboMax= BattleContext.Instance.MaxChainComboCount,
                            mAttack = BattleContext.Instance.MonsterAttackedNum,
                            guard   = BattleContext.Instance.GuardSuccessNum,
                            justGuard   = BattleContext.Instance.JustGuardSuccessNum,
                            dmgMax  = BattleContext.Instance.MaxApplyDamage,
                            stun    = BattleContext.Instance.MonsterStunNum,
                            gbJoin  = BattleContext.Instance.JoinedCombineGearBurstNum,
                            counter = BattleContext.Instance.CounterSuccessNum
                        });
                        phase++;
                        break;
                    // There is no retry count, so a send that keeps failing holds the sequence in
                    // this loop until one succeeds.
                    case 4:
                        // On failure the flow returns to phase 3, which sends the report
                        // again.
                        if (SimHttpUtil.IsFail(lastRequest))
                        {
                            // アプリペースで続行希望
                            phase = 3;
                        }
                        else
                        {
                            // A successful send moves on to phase 5, which ends the sequence and
                            // lets Update load SimRoot.
                            phase++;
                        }
                        break;
                    case 5:
						Done( null );
						break;
                }
            }
        }
    }
}
