using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// The player's tournament standing.
	/// </summary>
	public class PTournament : g.net.GProtocolClass
	{
		private int _score;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 8;
		}

		public override int maxFid()
		{
			return 1;
		}

		public bool HasScore()
		{
			return isMark(1);
		}
		public int score
		{
			get
			{
				return this._score;
			}
			set
			{
				this._score = value;
				mark(1);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.score = ReadIntValue(buf);
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.score);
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

		public void copyfrom(PTournament from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PTournament o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.score = o.score;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PTournament o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.score = o.score;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PTournament o)
		{
			if(o != null)
			{
			}
		}
	}
}
