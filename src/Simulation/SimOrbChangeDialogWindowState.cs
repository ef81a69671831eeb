namespace Simulation
{
	/// <summary>
	/// The input phases of SimOrbChangeDialogWindow, in order: callbacks added, waiting for a press,
	/// callbacks removed, waiting for the orb equip request.
	/// </summary>
	public enum SimOrbChangeDialogWindowState
	{
		CallBackAdd,
		Waiting,
		CallBackRemove,
		WaitChangeRequest,
	}
}
