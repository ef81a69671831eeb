namespace Simulation
{
	/// <summary>
	/// Index into SimParamManager.isSelectMultiMission: the daily mission screen marks entry 1
	/// for the room search multiplay tutorial (mission 10).
	/// </summary>
	public enum MultiMissionType
	{
		Room = 1
	}
}
