/*
 * Requests deck data and stores it in SimParamManager.jsonDeckDatas. Each failure sends the
 * request again from phase 0, with no retry limit.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimSeqUpdateDeckData : SysSequenceBase
    {
		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqUpdateDeckData() : base()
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
					WaitSequence(new SimSeqHttpRequestGetDeckData());
					phase++;
					break;
					
				case 1:
                    if(SimHttpUtil.IsFail(lastRequest))
					{
						phase = 0;
					}
					else
					{
						// Assumes the request result is a SimJsonGetDeckData.
						SimParamManager.jsonDeckDatas = ((SimJsonGetDeckData)lastRequest.result).deckData;
						Done(null);
					}
					break;
			}
		}
    }
}
