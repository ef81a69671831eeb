namespace Simulation
{
	/// <summary>
	/// The gear type a select tab shows (SimEquipGearSelectView.Sort): All is 0, the weapon tab takes
	/// every weapon type. OrbChange is the gear select view's no-deck value (99), passed when orbs
	/// are changed.
	/// </summary>
	public enum SimEquipGearSelectTab
	{
		All			= 0,
		Weapon		= GameDef.GEAR_TYPE_W_ALL,
		Head		= GameDef.GEAR_TYPE_G_HEAD,
		Body		= GameDef.GEAR_TYPE_G_BODY,
		Arm			= GameDef.GEAR_TYPE_G_ARM,
		OrbChange	= 99,
	}
}
