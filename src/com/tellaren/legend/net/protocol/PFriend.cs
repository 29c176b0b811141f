using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Another player offered as a friend.
	/// </summary>
	public class PFriend : g.net.GProtocolClass
	{
		private sbyte[] _playerId;
		private string _playerName;
		private int _playerLv;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 7;
		}

		public override int maxFid()
		{
			return 3;
		}

		public bool HasPlayerId()
		{
			return isMark(1);
		}
		public sbyte[] playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
				mark(1);
			}
		}
		public bool HasPlayerName()
		{
			return isMark(2);
		}
		public string playerName
		{
			get
			{
				return this._playerName;
			}
			set
			{
				this._playerName = value;
				mark(2);
			}
		}
		public bool HasPlayerLv()
		{
			return isMark(3);
		}
		public int playerLv
		{
			get
			{
				return this._playerLv;
			}
			set
			{
				this._playerLv = value;
				mark(3);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.playerId = buf.ReadSBytes(buf.ReadShort());
			}
			if(isMark(2))
			{
				this.playerName = buf.ReadString();
			}
			if(isMark(3))
			{
				this.playerLv = ReadIntValue(buf);
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.playerId);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.playerName);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.playerLv);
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

		public void copyfrom(PFriend from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PFriend o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.playerId = o.playerId;
				}
				if(o.isMark(2))
				{
					this.playerName = o.playerName;
				}
				if(o.isMark(3))
				{
					this.playerLv = o.playerLv;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PFriend o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.playerId = o.playerId;
				}
				if(o.isMark(2))
				{
					this.playerName = o.playerName;
				}
				if(o.isMark(3))
				{
					this.playerLv = o.playerLv;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PFriend o)
		{
			if(o != null)
			{
			}
		}
	}
}
