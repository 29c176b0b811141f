/*
 * Holds one character record of the game protocol as up to 13 numbered fields, each set through a
 * property whose setter also marks that field's number. read and write walk the marked fields in
 * number order, so only fields that were set travel, and the two methods must keep the same order.
 * copyfrom copies through a temporary buffer, and Replace1 and Replace2 overwrite this record with
 * a source's marked fields. Equality and hashing use only id, which list lookups in records such
 * as PDungeon rely on.
 */
using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// One character; the player fields are filled only for another player's character (six-man helpers). Equality uses the server id alone.
	/// </summary>
	public class PCharacter : g.net.GProtocolClass
	{
		/// <summary>
		/// Each backing field pairs with a field number used by mark and isMark, from 1 for id up
		/// to 13 for playerLv.
		/// </summary>
		private int _id;
		private int _characterId;
		private int _lv;
		private int _exp;
		private sbyte _plus;
		private sbyte _skill1Lv;
		private sbyte _skill2Lv;
		private sbyte _skill3Lv;
		private sbyte _skill4Lv;
		private int _equipment1;
		private sbyte[] _playerId;
		private string _playerName;
		private int _playerLv;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		/// <summary>
		/// Must match case 2 in GProtocolFactory.newInstance, which builds this type for class id
		/// 2.
		/// </summary>
		public override int cid()
		{
			return 2;
		}

		/// <summary>
		/// The highest field number this record marks.
		/// </summary>
		public override int maxFid()
		{
			return 13;
		}

		/// <summary>
		/// isMark tells an id that was never set apart from one set to 0.
		/// </summary>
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
				// Every set marks the field, even when the value is unchanged, so the field is
				// then written and copied by Replace1 and Replace2.
				mark(1);
			}
		}
		public bool HasCharacterId()
		{
			return isMark(2);
		}
		public int characterId
		{
			get
			{
				return this._characterId;
			}
			set
			{
				this._characterId = value;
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
		public bool HasExp()
		{
			return isMark(4);
		}
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
				mark(4);
			}
		}
		public bool HasPlus()
		{
			return isMark(5);
		}
		public sbyte plus
		{
			get
			{
				return this._plus;
			}
			set
			{
				this._plus = value;
				mark(5);
			}
		}
		public bool HasSkill1Lv()
		{
			return isMark(6);
		}
		public sbyte skill1Lv
		{
			get
			{
				return this._skill1Lv;
			}
			set
			{
				this._skill1Lv = value;
				mark(6);
			}
		}
		public bool HasSkill2Lv()
		{
			return isMark(7);
		}
		public sbyte skill2Lv
		{
			get
			{
				return this._skill2Lv;
			}
			set
			{
				this._skill2Lv = value;
				mark(7);
			}
		}
		public bool HasSkill3Lv()
		{
			return isMark(8);
		}
		public sbyte skill3Lv
		{
			get
			{
				return this._skill3Lv;
			}
			set
			{
				this._skill3Lv = value;
				mark(8);
			}
		}
		public bool HasSkill4Lv()
		{
			return isMark(9);
		}
		public sbyte skill4Lv
		{
			get
			{
				return this._skill4Lv;
			}
			set
			{
				this._skill4Lv = value;
				mark(9);
			}
		}
		public bool HasEquipment1()
		{
			return isMark(10);
		}
		public int equipment1
		{
			get
			{
				return this._equipment1;
			}
			set
			{
				this._equipment1 = value;
				mark(10);
			}
		}
		public bool HasPlayerId()
		{
			return isMark(11);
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
				mark(11);
			}
		}
		public bool HasPlayerName()
		{
			return isMark(12);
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
				mark(12);
			}
		}
		public bool HasPlayerLv()
		{
			return isMark(13);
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
				mark(13);
			}
		}

		public override void read(GByteBuf buf)
		{
			// The stamps come first because the isMark checks below decide which values the buffer
			// holds, and those values must come in the same numbered order that write uses.
			readStamps(buf);
			if(isMark(1))
			{
				this.id = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				this.characterId = ReadIntValue(buf);
			}
			if(isMark(3))
			{
				this.lv = ReadIntValue(buf);
			}
			if(isMark(4))
			{
				this.exp = ReadIntValue(buf);
			}
			if(isMark(5))
			{
				// The small fields are one raw byte with no type tag, so a byte of 0xFF reads back
				// as -1.
				this.plus = (sbyte)buf.ReadByte();
			}
			if(isMark(6))
			{
				this.skill1Lv = (sbyte)buf.ReadByte();
			}
			if(isMark(7))
			{
				this.skill2Lv = (sbyte)buf.ReadByte();
			}
			if(isMark(8))
			{
				this.skill3Lv = (sbyte)buf.ReadByte();
			}
			if(isMark(9))
			{
				this.skill4Lv = (sbyte)buf.ReadByte();
			}
			if(isMark(10))
			{
				this.equipment1 = ReadIntValue(buf);
			}
			if(isMark(11))
			{
				// The id is read as a short length followed by that many signed bytes.
				this.playerId = buf.ReadSBytes(buf.ReadShort());
			}
			if(isMark(12))
			{
				this.playerName = buf.ReadString();
			}
			if(isMark(13))
			{
				this.playerLv = ReadIntValue(buf);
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
				basicWrite(buf, this.characterId);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.lv);
			}
			if(isMark(4))
			{
				basicWrite(buf, this.exp);
			}
			if(isMark(5))
			{
				basicWrite(buf, this.plus);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.skill1Lv);
			}
			if(isMark(7))
			{
				basicWrite(buf, this.skill2Lv);
			}
			if(isMark(8))
			{
				basicWrite(buf, this.skill3Lv);
			}
			if(isMark(9))
			{
				basicWrite(buf, this.skill4Lv);
			}
			if(isMark(10))
			{
				basicWrite(buf, this.equipment1);
			}
			if(isMark(11))
			{
				basicWrite(buf, this.playerId);
			}
			if(isMark(12))
			{
				basicWrite(buf, this.playerName);
			}
			if(isMark(13))
			{
				basicWrite(buf, this.playerLv);
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			// One type byte sets the width: 1 reads a signed byte (1 followed by 0xFE gives -2), 2
			// reads a short, and any other tag reads a four-byte int.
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

		public void copyfrom(PCharacter from)
		{
			// Copies by writing the source into a fresh buffer and reading it back. Fields not
			// marked on the source are not assigned, so they keep their old values.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		public override int GetHashCode()
		{
			// Depends only on id so that it agrees with Equals; id 5 gives 629 + 5 = 634.
			return 37 * 17 + this.id;
		}

		public override bool Equals(object obj)
		{
			// Null or any other type gives false. Two records with the same id are equal even when
			// every other field differs.
			PCharacter o = obj as PCharacter;
			return o != null && o.id == this.id;
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PCharacter o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.characterId = o.characterId;
				}
				if(o.isMark(3))
				{
					this.lv = o.lv;
				}
				if(o.isMark(4))
				{
					this.exp = o.exp;
				}
				if(o.isMark(5))
				{
					this.plus = o.plus;
				}
				if(o.isMark(6))
				{
					this.skill1Lv = o.skill1Lv;
				}
				if(o.isMark(7))
				{
					this.skill2Lv = o.skill2Lv;
				}
				if(o.isMark(8))
				{
					this.skill3Lv = o.skill3Lv;
				}
				if(o.isMark(9))
				{
					this.skill4Lv = o.skill4Lv;
				}
				if(o.isMark(10))
				{
					this.equipment1 = o.equipment1;
				}
				if(o.isMark(11))
				{
					// The array reference is shared with the source, not copied.
					this.playerId = o.playerId;
				}
				if(o.isMark(12))
				{
					this.playerName = o.playerName;
				}
				if(o.isMark(13))
				{
					this.playerLv = o.playerLv;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PCharacter o)
		{
			// With no list, map or record field here, each marked field is simply overwritten, the
			// same as in Replace1.
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.id = o.id;
				}
				if(o.isMark(2))
				{
					this.characterId = o.characterId;
				}
				if(o.isMark(3))
				{
					this.lv = o.lv;
				}
				if(o.isMark(4))
				{
					this.exp = o.exp;
				}
				if(o.isMark(5))
				{
					this.plus = o.plus;
				}
				if(o.isMark(6))
				{
					this.skill1Lv = o.skill1Lv;
				}
				if(o.isMark(7))
				{
					this.skill2Lv = o.skill2Lv;
				}
				if(o.isMark(8))
				{
					this.skill3Lv = o.skill3Lv;
				}
				if(o.isMark(9))
				{
					this.skill4Lv = o.skill4Lv;
				}
				if(o.isMark(10))
				{
					this.equipment1 = o.equipment1;
				}
				if(o.isMark(11))
				{
					this.playerId = o.playerId;
				}
				if(o.isMark(12))
				{
					this.playerName = o.playerName;
				}
				if(o.isMark(13))
				{
					this.playerLv = o.playerLv;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PCharacter o)
		{
			// With no list or map field there is nothing to remove, so a non-null source changes
			// nothing.
			if(o != null)
			{
			}
		}
	}
}
