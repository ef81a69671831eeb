/*
 * Response fields for GuildChatPut: res, msg and stat only.
 */
namespace Simulation {
	public class SimJsonGuildChatPut {
		public int	res;
		public	string	msg = string.Empty;
		public int	stat;
	}
}
