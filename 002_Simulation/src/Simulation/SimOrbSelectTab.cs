namespace Simulation
{
	/// <summary>
	/// The list a SimOrbSelectView builds (its type): 2 the orbs that fit a gear slot, compared with
	/// the orb in it (1, the orbs to sell, is SimIconUtil.SceneKind.OrbDelivery).
	/// </summary>
	public enum SimOrbSelectTab
	{
		OrbChange	= 2,
	}
}
