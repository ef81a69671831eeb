namespace Simulation
{
	// メニューのティッカー文言 ID
	public enum SimMenuMessage
	{
		// クエスト選択 (ジャンル選択画面と同じ文言)
		PickupQuest = TickerDef.QUEST_DECK,
	}
}
