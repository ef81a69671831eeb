/*
 * Fades the shared screen to black over DefaultTime or the given seconds.
 */
namespace DRAROTEC
{
	/// <summary>
	/// 暗転シーケンス.
	/// </summary>
	public class SysSeqFadeBlack : SysSeqFade
	{
		public SysSeqFadeBlack() : this(DefaultTime)
		{
		}

		public SysSeqFadeBlack(float time) : base(1.0f, time)
		{
		}
	}
}
