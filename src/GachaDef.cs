// make sure this is synced with ProductService.GachaType in siege.service.product.proto
public class GachaDef
{
	/// <summary>
	/// The draw types are spaced 1000 apart and are not bit flags.
	/// </summary>
	public const int NORMAL = 1000;
	public const int GOLD = 2000;
	public const int EVENT = 3000;
}
