/*
 * Response fields for GuildCancel; numbers default to 0 and msg to empty.
 */
namespace Simulation {
	public class SimJsonGuildCancel {
		public int	res;
		public	string	msg = string.Empty;
		public int	stat;
	}
}
