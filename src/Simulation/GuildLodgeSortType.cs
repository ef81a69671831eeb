/*
 * Six values, DonationPt = 0 to Lv = 5; Num = 6.
 */
namespace Simulation
{
	public enum GuildLodgeSortType
	{
		DonationPt,
		EventPt,
		ClassType,
		JoinTime,
		Name,
		Lv,
		Num
	}
}
