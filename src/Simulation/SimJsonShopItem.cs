/*
 * One item entry, where type starts empty and id and val start at 0.
 */
namespace Simulation {
public class SimJsonShopItem {
	public string type = string.Empty;
	public int id;
	public int val;
}
}
