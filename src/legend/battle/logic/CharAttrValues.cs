/*
 * Stores values in an int array with one slot per enum member, read and written through the enum,
 * and can take all values from another set at once.
 */
using System;

namespace legend.battle.logic
{
	/// <summary>
	/// One number per CharAttrType.
	/// </summary>
	public class CharAttrValues
	{
		private int[] m_Values = new int[Enum.GetValues(typeof(CharAttrType)).Length];

		public int this[CharAttrType type]
		{
			// The enum value is used directly as the array index, so a value outside 0 to count-1
			// throws IndexOutOfRangeException.
			get { return m_Values[(int)type]; }
			set { m_Values[(int)type] = value; }
		}

		public void CopyFrom(CharAttrValues other)
		{
			// Copies the elements, so later changes to other do not show up here.
			Array.Copy(other.m_Values, m_Values, m_Values.Length);
		}
	}
}
