namespace Simulation
{
	/// <summary>
	/// ティッカーID (SimCtrlTicker.Setup). The ticker table of the game base data gives no names; the
	/// option list's id is taken as the unused one before the option sound window's 10006.
	/// </summary>
	public static class SimTickerType
	{
		public const int Option = 10005;
		// Equip screens: the ids beside the numbers their neighbouring screens use (equip detail 10032,
		// strength 10035-10037, arousal finish 10041, orb generate 10044, orb change select 10045).
		public const int Help = 10033;
		public const int StrengthenReinforcement = 10034;
		public const int GEAR_ARGUSAL_CHOICE = 10039;
		public const int GEAR_ARGUSAL_CONFIRMATION = 10040;
		public const int OrbGenerateSelect = 10043;
		public const int OrbGearDetail = 10046;
	}
}
