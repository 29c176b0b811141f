/*
 * Base of the protocol records: it tracks which fields are set in a bitmap and writes primitive,
 * array, time and embedded-record values in the form the records' read methods expect. A subclass
 * setter calls mark, write emits the bitmap through writeStamps and then only the marked fields,
 * and read replaces the bitmap with readStamps before reading those same fields back in the same
 * order.
 */
using System;
using System.Collections.Generic;
using g.utils;

namespace g.net
{
	/// <summary>
	/// Base of every protocol record: a presence bit per field id (1..maxFid), written as a bitmap
	/// ahead of the marked fields.
	/// </summary>
	public abstract class GProtocolClass
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1);

		private byte[] m_Stamps;

		public abstract void read(GByteBuf buf);

		public abstract void write(GByteBuf buf);

		public abstract int maxFid();

		public abstract int cid();

		private byte[] Stamps()
		{
			if (m_Stamps == null)
			{
				// Allocated on first use with one bit per field id: maxFid 1 gives 1 byte, maxFid
				// 9 gives 2.
				m_Stamps = new byte[(maxFid() + 7) / 8];
			}
			return m_Stamps;
		}

		protected void mark(int fid)
		{
			// Field ids start at 1: id 10 lands in byte 1, bit 1.
			Stamps()[(fid - 1) >> 3] |= (byte)(1 << ((fid - 1) & 7));
		}

		public bool isMark(int fid)
		{
			return (Stamps()[(fid - 1) >> 3] & (1 << ((fid - 1) & 7))) != 0;
		}

		protected void resetmark(int fid)
		{
			Stamps()[(fid - 1) >> 3] &= (byte)~(1 << ((fid - 1) & 7));
		}

		protected void readStamps(GByteBuf buf)
		{
			// Takes exactly as many bytes as this type's bitmap, so writer and reader must agree
			// on maxFid.
			m_Stamps = buf.ReadBytes(Stamps().Length);
		}

		protected void writeStamps(GByteBuf buf)
		{
			buf.WriteBytes(Stamps());
		}

		/// <summary>
		/// Reads the null flag written ahead of an embedded record.
		/// </summary>
		protected bool isNullGProtocolClass(GByteBuf buf)
		{
			return !buf.ReadBool();
		}

		protected void basicWrite(GByteBuf buf, int value)
		{
			// Smallest form with a size tag: 100 goes as tag 1 and one byte, 300 as tag 2 and a
			// short, 70000 as tag 4 and an int; the records' readers switch on that tag.
			if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
			{
				buf.WriteByte(1);
				buf.WriteByte((byte)value);
			}
			else if (value >= short.MinValue && value <= short.MaxValue)
			{
				buf.WriteByte(2);
				buf.WriteShort((short)value);
			}
			else
			{
				buf.WriteByte(4);
				buf.WriteInt(value);
			}
		}

		protected void basicWrite(GByteBuf buf, long value)
		{
			if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
			{
				buf.WriteByte(1);
				buf.WriteByte((byte)value);
			}
			else if (value >= short.MinValue && value <= short.MaxValue)
			{
				buf.WriteByte(2);
				buf.WriteShort((short)value);
			}
			else if (value >= int.MinValue && value <= int.MaxValue)
			{
				// Unlike the int overload, a long in int range is tagged 3.
				buf.WriteByte(3);
				buf.WriteInt((int)value);
			}
			else
			{
				buf.WriteByte(8);
				buf.WriteLong(value);
			}
		}

		protected void basicWrite(GByteBuf buf, short value)
		{
			buf.WriteShort(value);
		}

		protected void basicWrite(GByteBuf buf, byte value)
		{
			buf.WriteByte(value);
		}

		protected void basicWrite(GByteBuf buf, sbyte value)
		{
			buf.WriteByte((byte)value);
		}

		protected void basicWrite(GByteBuf buf, bool value)
		{
			buf.WriteBool(value);
		}

		protected void basicWrite(GByteBuf buf, float value)
		{
			buf.WriteFloat(value);
		}

		protected void basicWrite(GByteBuf buf, string value)
		{
			buf.WriteString(value);
		}

		protected void basicWrite(GByteBuf buf, byte[] value)
		{
			if (value == null)
			{
				// Null and an empty array both go as length 0 and read back alike.
				buf.WriteShort(0);
				return;
			}
			buf.WriteShort((short)value.Length);
			buf.WriteBytes(value);
		}

		protected void basicWrite(GByteBuf buf, sbyte[] value)
		{
			if (value == null)
			{
				buf.WriteShort(0);
				return;
			}
			buf.WriteShort((short)value.Length);
			buf.WriteSBytes(value);
		}

		/// <summary>
		/// Whole seconds since 1970 without GProtocolFactory.OffsetMillisecond, which the readers add.
		/// </summary>
		protected void basicWrite(GByteBuf buf, DateTime value)
		{
			DateTime utc = value.AddMilliseconds(-com.tellaren.legend.net.protocol.GProtocolFactory.OffsetMillisecond);
			// Floor rounds down, so a time 0.5 s before the epoch writes -1 rather than 0.
			buf.WriteInt((int)Math.Floor((utc - Epoch).TotalSeconds));
		}

		protected void basicWrite(GByteBuf buf, GProtocolClass value)
		{
			// Presence flag, then the fields; no class id is written, so the reader must already
			// know the type.
			buf.WriteBool(value != null);
			if (value != null)
			{
				value.write(buf);
			}
		}

		protected void basicWrite<T>(GByteBuf buf, List<T> list) where T : GProtocolClass
		{
			if (list == null)
			{
				buf.WriteShort(0);
				return;
			}
			// Count as a short, then each item with its own presence flag.
			buf.WriteShort((short)list.Count);
			foreach (T item in list)
			{
				basicWrite(buf, (GProtocolClass)item);
			}
		}
	}
}
