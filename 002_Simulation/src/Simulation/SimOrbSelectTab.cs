namespace Simulation
{
	/// <summary>
	/// The list a SimOrbSelectView builds (its type): 1 the orbs to sell, 2 the orbs that fit a gear
	/// slot, compared with the orb in it.
	/// </summary>
	public enum SimOrbSelectTab
	{
		OrbDelivery	= 1,
		OrbChange	= 2,
	}
}
