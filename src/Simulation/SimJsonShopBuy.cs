/*
 * ShopBuy response data, where msg and effect_msg start empty, not null.
 */
namespace Simulation {
public class SimJsonShopBuy {
	public string msg = string.Empty;
	public int res;
	public int stat;
	public string effect_msg = string.Empty;
	public int old_val;
	public int new_val;
}
}
