/*
 * Holds a fiend record of four int fields and two times, with each setter marking its field
 * number. read takes the marked fields in number order and reads the times through ReadTime as
 * whole seconds shifted by GProtocolFactory.OffsetMillisecond. write sends the fields back in the
 * same order. Replace2 overwrites this record with each field marked on the source.
 */
using System;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// The player's fiend: its level, its boss's level and health (-1 = full), the challenges left,
	/// when a new fiend comes and when the next challenge comes back.
	/// </summary>
	public class PFiend : g.net.GProtocolClass
	{
		private int _levelID;
		private int _fiendLv;
		private int _fiendHP;
		private int _challengeNum;
		private DateTime _refreshTime;
		private DateTime _recoverTime;

		public override int cid()
		{
			// Must match case 19 in GProtocolFactory.newInstance.
			return 19;
		}

		public override int maxFid()
		{
			return 6;
		}

		public int levelID
		{
			get
			{
				return this._levelID;
			}
			set
			{
				this._levelID = value;
				mark(1);
			}
		}
		public int fiendLv
		{
			get
			{
				return this._fiendLv;
			}
			set
			{
				this._fiendLv = value;
				mark(2);
			}
		}
		public int fiendHP
		{
			get
			{
				return this._fiendHP;
			}
			set
			{
				this._fiendHP = value;
				mark(3);
			}
		}
		public int challengeNum
		{
			get
			{
				return this._challengeNum;
			}
			set
			{
				this._challengeNum = value;
				mark(4);
			}
		}
		public DateTime refreshTime
		{
			get
			{
				return this._refreshTime;
			}
			set
			{
				this._refreshTime = value;
				mark(5);
			}
		}
		public DateTime recoverTime
		{
			get
			{
				return this._recoverTime;
			}
			set
			{
				this._recoverTime = value;
				mark(6);
			}
		}

		public override void read(GByteBuf buf)
		{
			// The stamps come first because the isMark checks decide which values follow.
			readStamps(buf);
			if(isMark(1))
			{
				this.levelID = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				this.fiendLv = ReadIntValue(buf);
			}
			if(isMark(3))
			{
				this.fiendHP = ReadIntValue(buf);
			}
			if(isMark(4))
			{
				this.challengeNum = ReadIntValue(buf);
			}
			if(isMark(5))
			{
				this.refreshTime = ReadTime(buf);
			}
			if(isMark(6))
			{
				this.recoverTime = ReadTime(buf);
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.levelID);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.fiendLv);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.fiendHP);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.challengeNum);
			}
			if(isMark(5))
			{
				basicWrite(buf, this.refreshTime);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.recoverTime);
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			// Tag 1 reads a signed byte, 2 reads a short, and any other tag reads a four-byte int.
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

		private static DateTime ReadTime(GByteBuf buf)
		{
			// The int holds seconds after the Unix epoch. Multiplying by 1000L keeps the
			// milliseconds in a long so that large values do not overflow an int, and then the
			// shared offset is added. A value of 60 with offset 0 gives one minute past the epoch,
			// and offset 500 gives half a second later.
			return new DateTime(1970, 1, 1).AddMilliseconds(buf.ReadInt() * 1000L).AddMilliseconds((double)GProtocolFactory.OffsetMillisecond);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace2(PFiend o)
		{
			if(o != null)
			{
				// Fields not marked on the source leave this record's values unchanged.
				if(o.isMark(1))
				{
					this.levelID = o.levelID;
				}
				if(o.isMark(2))
				{
					this.fiendLv = o.fiendLv;
				}
				if(o.isMark(3))
				{
					this.fiendHP = o.fiendHP;
				}
				if(o.isMark(4))
				{
					this.challengeNum = o.challengeNum;
				}
				if(o.isMark(5))
				{
					this.refreshTime = o.refreshTime;
				}
				if(o.isMark(6))
				{
					this.recoverTime = o.recoverTime;
				}
			}
		}
	}
}
