/*
 * Shop list response, where the three arrays start empty and isItemBadge stays false when not
 * read.
 */
namespace Simulation {
public class SimJsonShopList {
	public string msg = string.Empty;
	public int res;
	public int stat;
	public SimJsonShopCatalog[] list = new SimJsonShopCatalog[0];
	public SimJsonCpShopBonus[] cpBonusList = new SimJsonCpShopBonus[0];
	public SimJsonBannerData[] banners = new SimJsonBannerData[0];
	public bool isItemBadge;
}
}
