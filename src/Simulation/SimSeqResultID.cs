namespace Simulation
{
	/// <summary>
	/// The result of a dialog sequence: the number of the pressed button (see SimDialogResult).
	/// </summary>
	public enum SimSeqResultID
	{
		Cancel	= SimDialogResult.No,
		Yes		= SimDialogResult.Yes,
		Custom2	= SimDialogResult.Button2,
	}
}
