// Stand-in for the engine's UnityEngine.Random: pseudo-random numbers over System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random random_ = new System.Random();

		// 0.0 to 1.0, both ends included
		public static float value
		{
			get { return (float)(random_.Next(0, 16777217) / 16777216.0); }
		}

		// min included, max included
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// min included, max excluded (min when max <= min)
		public static int Range(int min, int max) { return max <= min ? min : random_.Next(min, max); }
	}
}
