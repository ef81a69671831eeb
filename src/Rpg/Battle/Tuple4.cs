/*
 * Holds four values of any types, set once by the constructor and read through Value1 to Value4.
 */
namespace Rpg.Battle
{
	/// <summary>
	/// Four values kept together.
	/// </summary>
	public class Tuple<T1, T2, T3, T4>
	{
		public T1 Value1 { get; private set; }
		public T2 Value2 { get; private set; }
		public T3 Value3 { get; private set; }
		public T4 Value4 { get; private set; }

		public Tuple(T1 value1, T2 value2, T3 value3, T4 value4)
		{
			Value1 = value1;
			Value2 = value2;
			Value3 = value3;
			Value4 = value4;
		}
	}
}
