namespace Simulation
{
	/// <summary>
	/// The first phase of a window or view command: each command's phase counts up from 0.
	/// </summary>
	public enum SimWindowCommandPhase
	{
		Initialize = 0,
	}
}
