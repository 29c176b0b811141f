/*
 * Carries the whole player record and converts it to and from a GByteBuf. The record has eighteen
 * numbered fields: scalars and a time, lists of characters, items and levels, three embedded
 * records, and two int-to-int maps. read takes the stamps and then decodes each marked field in
 * ascending field number, building fresh nested records and collections; write emits the same
 * marked fields in the same order. The update methods apply another PPlayer only where that record
 * is marked. Replace1 overwrites, Replace2 merges lists by element equality, embedded records
 * through their own Replace2 and maps by key, and Remove1 deletes matching list elements and map
 * keys.
 */
using System;
using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// The whole player record the server sends at login and in part with every update.
	/// </summary>
	public class PPlayer : g.net.GProtocolClass
	{
		private sbyte[] _pid;
		private string _name;
		private int _lv;
		private int _exp;
		private int _goldCoin;
		private int _gameCoin;
		private DateTime _registerTime;
		private short _initCharacterId;
		private int _arenaScore;
		private int _dungeonScore;
		private List<PCharacter> _character;
		private List<PItem> _items;
		private List<PLevel> _levels;
		private PPlayerFight _playerFight;
		private PPlayerShop _playerShop;
		private PPromotion _PPromotion;
		private Dictionary<int, int> _gachaCount;
		private Dictionary<int, int> _chargeEventInfo;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 1;
		}

		public override int maxFid()
		{
			// Matches the eighteen field numbers used by the setters, read and write.
			return 18;
		}

		public bool HasPid()
		{
			return isMark(1);
		}
		public sbyte[] pid
		{
			get
			{
				return this._pid;
			}
			set
			{
				this._pid = value;
				// Assigning through any setter, including assigning null, marks the field, so it
				// is written and takes part in Replace1, Replace2 and Remove1 when this record is
				// applied to another.
				mark(1);
			}
		}
		public bool HasName()
		{
			return isMark(2);
		}
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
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
		public bool HasGoldCoin()
		{
			return isMark(5);
		}
		public int goldCoin
		{
			get
			{
				return this._goldCoin;
			}
			set
			{
				this._goldCoin = value;
				mark(5);
			}
		}
		public bool HasGameCoin()
		{
			return isMark(6);
		}
		public int gameCoin
		{
			get
			{
				return this._gameCoin;
			}
			set
			{
				this._gameCoin = value;
				mark(6);
			}
		}
		public bool HasRegisterTime()
		{
			return isMark(7);
		}
		public DateTime registerTime
		{
			get
			{
				return this._registerTime;
			}
			set
			{
				this._registerTime = value;
				mark(7);
			}
		}
		public bool HasInitCharacterId()
		{
			return isMark(8);
		}
		public short initCharacterId
		{
			get
			{
				return this._initCharacterId;
			}
			set
			{
				this._initCharacterId = value;
				mark(8);
			}
		}
		public bool HasArenaScore()
		{
			return isMark(9);
		}
		public int arenaScore
		{
			get
			{
				return this._arenaScore;
			}
			set
			{
				this._arenaScore = value;
				mark(9);
			}
		}
		public bool HasDungeonScore()
		{
			return isMark(10);
		}
		public int dungeonScore
		{
			get
			{
				return this._dungeonScore;
			}
			set
			{
				this._dungeonScore = value;
				mark(10);
			}
		}
		public bool HasCharacter()
		{
			return isMark(11);
		}
		public List<PCharacter> character
		{
			get
			{
				return this._character;
			}
			set
			{
				this._character = value;
				mark(11);
			}
		}
		public bool HasItems()
		{
			return isMark(12);
		}
		public List<PItem> items
		{
			get
			{
				return this._items;
			}
			set
			{
				this._items = value;
				mark(12);
			}
		}
		public bool HasLevels()
		{
			return isMark(13);
		}
		public List<PLevel> levels
		{
			get
			{
				return this._levels;
			}
			set
			{
				this._levels = value;
				mark(13);
			}
		}
		public bool HasPlayerFight()
		{
			return isMark(14);
		}
		public PPlayerFight playerFight
		{
			get
			{
				return this._playerFight;
			}
			set
			{
				this._playerFight = value;
				mark(14);
			}
		}
		public bool HasPlayerShop()
		{
			return isMark(15);
		}
		public PPlayerShop playerShop
		{
			get
			{
				return this._playerShop;
			}
			set
			{
				this._playerShop = value;
				mark(15);
			}
		}
		public bool HasPPromotion()
		{
			return isMark(16);
		}
		public PPromotion PPromotion
		{
			get
			{
				return this._PPromotion;
			}
			set
			{
				this._PPromotion = value;
				mark(16);
			}
		}
		public bool HasGachaCount()
		{
			return isMark(17);
		}
		public Dictionary<int, int> gachaCount
		{
			get
			{
				return this._gachaCount;
			}
			set
			{
				this._gachaCount = value;
				mark(17);
			}
		}
		public bool HasChargeEventInfo()
		{
			return isMark(18);
		}
		public Dictionary<int, int> chargeEventInfo
		{
			get
			{
				return this._chargeEventInfo;
			}
			set
			{
				this._chargeEventInfo = value;
				mark(18);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				// The id is a short length followed by that many signed bytes.
				this.pid = buf.ReadSBytes(buf.ReadShort());
			}
			if(isMark(2))
			{
				this.name = buf.ReadString();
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
				this.goldCoin = ReadIntValue(buf);
			}
			if(isMark(6))
			{
				this.gameCoin = ReadIntValue(buf);
			}
			if(isMark(7))
			{
				// The wire value is whole seconds counted from the DateTime built here, so 86400
				// adds exactly one day before the factory offset in milliseconds is added. The
				// 1000L makes the multiplication long; int arithmetic would overflow above
				// 2,147,483 seconds, which is almost 25 days.
				this.registerTime = new DateTime(1970, 1, 1).AddMilliseconds(buf.ReadInt() * 1000L).AddMilliseconds(GProtocolFactory.OffsetMillisecond);
			}
			if(isMark(8))
			{
				// Read as a bare short with no width tag, unlike the int fields.
				this.initCharacterId = buf.ReadShort();
			}
			if(isMark(9))
			{
				this.arenaScore = ReadIntValue(buf);
			}
			if(isMark(10))
			{
				this.dungeonScore = ReadIntValue(buf);
			}
			if(isMark(11))
			{
				// Each list is a short count followed by one entry per element. Each entry starts
				// with a null marker checked by isNullGProtocolClass, and a null entry is kept as
				// a null element, so the list length equals the count and callers must allow null
				// elements. A negative count would make the List constructor throw
				// ArgumentOutOfRangeException.
				short tmpListLen = buf.ReadShort();
				this.character = new List<PCharacter>(tmpListLen);
				for(int i = 0; i < tmpListLen; ++i)
				{
					PCharacter tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						// A new record is built for each element, so the list shares no objects
						// with earlier state.
						tmpItem = new PCharacter();
						tmpItem.read(buf);
					}
					this.character.Add(tmpItem);
				}
			}
			if(isMark(12))
			{
				short tmpListLen = buf.ReadShort();
				// Items use the same layout, and the new list replaces any earlier list object
				// rather than merging into it.
				this.items = new List<PItem>(tmpListLen);
				for(int i = 0; i < tmpListLen; ++i)
				{
					PItem tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						tmpItem = new PItem();
						tmpItem.read(buf);
					}
					this.items.Add(tmpItem);
				}
			}
			if(isMark(13))
			{
				short tmpListLen = buf.ReadShort();
				this.levels = new List<PLevel>(tmpListLen);
				for(int i = 0; i < tmpListLen; ++i)
				{
					PLevel tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						tmpItem = new PLevel();
						tmpItem.read(buf);
					}
					this.levels.Add(tmpItem);
				}
			}
			if(isMark(14))
			{
				// An embedded record is a null marker followed, when not null, by the record's own
				// stamps and fields. A null marker sets the property to null, and that assignment
				// still marks the field.
				if(isNullGProtocolClass(buf))
				{
					this.playerFight = null;
				}
				else
				{
					PPlayerFight tmpValue = new PPlayerFight();
					tmpValue.read(buf);
					this.playerFight = tmpValue;
				}
			}
			if(isMark(15))
			{
				if(isNullGProtocolClass(buf))
				{
					this.playerShop = null;
				}
				else
				{
					PPlayerShop tmpValue = new PPlayerShop();
					tmpValue.read(buf);
					this.playerShop = tmpValue;
				}
			}
			if(isMark(16))
			{
				if(isNullGProtocolClass(buf))
				{
					this.PPromotion = null;
				}
				else
				{
					PPromotion tmpValue = new PPromotion();
					tmpValue.read(buf);
					this.PPromotion = tmpValue;
				}
			}
			if(isMark(17))
			{
				// A map is a short count, then key and value pairs.
				short tmpMapLen = buf.ReadShort();
				// The map is built afresh. A key repeated on the wire keeps its last value,
				// because the indexer overwrites where Add would throw.
				this.gachaCount = new Dictionary<int, int>();
				for(int i = 0; i < tmpMapLen; ++i)
				{
					int tmpKey;
					tmpKey = ReadIntValue(buf);
					int tmpItem;
					tmpItem = ReadIntValue(buf);
					this.gachaCount[tmpKey] = tmpItem;
				}
			}
			if(isMark(18))
			{
				// A map is a short count, then key and value pairs.
				short tmpMapLen = buf.ReadShort();
				this.chargeEventInfo = new Dictionary<int, int>();
				for(int i = 0; i < tmpMapLen; ++i)
				{
					int tmpKey;
					tmpKey = ReadIntValue(buf);
					int tmpItem;
					tmpItem = ReadIntValue(buf);
					this.chargeEventInfo[tmpKey] = tmpItem;
				}
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.pid);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.name);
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
				basicWrite(buf, this.goldCoin);
			}
			if(isMark(6))
			{
				basicWrite(buf, this.gameCoin);
			}
			if(isMark(7))
			{
				basicWrite(buf, this.registerTime);
			}
			if(isMark(8))
			{
				basicWrite(buf, this.initCharacterId);
			}
			if(isMark(9))
			{
				basicWrite(buf, this.arenaScore);
			}
			if(isMark(10))
			{
				basicWrite(buf, this.dungeonScore);
			}
			if(isMark(11))
			{
				basicWrite<PCharacter>(buf, this.character);
			}
			if(isMark(12))
			{
				basicWrite<PItem>(buf, this.items);
			}
			if(isMark(13))
			{
				basicWrite<PLevel>(buf, this.levels);
			}
			if(isMark(14))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.playerFight);
			}
			if(isMark(15))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.playerShop);
			}
			if(isMark(16))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.PPromotion);
			}
			if(isMark(17))
			{
				// A null map is written as count 0, so the reader rebuilds it as an empty map
				// rather than null. The count is cast to short, so 40000 entries would be sent as
				// -25536.
				buf.WriteShort((short)(this.gachaCount == null ? 0 : this.gachaCount.Count));
				if(this.gachaCount != null)
				{
					foreach(KeyValuePair<int, int> it in this.gachaCount)
					{
						basicWrite(buf, it.Key);
						basicWrite(buf, it.Value);
					}
				}
			}
			if(isMark(18))
			{
				buf.WriteShort((short)(this.chargeEventInfo == null ? 0 : this.chargeEventInfo.Count));
				if(this.chargeEventInfo != null)
				{
					foreach(KeyValuePair<int, int> it in this.chargeEventInfo)
					{
						basicWrite(buf, it.Key);
						basicWrite(buf, it.Value);
					}
				}
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			// The tag before each int value picks its width: 1 is one signed byte, 2 is a short,
			// and any other tag is a full int. Tag 1 with byte 0xFE gives -2 through the sbyte
			// cast.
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

		public void copyfrom(PPlayer from)
		{
			// Round-tripping through a buffer gives this record new nested records and collections
			// built by read, unlike Replace1, which shares the source's objects. Only fields
			// marked on the source travel.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PPlayer o)
		{
			// Each marked source field is assigned by reference. After field 12 is copied, both
			// records hold the same List<PItem> object, so later edits to one list show in the
			// other.
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.pid = o.pid;
				}
				if(o.isMark(2))
				{
					this.name = o.name;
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
					this.goldCoin = o.goldCoin;
				}
				if(o.isMark(6))
				{
					this.gameCoin = o.gameCoin;
				}
				if(o.isMark(7))
				{
					this.registerTime = o.registerTime;
				}
				if(o.isMark(8))
				{
					this.initCharacterId = o.initCharacterId;
				}
				if(o.isMark(9))
				{
					this.arenaScore = o.arenaScore;
				}
				if(o.isMark(10))
				{
					this.dungeonScore = o.dungeonScore;
				}
				if(o.isMark(11))
				{
					this.character = o.character;
				}
				if(o.isMark(12))
				{
					this.items = o.items;
				}
				if(o.isMark(13))
				{
					this.levels = o.levels;
				}
				if(o.isMark(14))
				{
					this.playerFight = o.playerFight;
				}
				if(o.isMark(15))
				{
					this.playerShop = o.playerShop;
				}
				if(o.isMark(16))
				{
					this.PPromotion = o.PPromotion;
				}
				if(o.isMark(17))
				{
					this.gachaCount = o.gachaCount;
				}
				if(o.isMark(18))
				{
					this.chargeEventInfo = o.chargeEventInfo;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PPlayer o)
		{
			// A null source does nothing; pid, name, the scalars and registerTime are overwritten
			// just as in Replace1.
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.pid = o.pid;
				}
				if(o.isMark(2))
				{
					this.name = o.name;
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
					this.goldCoin = o.goldCoin;
				}
				if(o.isMark(6))
				{
					this.gameCoin = o.gameCoin;
				}
				if(o.isMark(7))
				{
					this.registerTime = o.registerTime;
				}
				if(o.isMark(8))
				{
					this.initCharacterId = o.initCharacterId;
				}
				if(o.isMark(9))
				{
					this.arenaScore = o.arenaScore;
				}
				if(o.isMark(10))
				{
					this.dungeonScore = o.dungeonScore;
				}
				if(o.isMark(11))
				{
					// If either side's list is null, the source list is taken whole, so a marked
					// null list on the source clears this one.
					if(this.character == null || o.character == null)
					{
						this.character = o.character;
					}
					else
					{
						foreach(PCharacter it in o.character)
						{
							// IndexOf compares using the element type's Equals. A match is merged
							// field by field through its Replace2; anything else, including a null
							// element, is appended by reference.
							int index = this.character.IndexOf(it);
							if(index >= 0 && it != null)
							{
								this.character[index].Replace2(it);
							}
							else
							{
								this.character.Add(it);
							}
						}
					}
				}
				if(o.isMark(12))
				{
					if(this.items == null || o.items == null)
					{
						this.items = o.items;
					}
					else
					{
						foreach(PItem it in o.items)
						{
							// Example: this list holds an item with id 7 and num 3, and the source
							// holds id 7 with num 5 plus an item with id 9. Id 7 is merged in
							// place to num 5, and the id 9 object is appended and shared with the
							// source.
							int index = this.items.IndexOf(it);
							// If the source list holds the same id twice, both are merged into the
							// first matching element here.
							if(index >= 0 && it != null)
							{
								this.items[index].Replace2(it);
							}
							else
							{
								this.items.Add(it);
							}
						}
					}
				}
				if(o.isMark(13))
				{
					if(this.levels == null || o.levels == null)
					{
						this.levels = o.levels;
					}
					else
					{
						foreach(PLevel it in o.levels)
						{
							int index = this.levels.IndexOf(it);
							if(index >= 0 && it != null)
							{
								this.levels[index].Replace2(it);
							}
							else
							{
								this.levels.Add(it);
							}
						}
					}
				}
				if(o.isMark(14))
				{
					// A null on either side takes the source value whole. Otherwise the existing
					// object is updated in place through PPlayerFight.Replace2 and keeps the
					// fields the source did not mark.
					if(this.playerFight == null || o.playerFight == null)
					{
						this.playerFight = o.playerFight;
					}
					else
					{
						this.playerFight.Replace2(o.playerFight);
					}
				}
				if(o.isMark(15))
				{
					if(this.playerShop == null || o.playerShop == null)
					{
						this.playerShop = o.playerShop;
					}
					else
					{
						this.playerShop.Replace2(o.playerShop);
					}
				}
				if(o.isMark(16))
				{
					if(this.PPromotion == null || o.PPromotion == null)
					{
						this.PPromotion = o.PPromotion;
					}
					else
					{
						this.PPromotion.Replace2(o.PPromotion);
					}
				}
				if(o.isMark(17))
				{
					if(this.gachaCount == null || o.gachaCount == null)
					{
						this.gachaCount = o.gachaCount;
					}
					else
					{
						foreach(KeyValuePair<int, int> it in o.gachaCount)
						{
							// Source keys overwrite or add entries, and keys found only here are
							// kept; deleting keys is left to Remove1.
							this.gachaCount[it.Key] = it.Value;
						}
					}
				}
				if(o.isMark(18))
				{
					if(this.chargeEventInfo == null || o.chargeEventInfo == null)
					{
						this.chargeEventInfo = o.chargeEventInfo;
					}
					else
					{
						foreach(KeyValuePair<int, int> it in o.chargeEventInfo)
						{
							this.chargeEventInfo[it.Key] = it.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PPlayer o)
		{
			// Only list and map fields are touched. Scalars and the three embedded records stay as
			// they are, even when marked on the source.
			if(o != null)
			{
				if(o.isMark(11) && o.character != null && this.character != null)
				{
					foreach(PCharacter it in o.character)
					{
						// List.Remove drops only the first element equal to the given one and
						// ignores misses.
						this.character.Remove(it);
					}
				}
				if(o.isMark(12) && o.items != null && this.items != null)
				{
					foreach(PItem it in o.items)
					{
						// Items compare by id, so a source item with id 7 and any count removes
						// this list's first item with id 7.
						this.items.Remove(it);
					}
				}
				if(o.isMark(13) && o.levels != null && this.levels != null)
				{
					foreach(PLevel it in o.levels)
					{
						this.levels.Remove(it);
					}
				}
				if(o.isMark(17) && o.gachaCount != null && this.gachaCount != null)
				{
					foreach(int key in o.gachaCount.Keys)
					{
						// Only the keys matter here: the source's values are ignored, and absent
						// keys are a no-op.
						this.gachaCount.Remove(key);
					}
				}
				if(o.isMark(18) && o.chargeEventInfo != null && this.chargeEventInfo != null)
				{
					foreach(int key in o.chargeEventInfo.Keys)
					{
						this.chargeEventInfo.Remove(key);
					}
				}
			}
		}
	}
}
