namespace Simulation
{
	/// <summary>
	/// ティッカーID (SimCtrlTicker.Setup). TickerDef has no guild hall entry; the guild hall takes
	/// 10076, the next free value after TickerDef's last block.
	/// </summary>
	public static class SimTickerTextType
	{
		public const int GuildHall = 10076;
	}
}
