/*
 * Host = 1, Guest = 2; the default 0 has no name.
 */
namespace Simulation
{
	public enum SimQuestKeywordInputType
	{
		Host = 1,
		Guest
	}
}
