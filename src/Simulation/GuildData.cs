/*
 * Plain data for a guild and its shop's equipment items: each item's name, effect type and amount,
 * purchase type and price.
 */
namespace Simulation
{
	public class GuildData
	{
		public GuildEquipmentItem[] mGuildShopEquipmentItemList;
	}

	public class GuildEquipmentItem
	{
		public string mName;
		public GUILD_EFFECT_TYPE mEffectType;
		public int mEffectNum;
		public GUILD_BUY_TYPE mBuyType;
		public int mPrice;
	}
}
