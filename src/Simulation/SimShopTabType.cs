/*
 * Rainbow = 0, Item = 1; Num = 2.
 */
namespace Simulation
{
	public enum SimShopTabType
	{
		Rainbow,
		Item,
		Num
	}
}
