/*
 * One catalog entry, where item_list starts empty, not null, and start and end stay long.
 */
namespace Simulation {
public class SimJsonShopCatalog {
	public int goods_id;
	public SimJsonShopItem[] item_list = new SimJsonShopItem[0];
	public int category;
	public int price;
	public int bought;
	public int limit;
	public long start;
	public long end;
	public string title = string.Empty;
	public string text = string.Empty;
}
}
