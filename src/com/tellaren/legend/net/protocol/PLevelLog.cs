/*
 * Serialises a four-field level log entry to and from a GByteBuf, using presence marks with ids 1
 * to 4. Setters record the value and mark the id. read and write walk the marked ids in ascending
 * order after the stamps, and copyfrom and the Replace methods move only marked fields. Equals and
 * GetHashCode depend on levelId only.
 */
namespace com.tellaren.legend.net.protocol  
{
	using System;
	using System.Collections.Generic;
	using g.utils;
	using g.net;
	public class	PLevelLog : GProtocolClass 	{


		private		int _levelId;
		public		bool HasLevelId(){return isMark(1);}
		public		int levelId
		{
			get
			{
				return this._levelId;
			}
			set
			{
				this._levelId = value; mark(1);
			}
		}
		private		long _endTime;
		public		bool HasEndTime(){return isMark(2);}
		public		long endTime
		{
			get
			{
				return this._endTime;
			}
			set
			{
				this._endTime = value; mark(2);
			}
		}
		/// <summary>
		/// Unlike the short point in PLevel, this point is an int, so read expects a one-byte width
		/// tag before it.
		/// </summary>
		private		int _point;
		public		bool HasPoint(){return isMark(3);}
		public		int point
		{
			get
			{
				return this._point;
			}
			set
			{
				this._point = value; mark(3);
			}
		}
		private		System.DateTime _unlimitEndTime;
		public		bool HasUnlimitEndTime(){return isMark(4);}
		public		System.DateTime unlimitEndTime
		{
			get
			{
				return this._unlimitEndTime;
			}
			set
			{
				this._unlimitEndTime = value; mark(4);
			}
		}
	public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();
		public 	PLevelLog()
		{
		    
		}


		/// <summary>
		/// Must consume fields in exactly the order write produces them; each integer block expects
		/// a width tag byte before its value.
		/// </summary>
		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				int tmpValue;
				byte tmpType = buf.ReadByte();
				if(tmpType==1)
				{
					tmpValue = (sbyte)buf.ReadByte();
				}
				else if(tmpType==2)
				{
					tmpValue = buf.ReadShort();
				}
				else
				{
					tmpValue = buf.ReadInt();
				}

				this.levelId = tmpValue;
			}
			if(isMark(2))
			{
				long tmpValue;
				byte tmpType = buf.ReadByte();
				// Tags 1, 2 and 3 select byte, short and int reads; any other value, including 0
				// or 4, falls through to an eight-byte long.
				if(tmpType==1)
				{
					tmpValue = (sbyte)buf.ReadByte();
				}
				else if(tmpType==2)
				{
					tmpValue = buf.ReadShort();
				}
				else if(tmpType==3)
				{
					tmpValue = buf.ReadInt();
				}
				else
				{
					tmpValue = buf.ReadLong();
				}

				this.endTime = tmpValue;
			}
			if(isMark(3))
			{
				int tmpValue;
				byte tmpType = buf.ReadByte();
				if(tmpType==1)
				{
					tmpValue = (sbyte)buf.ReadByte();
				}
				else if(tmpType==2)
				{
					tmpValue = buf.ReadShort();
				}
				else
				{
					tmpValue = buf.ReadInt();
				}

				this.point = tmpValue;
			}
			if(isMark(4))
			{
				System.DateTime tmpValue;
				tmpValue = new System.DateTime(1970, 1, 1);
				// The 1000L factor widens the seconds to long before they become milliseconds; the
				// factory offset is then added, so a zero input yields the 1970 epoch shifted by
				// that offset.
				tmpValue = tmpValue.AddMilliseconds(buf.ReadInt()*1000L);
				tmpValue = tmpValue.AddMilliseconds(GProtocolFactory.OffsetMillisecond);
				this.unlimitEndTime = tmpValue;
			}
		}

		/// <summary>
		/// Unmarked fields contribute nothing, and the order matches read so that copyfrom can
		/// round-trip an instance.
		/// </summary>
		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.levelId);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.endTime);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.point);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.unlimitEndTime);
			}
		}


		public override int	maxFid()
		{
			// Highest field id used in this class; it equals the id of the last block in read and
			// write.
			return 4;
		}
		public override int cid()
		{
			return 51;
		}
		public void copyfrom(PLevelLog from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}
		public override int GetHashCode()
		{
			int hash = 17;
			// For example levelId 10 gives 17*37 + 10 = 639; two entries with the same levelId
			// hash alike whatever their other fields hold.
			hash = hash * 37 + this.levelId;
			return hash;
		}
		public override bool Equals(System.Object obj)
		{
			if(obj is PLevelLog)
			{
				PLevelLog o = (PLevelLog)obj;
				if(!(this.levelId == o.levelId))
				{
					return false;
				}
		    	return true;
			}
			return false;
		}
/*

		 @brief merge OR cover to this object
		 @param o here we use the owner as target else
		 overwriten the target value filed of target is set
		 otherwise
	     we will replace the owner of the logic field of target when target is
		 set status
		 id <1 2 3 4 >

*/
		public void Replace1(PLevelLog o)
		{
			// Copies only what o has marked; the setters mark the same ids here, so a later write
			// includes those fields.
			if(o != null)
			{
				//overwrite the levelId filed;
				if(o.isMark(1))
				{
					this.levelId = o.levelId;
				}
				//overwrite the endTime filed;
				if(o.isMark(2))
				{
					this.endTime = o.endTime;
				}
				//overwrite the point filed;
				if(o.isMark(3))
				{
					this.point = o.point;
				}
				//overwrite the unlimitEndTime filed;
				if(o.isMark(4))
				{
					this.unlimitEndTime = o.unlimitEndTime;
				}
			}
		}

		/// <summary>
		/// Identical to Replace1 for this class, since none of its fields is a list.
		/// </summary>
		public void Replace2(PLevelLog o)
		{
			if(o != null)
			{
				//overwrite the levelId filed;
				if(o.isMark(1))
				{
					this.levelId = o.levelId;
				}
				//overwrite the endTime filed;
				if(o.isMark(2))
				{
					this.endTime = o.endTime;
				}
				//overwrite the point filed;
				if(o.isMark(3))
				{
					this.point = o.point;
				}
				//overwrite the unlimitEndTime filed;
				if(o.isMark(4))
				{
					this.unlimitEndTime = o.unlimitEndTime;
				}
			}
		}
		public void Remove1(PLevelLog o)
		{
			if(o != null)
			{
			}
		}

	}
}
