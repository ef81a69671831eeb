namespace Simulation
{
	/// <summary>
	/// A guild member's role (SimJsonGuildMemberData.role). Only role 1, the master, may appoint
	/// or dismiss, and the member list sorts the master first.
	/// </summary>
	public enum GuildRank
	{
		MASTER = 1
	}
}
