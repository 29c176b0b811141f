namespace g.utils
{
	/// <summary>
	/// The battle's one random stream: a 48-bit linear congruential generator, so a seed always
	/// yields the same sequence.
	/// </summary>
	public class GRandom
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long MASK = (1L << 48) - 1;

		private long m_Seed;

		public GRandom(long seed)
		{
			m_Seed = (seed ^ MULTIPLIER) & MASK;
		}

		/// <summary>
		/// A number from min up to but not including max; min when the range is empty.
		/// </summary>
		public int nextInt(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			m_Seed = (m_Seed * MULTIPLIER + 0xBL) & MASK;
			long bits = m_Seed >> 17;
			return min + (int)(bits % (max - min));
		}
	}
}
