/*
 * Pop holds the TickerDef ids for the quest and multi-quest screens.
 */
namespace Simulation
{
	// ティッカー支援
	public class SimTickerUtil
	{
		// 画面を開いた時のティッカーID (TickerDef)
		public class Pop
		{
			public const int Quest		= TickerDef.QUEST_ROOM;
			public const int MultiQuest	= TickerDef.QUEST_URL_MULTI;
		}
	}
}
