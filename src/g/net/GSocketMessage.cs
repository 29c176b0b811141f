/*
 * Encodes request values into length-prefixed frames and decodes frames read from a stream into
 * boxed values. Each value carries a one-byte tag that selects how its data is read; a record
 * value also carries its class id, which the GPFactory turns into an empty record before that
 * record's own read fills it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using g.utils;

namespace g.net
{
	/// <summary>
	/// What the connection hands out: an event of the connection itself or a reply from the server.
	/// A frame on the wire is [int length][short code][values]; each value is a tag byte and its data.
	/// </summary>
	public abstract class GSocketMessage
	{
		/// <summary>
		/// WriteValue and ReadValue must keep the same number for each type, or frames decode into
		/// the wrong values.
		/// </summary>
		private const byte TAG_NULL = 0;
		private const byte TAG_INT = 1;
		private const byte TAG_LONG = 2;
		private const byte TAG_SHORT = 3;
		private const byte TAG_BYTE = 4;
		private const byte TAG_BOOL = 5;
		private const byte TAG_FLOAT = 6;
		private const byte TAG_STRING = 7;
		private const byte TAG_BYTES = 8;
		private const byte TAG_SBYTES = 9;
		private const byte TAG_RECORD = 10;
		private const byte TAG_RECORD_LIST = 11;
		private const byte TAG_INT_LIST = 12;

		public static byte[] EncodeFrame(short code, object[] values)
		{
			GByteBuf body = new GByteBuf();
			body.WriteShort(code);
			foreach (object value in values)
			{
				WriteValue(body, value);
			}
			GByteBuf frame = new GByteBuf();
			// The body is built first because the frame starts with its byte length, which counts
			// the code and values but not the length field itself; a code alone gives 2.
			frame.WriteInt(body.WriteOffset());
			frame.WriteBytes(body.ReadBytes(body.WriteOffset()));
			return frame.ReadBytes(frame.WriteOffset());
		}

		/// <summary>
		/// Reads one frame from the stream: its code, and its values as the return.
		/// </summary>
		public static List<object> ReadFrame(Stream stream, GPFactory factory, out short code)
		{
			GByteBuf length = new GByteBuf(ReadFully(stream, 4));
			GByteBuf body = new GByteBuf(ReadFully(stream, length.ReadInt()));
			code = body.ReadShort();
			List<object> values = new List<object>();
			// A frame carries no value count; values are read until its body is used up.
			while (body.Available() > 0)
			{
				values.Add(ReadValue(body, factory));
			}
			return values;
		}

		private static byte[] ReadFully(Stream stream, int count)
		{
			byte[] data = new byte[count];
			int done = 0;
			while (done < count)
			{
				// Read may return fewer bytes than asked, so it loops; 0 means the peer closed the
				// stream.
				int read = stream.Read(data, done, count - done);
				if (read <= 0)
				{
					throw new EndOfStreamException("connection closed");
				}
				done += read;
			}
			return data;
		}

		private static void WriteRecord(GByteBuf buf, GProtocolClass record)
		{
			buf.WriteBool(record != null);
			if (record != null)
			{
				// The class id lets ReadRecord ask the factory for the right empty record before
				// reading its fields.
				buf.WriteShort((short)record.cid());
				record.write(buf);
			}
		}

		private static GProtocolClass ReadRecord(GByteBuf buf, GPFactory factory)
		{
			if (!buf.ReadBool())
			{
				return null;
			}
			short cid = buf.ReadShort();
			GProtocolClass record = factory(cid);
			if (record == null)
			{
				throw new InvalidOperationException("unknown protocol cid " + cid);
			}
			record.read(buf);
			return record;
		}

		private static void WriteValue(GByteBuf buf, object value)
		{
			// Case order matters: byte[], sbyte[] and int[] also implement IList, so the array
			// cases come first, and IList<int> precedes IList so an int list is not sent as
			// records.
			switch (value)
			{
				case null: buf.WriteByte(TAG_NULL); break;
				case int v: buf.WriteByte(TAG_INT); buf.WriteInt(v); break;
				case long v: buf.WriteByte(TAG_LONG); buf.WriteLong(v); break;
				case short v: buf.WriteByte(TAG_SHORT); buf.WriteShort(v); break;
				case byte v: buf.WriteByte(TAG_BYTE); buf.WriteByte(v); break;
				case bool v: buf.WriteByte(TAG_BOOL); buf.WriteBool(v); break;
				case float v: buf.WriteByte(TAG_FLOAT); buf.WriteFloat(v); break;
				case string v: buf.WriteByte(TAG_STRING); buf.WriteString(v); break;
				case byte[] v: buf.WriteByte(TAG_BYTES); buf.WriteInt(v.Length); buf.WriteBytes(v); break;
				case sbyte[] v: buf.WriteByte(TAG_SBYTES); buf.WriteInt(v.Length); buf.WriteSBytes(v); break;
				case GProtocolClass v: buf.WriteByte(TAG_RECORD); WriteRecord(buf, v); break;
				case IList<int> v:
					buf.WriteByte(TAG_INT_LIST);
					buf.WriteInt(v.Count);
					foreach (int i in v)
					{
						buf.WriteInt(i);
					}
					break;
				case IList v:
					buf.WriteByte(TAG_RECORD_LIST);
					buf.WriteInt(v.Count);
					foreach (object item in v)
					{
						// Any other list is sent as records; an item that is not a GProtocolClass
						// throws InvalidCastException.
						WriteRecord(buf, (GProtocolClass)item);
					}
					break;
				// Types with no tag, such as double or uint, are rejected here.
				default: throw new ArgumentException("cannot send a " + value.GetType().Name);
			}
		}

		private static object ReadValue(GByteBuf buf, GPFactory factory)
		{
			byte tag = buf.ReadByte();
			switch (tag)
			{
				case TAG_NULL: return null;
				case TAG_INT: return buf.ReadInt();
				case TAG_LONG: return buf.ReadLong();
				case TAG_SHORT: return buf.ReadShort();
				case TAG_BYTE: return buf.ReadByte();
				case TAG_BOOL: return buf.ReadBool();
				case TAG_FLOAT: return buf.ReadFloat();
				case TAG_STRING: return buf.ReadString();
				// Arrays carry an int length here, unlike the short length in
				// GProtocolClass.basicWrite.
				case TAG_BYTES: return buf.ReadBytes(buf.ReadInt());
				case TAG_SBYTES: return buf.ReadSBytes(buf.ReadInt());
				case TAG_RECORD: return ReadRecord(buf, factory);
				case TAG_INT_LIST:
				{
					int count = buf.ReadInt();
					List<int> list = new List<int>(count);
					for (int i = 0; i < count; i++)
					{
						list.Add(buf.ReadInt());
					}
					return list;
				}
				case TAG_RECORD_LIST:
				{
					int count = buf.ReadInt();
					List<GProtocolClass> list = new List<GProtocolClass>(count);
					for (int i = 0; i < count; i++)
					{
						// Comes back as List<GProtocolClass> whatever record type was sent.
						list.Add(ReadRecord(buf, factory));
					}
					return list;
				}
			}
			// An unknown tag leaves the rest of the body unreadable, so the whole frame fails.
			throw new InvalidOperationException("unknown value tag " + tag);
		}
	}
}
