/*
 * Plain data holder with int and long fields, two strings initialised to empty, and an item_list
 * array that starts at zero length.
 */
namespace Simulation
{
    public class SimJsonGuildShopCatalog
    {
        public int goods_id;
        public int category;
        public int price;
        public int bought;
        public int limit;
        public long start;
        public long end;
        public string title = string.Empty;
        public string text = string.Empty;
        public SimJsonGuildShopItem[] item_list = new SimJsonGuildShopItem[0];
    }
}
