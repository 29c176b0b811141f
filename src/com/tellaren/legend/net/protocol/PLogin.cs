/*
 * Carries the client's login request: account and server ids, device and OS details, version data,
 * language, channel and a login string, each behind its own presence mark. Setters store the value
 * and mark its id. read and write visit the marked ids 1 to 9, 13, 14, 16 and 17 in ascending
 * order after the stamps; ids 10 to 12 and 15 have no field here. copyfrom round-trips through a
 * scratch buffer, and Replace1 and Replace2 copy only the fields the source has marked.
 */
namespace com.tellaren.legend.net.protocol  
{
	using System.Collections.Generic;
	using g.utils;
	using g.net;
	public class	PLogin : GProtocolClass 	{


		/// <summary>
		/// Field id 1, read with ReadString; as with every field here, the setter marks it on any
		/// assignment, so setting null still marks it.
		/// </summary>
		private		string _uid;
		public		bool HasUid(){return isMark(1);}
		public		string uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value; mark(1);
			}
		}
		/// <summary>
		/// Field id 2 is a fixed two-byte short read with ReadShort and no width tag, so server ids
		/// are limited to -32768 to 32767.
		/// </summary>
		private		short _serverid;
		public		bool HasServerid(){return isMark(2);}
		public		short serverid
		{
			get
			{
				return this._serverid;
			}
			set
			{
				this._serverid = value; mark(2);
			}
		}
		private		string _deviceId;
		public		bool HasDeviceId(){return isMark(3);}
		public		string deviceId
		{
			get
			{
				return this._deviceId;
			}
			set
			{
				this._deviceId = value; mark(3);
			}
		}
		/// <summary>
		/// Field id 4 is a float read with ReadFloat, so version values keep only float precision.
		/// </summary>
		private		float _version;
		public		bool HasVersion(){return isMark(4);}
		public		float version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value; mark(4);
			}
		}
		private		string _versionMD5;
		public		bool HasVersionMD5(){return isMark(5);}
		public		string versionMD5
		{
			get
			{
				return this._versionMD5;
			}
			set
			{
				this._versionMD5 = value; mark(5);
			}
		}
		/// <summary>
		/// Field id 6 is one signed byte; read casts the raw byte to sbyte, so raw values of 0x80
		/// and above become negative.
		/// </summary>
		private		sbyte _network;
		public		bool HasNetwork(){return isMark(6);}
		public		sbyte network
		{
			get
			{
				return this._network;
			}
			set
			{
				this._network = value; mark(6);
			}
		}
		private		string _os;
		public		bool HasOs(){return isMark(7);}
		public		string os
		{
			get
			{
				return this._os;
			}
			set
			{
				this._os = value; mark(7);
			}
		}
		private		string _deviceType;
		public		bool HasDeviceType(){return isMark(8);}
		public		string deviceType
		{
			get
			{
				return this._deviceType;
			}
			set
			{
				this._deviceType = value; mark(8);
			}
		}
		private		string _screenResolution;
		public		bool HasScreenResolution(){return isMark(9);}
		public		string screenResolution
		{
			get
			{
				return this._screenResolution;
			}
			set
			{
				this._screenResolution = value; mark(9);
			}
		}
		/// <summary>
		/// Ids jump from 9 to 13 here and from 14 to 16 below; the skipped ids have no blocks, and
		/// the numbers must stay as they are because each id decides which mark belongs to which
		/// field.
		/// </summary>
		private		string _regChannel;
		public		bool HasRegChannel(){return isMark(13);}
		public		string regChannel
		{
			get
			{
				return this._regChannel;
			}
			set
			{
				this._regChannel = value; mark(13);
			}
		}
		private		string _language;
		public		bool HasLanguage(){return isMark(14);}
		public		string language
		{
			get
			{
				return this._language;
			}
			set
			{
				this._language = value; mark(14);
			}
		}
		private		string _device;
		public		bool HasDevice(){return isMark(16);}
		public		string device
		{
			get
			{
				return this._device;
			}
			set
			{
				this._device = value; mark(16);
			}
		}
		private		string _loginString;
		public		bool HasLoginString(){return isMark(17);}
		public		string loginString
		{
			get
			{
				return this._loginString;
			}
			set
			{
				this._loginString = value; mark(17);
			}
		}
	public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();
		public 	PLogin()
		{
		    
		}


		/// <summary>
		/// Reads in ascending id order to mirror write; adding a field means adding its block at
		/// the matching position here, in write and in both Replace methods.
		/// </summary>
		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.uid = buf.ReadString();
			}
			if(isMark(2))
			{
				this.serverid = buf.ReadShort();
			}
			if(isMark(3))
			{
				this.deviceId = buf.ReadString();
			}
			if(isMark(4))
			{
				this.version = buf.ReadFloat();
			}
			if(isMark(5))
			{
				this.versionMD5 = buf.ReadString();
			}
			if(isMark(6))
			{
				this.network = (sbyte)buf.ReadByte();
			}
			if(isMark(7))
			{
				this.os = buf.ReadString();
			}
			if(isMark(8))
			{
				this.deviceType = buf.ReadString();
			}
			if(isMark(9))
			{
				this.screenResolution = buf.ReadString();
			}
			if(isMark(13))
			{
				this.regChannel = buf.ReadString();
			}
			if(isMark(14))
			{
				this.language = buf.ReadString();
			}
			if(isMark(16))
			{
				this.device = buf.ReadString();
			}
			if(isMark(17))
			{
				this.loginString = buf.ReadString();
			}
		}

		/// <summary>
		/// Only marked fields are written, and assigning a field through its setter is what marks
		/// it.
		/// </summary>
		public override void write(GByteBuf buf)
		{
			// Stamps come before the field blocks, matching read, which calls readStamps before it
			// tests any mark.
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.uid);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.serverid);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.deviceId);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.version);
			}
			if(isMark(5))
			{
				basicWrite(buf, this.versionMD5);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.network);
			}
			if(isMark(7))
			{
				basicWrite(buf, this.os);
			}
			if(isMark(8))
			{
				basicWrite(buf, this.deviceType);
			}
			if(isMark(9))
			{
				basicWrite(buf, this.screenResolution);
			}
			if(isMark(13))
			{
				basicWrite(buf, this.regChannel);
			}
			if(isMark(14))
			{
				basicWrite(buf, this.language);
			}
			if(isMark(16))
			{
				basicWrite(buf, this.device);
			}
			if(isMark(17))
			{
				basicWrite(buf, this.loginString);
			}
		}


		/// <summary>
		/// Returns the highest id in use, 17, even though some lower ids have no field.
		/// </summary>
		public override int	maxFid()
		{
			return 17;
		}
		public override int cid()
		{
			// Class id 3 for this type; PLevel returns 18, PLevelLog 51 and PLimitPackage 39, so
			// each type here has its own number.
			return 3;
		}
		public void copyfrom(PLogin from)
		{
			// The scratch buffer carries only the fields marked on from, so fields from leaves
			// unset do not overwrite values already on this object.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}
		public override int GetHashCode()
		{
			// Defers entirely to GProtocolClass, so none of the login fields feed the hash.
			return base.GetHashCode();
		}
/*

		 @brief merge OR cover to this object
		 @param o here we use the owner as target else
		 overwriten the target value filed of target is set
		 otherwise
	     we will replace the owner of the logic field of target when target is
		 set status
		 id <1 2 3 4 5 6 7 8 9 13 14 16 17 >

*/
		public void Replace1(PLogin o)
		{
			// Null input changes nothing; otherwise each field marked on o overwrites the one
			// here, and string fields are shared by reference, which causes no aliasing effects
			// because strings are immutable.
			if(o != null)
			{
				//overwrite the uid filed;
				if(o.isMark(1))
				{
					this.uid = o.uid;
				}
				//overwrite the serverid filed;
				if(o.isMark(2))
				{
					this.serverid = o.serverid;
				}
				//overwrite the deviceId filed;
				if(o.isMark(3))
				{
					this.deviceId = o.deviceId;
				}
				//overwrite the version filed;
				if(o.isMark(4))
				{
					this.version = o.version;
				}
				//overwrite the versionMD5 filed;
				if(o.isMark(5))
				{
					this.versionMD5 = o.versionMD5;
				}
				//overwrite the network filed;
				if(o.isMark(6))
				{
					this.network = o.network;
				}
				//overwrite the os filed;
				if(o.isMark(7))
				{
					this.os = o.os;
				}
				//overwrite the deviceType filed;
				if(o.isMark(8))
				{
					this.deviceType = o.deviceType;
				}
				//overwrite the screenResolution filed;
				if(o.isMark(9))
				{
					this.screenResolution = o.screenResolution;
				}
				//overwrite the regChannel filed;
				if(o.isMark(13))
				{
					this.regChannel = o.regChannel;
				}
				//overwrite the language filed;
				if(o.isMark(14))
				{
					this.language = o.language;
				}
				//overwrite the device filed;
				if(o.isMark(16))
				{
					this.device = o.device;
				}
				//overwrite the loginString filed;
				if(o.isMark(17))
				{
					this.loginString = o.loginString;
				}
			}
		}

		/// <summary>
		/// Same logic as Replace1, because no field here is a list that would need item-by-item
		/// merging.
		/// </summary>
		public void Replace2(PLogin o)
		{
			if(o != null)
			{
				//overwrite the uid filed;
				if(o.isMark(1))
				{
					this.uid = o.uid;
				}
				//overwrite the serverid filed;
				if(o.isMark(2))
				{
					this.serverid = o.serverid;
				}
				//overwrite the deviceId filed;
				if(o.isMark(3))
				{
					this.deviceId = o.deviceId;
				}
				//overwrite the version filed;
				if(o.isMark(4))
				{
					this.version = o.version;
				}
				//overwrite the versionMD5 filed;
				if(o.isMark(5))
				{
					this.versionMD5 = o.versionMD5;
				}
				//overwrite the network filed;
				if(o.isMark(6))
				{
					this.network = o.network;
				}
				//overwrite the os filed;
				if(o.isMark(7))
				{
					this.os = o.os;
				}
				//overwrite the deviceType filed;
				if(o.isMark(8))
				{
					this.deviceType = o.deviceType;
				}
				//overwrite the screenResolution filed;
				if(o.isMark(9))
				{
					this.screenResolution = o.screenResolution;
				}
				//overwrite the regChannel filed;
				if(o.isMark(13))
				{
					this.regChannel = o.regChannel;
				}
				//overwrite the language filed;
				if(o.isMark(14))
				{
					this.language = o.language;
				}
				//overwrite the device filed;
				if(o.isMark(16))
				{
					this.device = o.device;
				}
				//overwrite the loginString filed;
				if(o.isMark(17))
				{
					this.loginString = o.loginString;
				}
			}
		}
		/// <summary>
		/// No field here is a list, so there is nothing to remove and the object is left as it was.
		/// </summary>
		public void Remove1(PLogin o)
		{
			if(o != null)
			{
			}
		}

	}
}
