/*
 * One callback receiving two long sizes, inSize and outSize.
 */
namespace SevenZip
{
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	}
}
