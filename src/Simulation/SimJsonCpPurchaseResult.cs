/*
 * Holds the three CP counts a purchase call returns, as plain integers.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonCpPurchaseResult {
		//!	APIで獲得したCP(課金)
		public  int		add_cp_buy;
		//!	APIで獲得したCP(無料)
		public  int		add_cp_free;
		//!	保有CP
		public  int		total_cp;
	}
}
