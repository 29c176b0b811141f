/*
 * Holds one dungeon's state as three marked fields: a coin count, a list of character records and
 * a map of buff records keyed by int. read and write carry only the marked fields, in number
 * order, and send lists and maps as a short count followed by their items. Replace2 merges lists
 * by character id through PCharacter.Equals and merges maps by key, while Replace1 takes the
 * source's collections as they are.
 */
using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Progress in one dungeon: coins, the uploaded characters and the buffs by id.
	/// </summary>
	public class PDungeon : g.net.GProtocolClass
	{
		private int _dungeonCoin;
		private List<PCharacter> _dungeonCharacterList;
		private Dictionary<int, PDungeonBuf> _dungeonBufList;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 12;
		}

		public override int maxFid()
		{
			return 3;
		}

		public bool HasDungeonCoin()
		{
			return isMark(1);
		}
		public int dungeonCoin
		{
			get
			{
				return this._dungeonCoin;
			}
			set
			{
				this._dungeonCoin = value;
				mark(1);
			}
		}
		public bool HasDungeonCharacterList()
		{
			return isMark(2);
		}
		public List<PCharacter> dungeonCharacterList
		{
			get
			{
				return this._dungeonCharacterList;
			}
			set
			{
				this._dungeonCharacterList = value;
				mark(2);
			}
		}
		public bool HasDungeonBufList()
		{
			return isMark(3);
		}
		public Dictionary<int, PDungeonBuf> dungeonBufList
		{
			get
			{
				return this._dungeonBufList;
			}
			set
			{
				this._dungeonBufList = value;
				mark(3);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.dungeonCoin = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				short tmpListLen = buf.ReadShort();
				// A negative count makes the List constructor throw. isNullGProtocolClass is
				// checked before each item, and where it is true the list keeps a null entry.
				this.dungeonCharacterList = new List<PCharacter>(tmpListLen);
				for(int i = 0; i < tmpListLen; ++i)
				{
					PCharacter tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						tmpItem = new PCharacter();
						tmpItem.read(buf);
					}
					this.dungeonCharacterList.Add(tmpItem);
				}
			}
			if(isMark(3))
			{
				// A map is a short count, then key and value pairs.
				short tmpMapLen = buf.ReadShort();
				this.dungeonBufList = new Dictionary<int, PDungeonBuf>();
				for(int i = 0; i < tmpMapLen; ++i)
				{
					int tmpKey;
					tmpKey = ReadIntValue(buf);
					PDungeonBuf tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						tmpItem = new PDungeonBuf();
						tmpItem.read(buf);
					}
					// A key that repeats in the buffer keeps its last value.
					this.dungeonBufList[tmpKey] = tmpItem;
				}
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.dungeonCoin);
			}
			if(isMark(2))
			{
				basicWrite<PCharacter>(buf, this.dungeonCharacterList);
			}
			if(isMark(3))
			{
				// A null map is written as count 0, so reading it back gives an empty map rather
				// than null.
				buf.WriteShort((short)(this.dungeonBufList == null ? 0 : this.dungeonBufList.Count));
				if(this.dungeonBufList != null)
				{
					foreach(KeyValuePair<int, PDungeonBuf> it in this.dungeonBufList)
					{
						basicWrite(buf, it.Key);
						// The cast makes the GProtocolClass overload of basicWrite take the value.
						basicWrite(buf, (g.net.GProtocolClass)it.Value);
					}
				}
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

		public void copyfrom(PDungeon from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PDungeon o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.dungeonCoin = o.dungeonCoin;
				}
				if(o.isMark(2))
				{
					// The source's list and map objects are taken by reference, so later changes
					// to them show here too.
					this.dungeonCharacterList = o.dungeonCharacterList;
				}
				if(o.isMark(3))
				{
					this.dungeonBufList = o.dungeonBufList;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PDungeon o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.dungeonCoin = o.dungeonCoin;
				}
				if(o.isMark(2))
				{
					// If either side is null, the source list replaces this one, whether or not it
					// is null.
					if(this.dungeonCharacterList == null || o.dungeonCharacterList == null)
					{
						this.dungeonCharacterList = o.dungeonCharacterList;
					}
					else
					{
						foreach(PCharacter it in o.dungeonCharacterList)
						{
							// IndexOf matches by id. If this list holds ids 3 and 7 and the source
							// holds 7 at level 10 and 9, entry 7 gets level 10 through Replace2
							// and 9 is appended.
							int index = this.dungeonCharacterList.IndexOf(it);
							if(index >= 0 && it != null)
							{
								this.dungeonCharacterList[index].Replace2(it);
							}
							else
							{
								// Null source items also reach this branch and are appended.
								this.dungeonCharacterList.Add(it);
							}
						}
					}
				}
				if(o.isMark(3))
				{
					if(this.dungeonBufList == null || o.dungeonBufList == null)
					{
						this.dungeonBufList = o.dungeonBufList;
					}
					else
					{
						foreach(KeyValuePair<int, PDungeonBuf> it in o.dungeonBufList)
						{
							// Map values are replaced whole, not merged field by field.
							this.dungeonBufList[it.Key] = it.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PDungeon o)
		{
			if(o != null)
			{
				if(o.isMark(2) && o.dungeonCharacterList != null && this.dungeonCharacterList != null)
				{
					foreach(PCharacter it in o.dungeonCharacterList)
					{
						// Remove takes out only the first item with an equal id, and an absent
						// item is skipped.
						this.dungeonCharacterList.Remove(it);
					}
				}
				if(o.isMark(3) && o.dungeonBufList != null && this.dungeonBufList != null)
				{
					// Only the source's keys are used; its values are ignored, and absent keys
					// change nothing.
					foreach(int key in o.dungeonBufList.Keys)
					{
						this.dungeonBufList.Remove(key);
					}
				}
			}
		}
	}
}
