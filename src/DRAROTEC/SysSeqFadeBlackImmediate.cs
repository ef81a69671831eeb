/*
 * Makes the screen black at once; zero time ends on first entry.
 */
namespace DRAROTEC
{
	/// <summary>
	/// 即時暗転シーケンス.
	/// </summary>
	public class SysSeqFadeBlackImmediate : SysSeqFade
	{
		public SysSeqFadeBlackImmediate() : base(1.0f, 0.0f)
		{
		}
	}
}
