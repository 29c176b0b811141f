/*
 * Holds one level record of six fields, each tied to a numbered presence mark, and moves it to and
 * from a GByteBuf. Every setter stores its value and calls mark with the field's id. read and
 * write handle only the ids that isMark reports, in ascending order after the stamps. copyfrom
 * chains write and read through a scratch buffer, and Replace1 and Replace2 copy only the fields
 * another instance has marked. Equality and hashing look at groupId alone.
 */
namespace com.tellaren.legend.net.protocol  
{
	using System;
	using System.Collections.Generic;
	using g.utils;
	using g.net;
	public class	PLevel : GProtocolClass 	{


		/// <summary>
		/// Field id 1; the setter marks id 1 on every assignment, so even assigning the default 0
		/// makes the field present for write.
		/// </summary>
		private		int _groupId;
		public		bool HasGroupId(){return isMark(1);}
		public		int groupId
		{
			get
			{
				return this._groupId;
			}
			set
			{
				this._groupId = value; mark(1);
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
		/// Field id 3 is a short that read takes with ReadShort and no leading width tag, unlike
		/// the int and long fields around it.
		/// </summary>
		private		short _point;
		public		bool HasPoint(){return isMark(3);}
		public		short point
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
		/// <summary>
		/// Field id 4; read rebuilds it from whole seconds plus GProtocolFactory.OffsetMillisecond,
		/// so a value read back carries no sub-second part beyond that offset.
		/// </summary>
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
		private		int _bounus;
		public		bool HasBounus(){return isMark(5);}
		public		int bounus
		{
			get
			{
				return this._bounus;
			}
			set
			{
				this._bounus = value; mark(5);
			}
		}
		private		int _buycount;
		public		bool HasBuycount(){return isMark(6);}
		public		int buycount
		{
			get
			{
				return this._buycount;
			}
			set
			{
				this._buycount = value; mark(6);
			}
		}
	public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();
		public 	PLevel()
		{
		    
		}


		/// <summary>
		/// Blocks must keep the same order and ids as in write, because the buffer is consumed in
		/// sequence and a missing or extra block shifts every later field.
		/// </summary>
		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				int tmpValue;
				// A one-byte tag picks the width: 1 reads a signed byte, 2 a short, anything else
				// a full int; for example tag 1 followed by byte 0xFF yields -1 through the sbyte
				// cast.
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

				this.groupId = tmpValue;
			}
			if(isMark(2))
			{
				long tmpValue;
				// Same tag scheme widened for long: tags 1, 2 and 3 read byte, short and int, and
				// any other tag reads an eight-byte long.
				byte tmpType = buf.ReadByte();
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
				this.point = buf.ReadShort();
			}
			if(isMark(4))
			{
				System.DateTime tmpValue;
				tmpValue = new System.DateTime(1970, 1, 1);
				// Multiplying by 1000L makes the product a long, so seconds above about 2,147,483
				// do not overflow int; an input of 60 gives 60000 ms, 1970-01-01 00:01:00 before
				// the offset is added.
				tmpValue = tmpValue.AddMilliseconds(buf.ReadInt()*1000L);
				tmpValue = tmpValue.AddMilliseconds(GProtocolFactory.OffsetMillisecond);
				this.unlimitEndTime = tmpValue;
			}
			if(isMark(5))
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

				this.bounus = tmpValue;
			}
			if(isMark(6))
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

				this.buycount = tmpValue;
			}
		}

		/// <summary>
		/// Emits only marked fields, in the same order read expects; the basicWrite overload is
		/// chosen by each field's static type.
		/// </summary>
		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.groupId);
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
			if(isMark(5))
			{
				basicWrite(buf, this.bounus);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.buycount);
			}
		}


		public override int	maxFid()
		{
			return 6;
		}
		public override int cid()
		{
			return 18;
		}
		public void copyfrom(PLevel from)
		{
			// Round-trips through a fresh buffer, so only fields marked on from are assigned here,
			// each through its setter, which marks it on this object too.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}
		public override int GetHashCode()
		{
			int hash = 17;
			// Hash is 17*37 + groupId, so groupId 5 gives 634; it agrees with Equals, which
			// compares only groupId, so objects that differ in other fields still count as equal.
			hash = hash * 37 + this.groupId;
			return hash;
		}
		public override bool Equals(System.Object obj)
		{
			if(obj is PLevel)
			{
				PLevel o = (PLevel)obj;
				if(!(this.groupId == o.groupId))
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
		 id <1 2 3 4 5 6 >

*/
		public void Replace1(PLevel o)
		{
			// A null argument leaves this object unchanged; otherwise each field o has marked is
			// copied and, through its setter, marked here, while unmarked fields keep their
			// current values.
			if(o != null)
			{
				//overwrite the groupId filed;
				if(o.isMark(1))
				{
					this.groupId = o.groupId;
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
				//overwrite the bounus filed;
				if(o.isMark(5))
				{
					this.bounus = o.bounus;
				}
				//overwrite the buycount filed;
				if(o.isMark(6))
				{
					this.buycount = o.buycount;
				}
			}
		}

		/// <summary>
		/// Does the same field-by-field copy as Replace1, since this class has no list field that
		/// would call for item merging.
		/// </summary>
		public void Replace2(PLevel o)
		{
			if(o != null)
			{
				//overwrite the groupId filed;
				if(o.isMark(1))
				{
					this.groupId = o.groupId;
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
				//overwrite the bounus filed;
				if(o.isMark(5))
				{
					this.bounus = o.bounus;
				}
				//overwrite the buycount filed;
				if(o.isMark(6))
				{
					this.buycount = o.buycount;
				}
			}
		}
		public void Remove1(PLevel o)
		{
			if(o != null)
			{
			}
		}

	}
}
