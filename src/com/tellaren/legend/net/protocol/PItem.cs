/*
 * Holds one item stack's six fields and moves them to and from a GByteBuf. read takes the stamps
 * first and then decodes only the fields whose mark is set, in ascending field number, and write
 * emits the marked fields in that same order. Each setter marks its own field number, and read,
 * write and the Replace methods test that same number, so all four places must change together.
 * Equality and hashing use id alone, which lets a containing record find, merge and remove stacks
 * in its lists.
 */
using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// One owned item stack; equality uses the server id alone.
	/// </summary>
	public class PItem : g.net.GProtocolClass
	{
		private int _id;
		private int _itemId;
		private int _lv;
		private int _num;
		private int _resetSecondaryCount;
		private string _secondary;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 4;
		}

		public override int maxFid()
		{
			// Equals the highest field number the setters use, 1 to 6.
			return 6;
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
				// The field is marked even when the assigned value is unchanged or zero, so
				// re-assigning the same value still marks it for write.
				mark(1);
			}
		}
		public bool HasItemId()
		{
			return isMark(2);
		}
		public int itemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
				mark(2);
			}
		}
		public bool HasLv()
		{
			return isMark(3);
		}
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
				mark(3);
			}
		}
		public bool HasNum()
		{
			return isMark(4);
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
				mark(4);
			}
		}
		public bool HasResetSecondaryCount()
		{
			return isMark(5);
		}
		public int resetSecondaryCount
		{
			get
			{
				return this._resetSecondaryCount;
			}
			set
			{
				this._resetSecondaryCount = value;
				mark(5);
			}
		}

		public bool HasSecondary()
		{
			return isMark(6);
		}
		/// <summary>
		/// The sub abilities of raid gear, "ability:value" for each unlocked slot, comma separated.
		/// </summary>
		public string secondary
		{
			get
			{
				return this._secondary;
			}
			set
			{
				this._secondary = value;
				mark(6);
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
				this.itemId = ReadIntValue(buf);
			}
			if(isMark(3))
			{
				this.lv = ReadIntValue(buf);
			}
			if(isMark(4))
			{
				this.num = ReadIntValue(buf);
			}
			if(isMark(5))
			{
				this.resetSecondaryCount = ReadIntValue(buf);
			}
			if(isMark(6))
			{
				this.secondary = buf.ReadString();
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
				basicWrite(buf, this.itemId);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.lv);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.num);
			}
			if(isMark(5))
			{
				basicWrite(buf, this.resetSecondaryCount);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.secondary);
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			// A leading tag selects the width: 1 reads one signed byte, 2 reads a short, and any
			// other tag reads a full int. For tag 1 followed by byte 0xFF, the sbyte cast yields
			// -1; without the cast the value would be 255.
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

		public void copyfrom(PItem from)
		{
			// Copies by writing the source into a fresh buffer and reading it back, so only fields
			// marked on the source are carried over.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		public override int GetHashCode()
		{
			// Gives 629 plus id, for example 634 for id 5, so stacks with the same id hash alike
			// whatever their count or level.
			return 37 * 17 + this.id;
		}

		public override bool Equals(object obj)
		{
			PItem o = obj as PItem;
			// Two stacks with the same id are equal even when num, lv or secondary differ; IndexOf
			// and Remove in PPlayer's item list depend on this.
			return o != null && o.id == this.id;
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PItem o)
		{
			// A null source is ignored, and unmarked source fields leave this record's values in
			// place.
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.itemId = o.itemId;
				}
				if(o.isMark(3))
				{
					this.lv = o.lv;
				}
				if(o.isMark(4))
				{
					this.num = o.num;
				}
				if(o.isMark(5))
				{
					this.resetSecondaryCount = o.resetSecondaryCount;
				}
				if(o.isMark(6))
				{
					this.secondary = o.secondary;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PItem o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.itemId = o.itemId;
				}
				if(o.isMark(3))
				{
					this.lv = o.lv;
				}
				if(o.isMark(4))
				{
					this.num = o.num;
				}
				if(o.isMark(5))
				{
					this.resetSecondaryCount = o.resetSecondaryCount;
				}
				if(o.isMark(6))
				{
					this.secondary = o.secondary;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PItem o)
		{
			// This record has no list or map fields, so a non-null source leaves it unchanged.
			if(o != null)
			{
			}
		}
	}
}
