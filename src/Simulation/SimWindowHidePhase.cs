namespace Simulation
{
	/// <summary>
	/// The hide argument of a window's view: the SimWindowChangeType the window manager passes.
	/// </summary>
	public enum SimWindowHidePhase
	{
		Close = SimWindowChangeType.Close,
	}
}
