/*
 * Clears the screen at once; zero time ends on first entry.
 */
namespace DRAROTEC
{
	/// <summary>
	/// 即時明転シーケンス.
	/// </summary>
	public class SysSeqFadeClearImmediate : SysSeqFade
	{
		public SysSeqFadeClearImmediate() : base(0.0f, 0.0f)
		{
		}
	}
}
