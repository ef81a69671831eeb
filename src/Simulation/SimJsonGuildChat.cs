/*
 * One chat entry; putTime is the only long field, and the other numbers are int.
 */
namespace Simulation {
	public class SimJsonGuildChat {
		public int	id;
		public long	putTime;
		public int	userId;
		public	string	userName = string.Empty;
		public	string	message = string.Empty;
	}
}
