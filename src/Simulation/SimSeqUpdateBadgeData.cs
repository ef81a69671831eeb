/*
 * Fetches badge info from the server and stores it in SimParamManager. Phase 0 runs a reward check
 * only when no tutorial is pending, and phase 1 sends the badge request. Phase 2 restarts from
 * phase 0 on failure. Otherwise it stores the data, resets the badge timer and calls
 * SimParamManager.OnBadgeData.
 */
using DRAROTEC;

namespace Simulation
{
    /**
     * バッジ情報をアップデート
     */
    public class SimSeqUpdateBadgeData : SysSequenceBase
    {
		private SimJsonBadgeData badgeData_;

		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqUpdateBadgeData() : base()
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
					// リワードの確認
					if (SimParamManager.jsonLoginData.nextTutorialId == 0)
					{
						WaitSequence(new SimSeqRewardCheck());
					}
					phase ++;
					break;

				case 1:
					// バッジ情報の通信
					WaitSequence(new SimSeqHttpRequestBadgeInfo());
					phase ++;
					break;

				case 2:
					if(SimHttpUtil.IsFail(lastRequest))
					{
						// A failure restarts the whole sequence, so the reward check can run
						// again.
						phase = 0;
					}
					else
					{
						badgeData_ = ((SimJsonBadgeInfo)lastRequest.result).badgeData;
						// While a tutorial is pending, the server's data is replaced by a new
						// object. It keeps only missionNo and sets freeTime to 315360000.
						if (SimParamManager.jsonLoginData.nextTutorialId != 0)
						{
						
							//ミッション受け取り件数がない場合
							SimJsonBadgeData test = new SimJsonBadgeData ();
							test.freeTime = 315360000;
							test.missionNo = badgeData_.missionNo;
							badgeData_ = test;
						}
						goto case 100;
					}
					break;

				case 100:
					phase = 100;
					SimParamManager.jsonBadgeData = badgeData_;
					SimRecoveryTimeManager.ResetBadge ();
					SimParamManager.OnBadgeData ();
					Done(null);
					break;
			}
		}
    }
}
