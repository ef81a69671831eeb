/*
 * Sixteen values, None = 0 through BgReference = 15, with no count member.
 */
namespace Simulation
{
	public enum SimBGType
	{
		None,
		Bg,
		BgEquip,
		BgShop,
		BgGachaTop,
		BgGacha01,
		BgGacha02,
		BgGacha03,
		BgGacha04,
		BgGacha05,
		BgGacha06,
		BgGacha07,
		CompeBg,
		BgResult,
		BgMedalExchange,
		BgReference
	}
}
