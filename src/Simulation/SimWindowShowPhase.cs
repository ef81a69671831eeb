namespace Simulation
{
	/// <summary>
	/// The show argument of a window's view: the SimWindowChangeType the window manager passes.
	/// </summary>
	public enum SimWindowShowPhase
	{
		Open = SimWindowChangeType.Open,
	}
}
