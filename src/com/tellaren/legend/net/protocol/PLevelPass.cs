namespace com.tellaren.legend.net.protocol  
{
	using System;
	using System.Collections.Generic;
	using g.utils;
	using g.net;
	/// <summary>
	/// Result of a cleared level. Field ids skip 5 to 7, so stamps and maxFid cover ids up to 10
	/// with gaps.
	/// </summary>
	public class	PLevelPass : GProtocolClass 	{


		private		int _levelID;
		public		bool HasLevelID(){return isMark(1);}
		public		int levelID
		{
			get
			{
				return this._levelID;
			}
			set
			{
				this._levelID = value; mark(1);
			}
		}
		private		bool _mission1;
		public		bool HasMission1(){return isMark(2);}
		public		bool mission1
		{
			get
			{
				return this._mission1;
			}
			set
			{
				this._mission1 = value; mark(2);
			}
		}
		private		bool _mission2;
		public		bool HasMission2(){return isMark(3);}
		public		bool mission2
		{
			get
			{
				return this._mission2;
			}
			set
			{
				this._mission2 = value; mark(3);
			}
		}
		private		bool _mission3;
		public		bool HasMission3(){return isMark(4);}
		public		bool mission3
		{
			get
			{
				return this._mission3;
			}
			set
			{
				this._mission3 = value; mark(4);
			}
		}
		private		sbyte _clearNum;
		public		bool HasClearNum(){return isMark(8);}
		public		sbyte clearNum
		{
			get
			{
				return this._clearNum;
			}
			set
			{
				this._clearNum = value; mark(8);
			}
		}
		private		sbyte _quickClearNum;
		public		bool HasQuickClearNum(){return isMark(9);}
		public		sbyte quickClearNum
		{
			get
			{
				return this._quickClearNum;
			}
			set
			{
				this._quickClearNum = value; mark(9);
			}
		}
		private		System.DateTime _updateTime;
		public		bool HasUpdateTime(){return isMark(10);}
		public		System.DateTime updateTime
		{
			get
			{
				return this._updateTime;
			}
			set
			{
				this._updateTime = value; mark(10);
			}
		}
	public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();
		public 	PLevelPass()
		{
		    
		}


		/// <summary>
		/// Reads stamps, then marked fields in ascending id: 1 to 4, then 8, 9, 10. Write must use
		/// the same order.
		/// </summary>
		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				int tmpValue;
				// Type byte 1 means a signed byte, 2 a short, anything else an int.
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

				this.levelID = tmpValue;
			}
			if(isMark(2))
			{
				// Mission flags each take one bool from the buffer.
				this.mission1 = buf.ReadBool();
			}
			if(isMark(3))
			{
				this.mission2 = buf.ReadBool();
			}
			if(isMark(4))
			{
				this.mission3 = buf.ReadBool();
			}
			if(isMark(8))
			{
				// Clear counts are single signed bytes with no type byte, so values run from -128
				// to 127.
				this.clearNum = (sbyte)buf.ReadByte();
			}
			if(isMark(9))
			{
				this.quickClearNum = (sbyte)buf.ReadByte();
			}
			if(isMark(10))
			{
				System.DateTime tmpValue;
				tmpValue = new System.DateTime(1970, 1, 1);
				// Update time arrives as int seconds since 1970, scaled to milliseconds as a long.
				tmpValue = tmpValue.AddMilliseconds(buf.ReadInt()*1000L);
				// The factory offset is added after the epoch seconds.
				tmpValue = tmpValue.AddMilliseconds(GProtocolFactory.OffsetMillisecond);
				this.updateTime = tmpValue;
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
				basicWrite(buf, this.mission1);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.mission2);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.mission3);
			}
			if(isMark(8))
			{
				basicWrite(buf, this.clearNum);
			}
			if(isMark(9))
			{
				basicWrite(buf, this.quickClearNum);
			}
			if(isMark(10))
			{
				basicWrite(buf, this.updateTime);
			}
		}


		/// <summary>
		/// Highest field id in use is 10, although only seven ids are assigned.
		/// </summary>
		public override int	maxFid()
		{
			return 10;
		}
		public override int cid()
		{
			return 47;
		}
		/// <summary>
		/// Copies through a buffer round trip; unmarked source fields stay as they were here.
		/// </summary>
		public void copyfrom(PLevelPass from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}
		/// <summary>
		/// Hash comes from the base class, not from any field here.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
/*

		 @brief merge OR cover to this object
		 @param o here we use the owner as target else
		 overwriten the target value filed of target is set
		 otherwise
	     we will replace the owner of the logic field of target when target is
		 set status
		 id <1 2 3 4 8 9 10 >

*/
		public void Replace1(PLevelPass o)
		{
			// A null source changes nothing; each marked source field overwrites this one.
			if(o != null)
			{
				//overwrite the levelID filed;
				if(o.isMark(1))
				{
					this.levelID = o.levelID;
				}
				//overwrite the mission1 filed;
				if(o.isMark(2))
				{
					this.mission1 = o.mission1;
				}
				//overwrite the mission2 filed;
				if(o.isMark(3))
				{
					this.mission2 = o.mission2;
				}
				//overwrite the mission3 filed;
				if(o.isMark(4))
				{
					this.mission3 = o.mission3;
				}
				//overwrite the clearNum filed;
				if(o.isMark(8))
				{
					this.clearNum = o.clearNum;
				}
				//overwrite the quickClearNum filed;
				if(o.isMark(9))
				{
					this.quickClearNum = o.quickClearNum;
				}
				//overwrite the updateTime filed;
				if(o.isMark(10))
				{
					this.updateTime = o.updateTime;
				}
			}
		}

		public void Replace2(PLevelPass o)
		{
			if(o != null)
			{
				//overwrite the levelID filed;
				if(o.isMark(1))
				{
					this.levelID = o.levelID;
				}
				//overwrite the mission1 filed;
				if(o.isMark(2))
				{
					this.mission1 = o.mission1;
				}
				//overwrite the mission2 filed;
				if(o.isMark(3))
				{
					this.mission2 = o.mission2;
				}
				//overwrite the mission3 filed;
				if(o.isMark(4))
				{
					this.mission3 = o.mission3;
				}
				//overwrite the clearNum filed;
				if(o.isMark(8))
				{
					this.clearNum = o.clearNum;
				}
				//overwrite the quickClearNum filed;
				if(o.isMark(9))
				{
					this.quickClearNum = o.quickClearNum;
				}
				//overwrite the updateTime filed;
				if(o.isMark(10))
				{
					this.updateTime = o.updateTime;
				}
			}
		}
		/// <summary>
		/// Has no field to remove from, so it never changes this object.
		/// </summary>
		public void Remove1(PLevelPass o)
		{
			if(o != null)
			{
			}
		}

	}
}
