/*
 * Fades the shared screen clear over DefaultTime or the given seconds.
 */
namespace DRAROTEC
{
	/// <summary>
	/// 明転シーケンス.
	/// </summary>
	public class SysSeqFadeClear : SysSeqFade
	{
		public SysSeqFadeClear() : this(DefaultTime)
		{
		}

		public SysSeqFadeClear(float time) : base(0.0f, time)
		{
		}
	}
}
