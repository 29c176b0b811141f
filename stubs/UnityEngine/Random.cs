// Stand-in for the Unity engine: Random (seedable, as in the engine).
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random s_Random = new System.Random();

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}

		public static int seed
		{
			set { InitState(value); }
		}

		public static float value
		{
			get { return (float)s_Random.NextDouble(); }
		}

		public static float Range(float min, float max)
		{
			return min + (float)s_Random.NextDouble() * (max - min);
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : s_Random.Next(min, max);
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float a = Range(0f, Mathf.PI * 2f);
				float r = Mathf.Sqrt(value);
				return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r);
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
				{
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				}
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
