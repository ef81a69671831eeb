/*
 * Result fields for GuildBuyBuilding responses, read and written by
 * SimJsonGuildBuyBuildingSerializer.
 */
namespace Simulation {
	public class SimJsonGuildBuyBuilding {
		public int	res;
		public	string	msg = string.Empty;
		public int	stat;
		public	string	effect_msg = string.Empty;
		public int	old_val;
		public int	new_val;
	}
}
