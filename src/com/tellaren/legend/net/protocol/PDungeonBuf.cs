using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// One dungeon buff: id, value in percent and rounds left.
	/// </summary>
	public class PDungeonBuf : g.net.GProtocolClass
	{
		private int _bufId;
		private int _bufVal;
		private int _bufRound;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 10;
		}

		public override int maxFid()
		{
			return 3;
		}

		public bool HasBufId()
		{
			return isMark(1);
		}
		public int bufId
		{
			get
			{
				return this._bufId;
			}
			set
			{
				this._bufId = value;
				mark(1);
			}
		}
		public bool HasBufVal()
		{
			return isMark(2);
		}
		public int bufVal
		{
			get
			{
				return this._bufVal;
			}
			set
			{
				this._bufVal = value;
				mark(2);
			}
		}
		public bool HasBufRound()
		{
			return isMark(3);
		}
		public int bufRound
		{
			get
			{
				return this._bufRound;
			}
			set
			{
				this._bufRound = value;
				mark(3);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.bufId = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				this.bufVal = ReadIntValue(buf);
			}
			if(isMark(3))
			{
				this.bufRound = ReadIntValue(buf);
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.bufId);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.bufVal);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.bufRound);
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			byte tmpType = buf.ReadByte();
			if(tmpType == 1)
			{
				return (sbyte)buf.ReadByte();
			}
			if(tmpType == 2)
			{
				return buf.ReadShort();
			}
			return buf.ReadInt();
		}

		public void copyfrom(PDungeonBuf from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PDungeonBuf o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.bufId = o.bufId;
				}
				if(o.isMark(2))
				{
					this.bufVal = o.bufVal;
				}
				if(o.isMark(3))
				{
					this.bufRound = o.bufRound;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PDungeonBuf o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.bufId = o.bufId;
				}
				if(o.isMark(2))
				{
					this.bufVal = o.bufVal;
				}
				if(o.isMark(3))
				{
					this.bufRound = o.bufRound;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PDungeonBuf o)
		{
			if(o != null)
			{
			}
		}
	}
}
