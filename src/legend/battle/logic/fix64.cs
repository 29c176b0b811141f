/*
 * Stores the value as a long scaled by 2^32. Adding, subtracting and comparing work on the raw
 * longs directly, while multiplying and dividing widen to Int128 and shift by 32 to keep the
 * scale.
 */
using System;

namespace legend.battle.logic
{
	/// <summary>
	/// Q32.32 fixed point, so the same battle gives the same numbers on every machine.
	/// </summary>
	public struct fix64
	{
		private const int FRACTION_BITS = 32;
		private const long ONE = 1L << FRACTION_BITS;

		private long m_Raw;

		private static fix64 FromRaw(long raw)
		{
			fix64 f;
			f.m_Raw = raw;
			return f;
		}

		public static implicit operator fix64(int value)
		{
			// Exact for every int: 3 becomes raw 3 × 2^32.
			return FromRaw((long)value << FRACTION_BITS);
		}

		/// <summary>
		/// Explicit because a long beyond 31 bits loses its top bits in the shift.
		/// </summary>
		public static explicit operator fix64(long value)
		{
			return FromRaw(value << FRACTION_BITS);
		}

		public static explicit operator fix64(float value)
		{
			// Rounds to the nearest raw step of 2^-32: 0.5f gives raw 2^31.
			return FromRaw((long)Math.Round((double)value * ONE));
		}

		public static explicit operator int(fix64 value)
		{
			// Integer division truncates toward zero: 2.75 gives 2 and -2.75 gives -2.
			return (int)(value.m_Raw / ONE);
		}

		public static fix64 operator +(fix64 a, fix64 b)
		{
			return FromRaw(a.m_Raw + b.m_Raw);
		}

		public static fix64 operator -(fix64 a, fix64 b)
		{
			return FromRaw(a.m_Raw - b.m_Raw);
		}

		public static fix64 operator *(fix64 a, fix64 b)
		{
			// The raw product carries 64 fraction bits, and shifting right by 32 restores the
			// scale, flooring: 1.5 × 1.5 gives raw 2.25 × 2^32.
			return FromRaw((long)(((Int128)a.m_Raw * b.m_Raw) >> FRACTION_BITS));
		}

		public static fix64 operator /(fix64 a, fix64 b)
		{
			// Shifting the dividend left first keeps 32 fraction bits in the quotient; a zero
			// divisor throws DivideByZeroException.
			return FromRaw((long)(((Int128)a.m_Raw << FRACTION_BITS) / b.m_Raw));
		}

		public static bool operator <(fix64 a, fix64 b)
		{
			return a.m_Raw < b.m_Raw;
		}

		public static bool operator >(fix64 a, fix64 b)
		{
			return a.m_Raw > b.m_Raw;
		}

		public static bool operator <=(fix64 a, fix64 b)
		{
			return a.m_Raw <= b.m_Raw;
		}

		public static bool operator >=(fix64 a, fix64 b)
		{
			return a.m_Raw >= b.m_Raw;
		}
	}
}
