namespace Rpg.Battle
{
	/// <summary>
	/// A pair of values. Nil is the one pair that stands for "no pair": IsNil is true for it alone,
	/// and its values are the defaults of their types.
	/// </summary>
	public class Tuple<T1, T2>
	{
		public static readonly Tuple<T1, T2> Nil = new Tuple<T1, T2>(default(T1), default(T2));

		public Tuple(T1 value1, T2 value2)
		{
			this.Value1 = value1;
			this.Value2 = value2;
		}

		public T1 Value1 { get; private set; }

		public T2 Value2 { get; private set; }

		public bool IsNil
		{
			get { return object.ReferenceEquals(this, Nil); }
		}
	}
}
