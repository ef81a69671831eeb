namespace Rpg.Battle
{
	/// <summary>
	/// A pair of values. Combo indices (column, row) use Nil, whose row lies before the first one,
	/// so the next index after Nil is (0, 0).
	/// </summary>
	public class Tuple<T1, T2>
	{
		public T1 Value1 { get; private set; }
		public T2 Value2 { get; private set; }

		public Tuple(T1 value1, T2 value2)
		{
			Value1 = value1;
			Value2 = value2;
		}

		/// <summary>
		/// The index pointing at nothing: (0, -1). Only index pairs of int have it.
		/// </summary>
		public static Tuple<T1, T2> Nil
		{
			get { return new Tuple<T1, T2>(default(T1), (T2)(object)(-1)); }
		}

		/// <summary>
		/// Compares by value, so a Nil rebuilt from the ints of a command packet is still Nil.
		/// </summary>
		public bool IsNil
		{
			get { return Equals(Value1, default(T1)) && Equals(Value2, (T2)(object)(-1)); }
		}
	}
}
