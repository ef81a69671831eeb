/*
 * Chat fetch response: status fields plus guildChatList, which is an empty array until it is
 * filled.
 */
namespace Simulation {
	public class SimJsonGuildChatGet {
		public int	res;
		public	string	msg = string.Empty;
		public int	stat;
		public SimJsonGuildChat[]	guildChatList = new SimJsonGuildChat[0];
	}
}
