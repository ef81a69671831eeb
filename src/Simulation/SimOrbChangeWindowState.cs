namespace Simulation
{
	/// <summary>
	/// The input phases of SimOrbChangeWindow, in order: callbacks added, waiting for a press, callbacks
	/// removed while the sort dialog runs, back from the sort dialog.
	/// </summary>
	public enum SimOrbChangeWindowState
	{
		CallBackAdd,
		WaitInput,
		CallBackRemove,
		WaitChangeSort,
	}
}
