/*
 * One value, NormalView = 0, which is also the default.
 */
namespace Simulation
{
	public enum SimGuildShopScrollType
	{
		NormalView
	}
}
