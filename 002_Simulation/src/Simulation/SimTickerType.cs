namespace Simulation
{
	/// <summary>
	/// ティッカーID (SimCtrlTicker.Setup). The ticker table of the game base data gives no names; the
	/// option list's id is taken as the unused one before the option sound window's 10006.
	/// </summary>
	public static class SimTickerType
	{
		public const int Option = 10005;
	}
}
