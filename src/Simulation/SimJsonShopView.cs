/*
 * View response with res, stat and msg, which starts empty.
 */
namespace Simulation {
public class SimJsonShopView {
	public string msg = string.Empty;
	public int res;
	public int stat;
}
}
