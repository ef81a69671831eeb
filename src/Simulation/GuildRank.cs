namespace Simulation
{
	/// <summary>
	/// A guild member's role (SimJsonGuildMemberData.role), as GameDef.GUILD_ROLE_*. The guild hall
	/// only tells a master that they cannot leave.
	/// </summary>
	public enum GuildRank
	{
		MASTER = GameDef.GUILD_ROLE_MASTER
	}
}
