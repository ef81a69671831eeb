/*
 * Two integer fields, effect_type and price, both starting at 0.
 */
namespace Simulation {
public class SimJsonShopItemBaseData {
	public int effect_type;
	public int price;
}
}
