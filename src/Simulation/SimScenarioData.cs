namespace Simulation
{
	/// <summary>
	/// １セットのシナリオ記述データを保持
	/// </summary>
	public class SimScenarioData
	{
		/// <summary>
		/// Each row is one scenario line split into tokens; the first token is a label, a marker or
		/// empty for speech.
		/// </summary>
		public string[][]			lines;
	}
}
