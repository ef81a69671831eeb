namespace Simulation
{
	/// <summary>
	/// ティッカーID (SimCtrlTicker.Setup), from TickerDef: the option list is the option top screen.
	/// </summary>
	public static class SimTickerType
	{
		public const int Option = TickerDef.OPTION_TOP;
	}
}
