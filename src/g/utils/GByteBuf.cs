/*
 * Writes numbers, bools, strings and raw arrays into one byte array and reads them back in the
 * same order. Each Write advances the write offset after Ensure has made room, and each Read
 * advances the read offset after Need has checked that enough written bytes remain.
 */
using System;
using System.Text;

namespace g.utils
{
	/// <summary>
	/// Growable big-endian byte buffer with separate read and write offsets.
	/// Strings are a short byte count followed by UTF-8 bytes; a count of -1 is null.
	/// </summary>
	public class GByteBuf
	{
		/// <summary>
		/// Bytes from index 0 up to m_WriteOffset are data; the rest is spare capacity.
		/// </summary>
		private byte[] m_Data;
		private int m_ReadOffset;
		private int m_WriteOffset;

		public GByteBuf()
		{
			m_Data = new byte[64];
		}

		public GByteBuf(byte[] data)
		{
			// The caller's array is kept, not copied, and counts as fully written, so it can be
			// read at once.
			m_Data = data;
			m_WriteOffset = data.Length;
		}

		public int WriteOffset()
		{
			return m_WriteOffset;
		}

		public int Available()
		{
			return m_WriteOffset - m_ReadOffset;
		}

		private void Ensure(int count)
		{
			if (m_WriteOffset + count > m_Data.Length)
			{
				// With 64 bytes and 60 written, Ensure(8) grows to Max(128, 68) = 128; a 200-byte
				// write after that gives Max(256, 268) = 268.
				Array.Resize(ref m_Data, Math.Max(m_Data.Length * 2, m_WriteOffset + count));
			}
		}

		private void Need(int count)
		{
			// A negative count is refused too, so ReadBytes(-1) fails here instead of moving the
			// read offset.
			if (count < 0 || m_ReadOffset + count > m_WriteOffset)
			{
				throw new IndexOutOfRangeException("GByteBuf: read of " + count + " bytes past the end");
			}
		}

		public void WriteByte(byte value)
		{
			Ensure(1);
			m_Data[m_WriteOffset++] = value;
		}

		public void WriteShort(short value)
		{
			Ensure(2);
			// High byte first: 0x1234 is written as 0x12 then 0x34.
			m_Data[m_WriteOffset++] = (byte)(value >> 8);
			m_Data[m_WriteOffset++] = (byte)value;
		}

		public void WriteInt(int value)
		{
			Ensure(4);
			for (int shift = 24; shift >= 0; shift -= 8)
			{
				m_Data[m_WriteOffset++] = (byte)(value >> shift);
			}
		}

		public void WriteLong(long value)
		{
			Ensure(8);
			for (int shift = 56; shift >= 0; shift -= 8)
			{
				m_Data[m_WriteOffset++] = (byte)(value >> shift);
			}
		}

		public void WriteFloat(float value)
		{
			// The float's raw bits are stored, so ReadFloat returns the identical value.
			WriteInt(BitConverter.SingleToInt32Bits(value));
		}

		public void WriteBool(bool value)
		{
			WriteByte(value ? (byte)1 : (byte)0);
		}

		public void WriteString(string value)
		{
			if (value == null)
			{
				WriteShort(-1);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(value);
			// The count is of UTF-8 bytes, not characters, and being a short it holds at most
			// 32767.
			WriteShort((short)bytes.Length);
			WriteBytes(bytes);
		}

		public void WriteBytes(byte[] value)
		{
			Ensure(value.Length);
			Buffer.BlockCopy(value, 0, m_Data, m_WriteOffset, value.Length);
			m_WriteOffset += value.Length;
		}

		public void WriteSBytes(sbyte[] value)
		{
			Ensure(value.Length);
			Buffer.BlockCopy(value, 0, m_Data, m_WriteOffset, value.Length);
			m_WriteOffset += value.Length;
		}

		public byte ReadByte()
		{
			Need(1);
			return m_Data[m_ReadOffset++];
		}

		public short ReadShort()
		{
			Need(2);
			// Bytes 0xFF 0xFE combine to 0xFFFE, which the cast turns into -2.
			short value = (short)((m_Data[m_ReadOffset] << 8) | m_Data[m_ReadOffset + 1]);
			m_ReadOffset += 2;
			return value;
		}

		public int ReadInt()
		{
			Need(4);
			int value = 0;
			for (int i = 0; i < 4; i++)
			{
				value = (value << 8) | m_Data[m_ReadOffset++];
			}
			return value;
		}

		public long ReadLong()
		{
			Need(8);
			long value = 0;
			for (int i = 0; i < 8; i++)
			{
				value = (value << 8) | m_Data[m_ReadOffset++];
			}
			return value;
		}

		public float ReadFloat()
		{
			return BitConverter.Int32BitsToSingle(ReadInt());
		}

		public bool ReadBool()
		{
			return ReadByte() != 0;
		}

		public string ReadString()
		{
			short length = ReadShort();
			// Any negative count, not only -1, reads back as null.
			if (length < 0)
			{
				return null;
			}
			Need(length);
			string value = Encoding.UTF8.GetString(m_Data, m_ReadOffset, length);
			m_ReadOffset += length;
			return value;
		}

		public byte[] ReadBytes(int length)
		{
			Need(length);
			byte[] value = new byte[length];
			Buffer.BlockCopy(m_Data, m_ReadOffset, value, 0, length);
			m_ReadOffset += length;
			return value;
		}

		public sbyte[] ReadSBytes(int length)
		{
			Need(length);
			sbyte[] value = new sbyte[length];
			Buffer.BlockCopy(m_Data, m_ReadOffset, value, 0, length);
			m_ReadOffset += length;
			return value;
		}
	}
}
