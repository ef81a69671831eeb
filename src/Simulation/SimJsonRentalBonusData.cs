/*
 * Holds two integer counts read and written by SimJsonRentalBonusDataSerializer.
 */
namespace Simulation {
	public class SimJsonRentalBonusData {
		public int rentalNum;
		public int rewardNum;
	}
}
