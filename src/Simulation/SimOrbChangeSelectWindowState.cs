namespace Simulation
{
	/// <summary>
	/// The input phases of SimOrbChangeSelectWindow, in order: callbacks added, waiting for a press, callbacks
	/// removed while the sort dialog runs, back from the sort dialog.
	/// </summary>
	public enum SimOrbChangeSelectWindowState
	{
		CallBackAdd,
		WaitInput,
		CallBackRemove,
		WaitChangeSort,
	}
}
