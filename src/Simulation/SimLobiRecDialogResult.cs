/*
 * None = 0, Cancel = 1, Record = 2, RecordMic = 3.
 */
namespace Simulation
{
	public enum SimLobiRecDialogResult
	{
		None,
		Cancel,
		Record,
		RecordMic
	}
}
