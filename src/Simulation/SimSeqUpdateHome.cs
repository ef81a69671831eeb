/*
 * Fetches the home data for the current account and spreads it into SimParamManager and the UI.
 * Phase 0 records the real time and sends the request. Phase 1 restarts from phase 0 on failure.
 * Otherwise it gives SysTime the server time and the measured round trip, stores the home data,
 * and finds the player's own entry in the friend list. Each optional reward or notice is copied
 * only when present. It then applies user params to the UI, sets the ticker texts, resets the
 * recovery timers and sets SysLobiRec's account name.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimSeqUpdateHome : SysSequenceBase
    {
		/// <summary>
		/// Real time when the request was sent. For example, a request sent at 12.0 s and answered
		/// at 12.5 s passes 0.5 s as the response time.
		/// </summary>
		float realTime_;

		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqUpdateHome() : base()
		{
		}
		
		protected override void OnDestroy()
		{
		}
		
		
		/// <summary>
		/// エントリー
		/// </summary>
		protected override void cmdEntry()
		{
			switch(phase)
			{
				case 0:
					realTime_ = SysTime.realtimeSinceStartup;
					WaitSequence(new SimSeqHttpRequestHome(){potato=SysAccount.accountId});
					phase++;
					break;
					
				case 1:
					if(SimHttpUtil.IsFail(lastRequest))
					{
						phase = 0;
					}
					else
					{
						SimJsonHome jsonHome = (SimJsonHome)lastRequest.result;
						SysTime.AddResponseTime(jsonHome.systemInfo.realTime, SysTime.realtimeSinceStartup - realTime_);
						SysDebug.Log("[Time]{0}", SysTime.GetDateTime());

						SimParamManager.jsonHome = jsonHome;
						// The player's own data is the friendList entry whose userId equals
						// userParam.userId. It is null when none matches.
						SimParamManager.jsonPlayerData = SysArrayExtension.Find<SimJsonPlayerData>(jsonHome.friendList, p => p.userId == jsonHome.userParam.userId);
						SysDebug.VerifyNotNull(SimParamManager.jsonPlayerData);

						// These guards assign only when data is present. When it is absent,
						// earlier SimParamManager values are kept, not cleared.
						if(SimParamManager.jsonHome.userParam.newDegrees.Length > 0)
						{
							SimParamManager.newDegrees = jsonHome.userParam.newDegrees;
						}

						if(SimParamManager.jsonHome.loginBonus != null)
						{
							SimParamManager.loginBonus = SimParamManager.jsonHome.loginBonus;
						}

						if(SimParamManager.jsonHome.rentalBonus.rewardNum > 0)
						{
							SimParamManager.rentalBonus = SimParamManager.jsonHome.rentalBonus;
						}

						if(SimParamManager.jsonHome.userParam.monsterpediaReward.Length > 0)
						{
							SimParamManager.monpediaReward = SimParamManager.jsonHome.userParam.monsterpediaReward;
						}

						if(SimParamManager.jsonHome.rankingReward.rankReward.Length > 0)
						{
							SimParamManager.rankingReward = SimParamManager.jsonHome.rankingReward;
						}

						// isRankingEventResultInfo is only ever set to true here, never reset.
						if(SimParamManager.jsonHome.rankingReward.rank != 0)
						{
							SimParamManager.isRankingEventResultInfo = true;
						}

						//イベント報酬が受け取りたい、もしくは新規イベントがないかを知るためのミッションオープンシナリオのチェックと()最新のイベント新聞開始時にシナリオチェックを行う）
						if (!SysStringExtension.IsNullOrEmpty(SimParamManager.jsonHome.eventMissionOpenScenario))
						{
							// Scenario names are appended to lists, so each successful update can
							// add another entry.
							SimParamManager.eventMissionOpenScenario.Add (SimParamManager.jsonHome.eventMissionOpenScenario);
						}

						if (SimParamManager.jsonHome.info)
						{
							SimParamManager.info = SimParamManager.jsonHome.info;
						}

						if (!SysStringExtension.IsNullOrEmpty(SimParamManager.jsonHome.infoScenario))
						{
							SimParamManager.eventNewsScenario.Add (SimParamManager.jsonHome.infoScenario);
						}

						SimUserParamUtil.ApplyToUI();
						SimUIManager.ticker.texts = jsonHome.tickers;
						
						//時間リセット
						SimRecoveryTimeManager.Reset();

						// Falls back to userParam.name when no matching friend entry was found.
						SysLobiRec.accountBaseName = SimParamManager.jsonPlayerData != null ? SimParamManager.jsonPlayerData.name : SimParamManager.jsonHome.userParam.name;
						Done(null);
					}
					break;
			}
		}
    }
}
