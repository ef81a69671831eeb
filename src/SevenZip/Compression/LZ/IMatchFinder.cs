/*
 * Extends IInWindowStream with sizing via Create, filling a distances array, and skipping
 * positions.
 */
namespace SevenZip.Compression.LZ
{
	internal interface IMatchFinder : IInWindowStream
	{
		void Create(uint historySize, uint keepAddBufferBefore, uint matchMaxLen, uint keepAddBufferAfter);

		uint GetMatches(uint[] distances);

		void Skip(uint num);
	}
}
