using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Chest reward: chest id and count.
	/// </summary>
	public class PChest : g.net.GProtocolClass
	{
		private int _id;
		private int _num;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 6;
		}

		public override int maxFid()
		{
			return 2;
		}

		public bool HasId()
		{
			return isMark(1);
		}
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
				mark(1);
			}
		}
		public bool HasNum()
		{
			return isMark(2);
		}
		public int num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
				mark(2);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.id = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				this.num = ReadIntValue(buf);
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.id);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.num);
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

		public void copyfrom(PChest from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PChest o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.num = o.num;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PChest o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.num = o.num;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PChest o)
		{
			if(o != null)
			{
			}
		}
	}
}
