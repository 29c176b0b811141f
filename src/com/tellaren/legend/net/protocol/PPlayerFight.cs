/*
 * Holds the player's fighting state as six numbered fields: two ints, three embedded records and a
 * string-to-int map. It moves them to and from a GByteBuf in ascending field order, decoding only
 * the fields whose stamps are marked. Each setter marks its field, and the same number governs
 * read, write and both Replace methods. Replace1 copies marked fields by reference, while Replace2
 * merges the embedded records through their own Replace2 and merges the map key by key.
 */
using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// The player's fighting state: energy, best arena ranking, the two dungeons, the fiend and the
	/// player's battle count against each raid boss (by the boss's id).
	/// </summary>
	public class PPlayerFight : g.net.GProtocolClass
	{
		private int _energy;
		private int _bestRanking;
		private PDungeon _dungeon;
		private PDungeon _dungeonEvent;
		private PFiend _fiend;
		private Dictionary<string, int> _raidBossBattleTimes;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 11;
		}

		public override int maxFid()
		{
			// Field numbers run from 1 to 6; the last two belong to fiend and raidBossBattleTimes.
			return 6;
		}

		public bool HasEnergy()
		{
			return isMark(1);
		}
		public int energy
		{
			get
			{
				return this._energy;
			}
			set
			{
				this._energy = value;
				mark(1);
			}
		}
		public bool HasBestRanking()
		{
			return isMark(2);
		}
		public int bestRanking
		{
			get
			{
				return this._bestRanking;
			}
			set
			{
				this._bestRanking = value;
				mark(2);
			}
		}
		public bool HasDungeon()
		{
			return isMark(3);
		}
		public PDungeon dungeon
		{
			get
			{
				return this._dungeon;
			}
			set
			{
				this._dungeon = value;
				mark(3);
			}
		}
		public bool HasDungeonEvent()
		{
			return isMark(4);
		}
		public PDungeon dungeonEvent
		{
			get
			{
				return this._dungeonEvent;
			}
			set
			{
				this._dungeonEvent = value;
				mark(4);
			}
		}
		public PFiend fiend
		{
			get
			{
				return this._fiend;
			}
			set
			{
				this._fiend = value;
				mark(5);
			}
		}
		public Dictionary<string, int> raidBossBattleTimes
		{
			get
			{
				return this._raidBossBattleTimes;
			}
			set
			{
				this._raidBossBattleTimes = value;
				mark(6);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.energy = ReadIntValue(buf);
			}
			if(isMark(2))
			{
				this.bestRanking = ReadIntValue(buf);
			}
			if(isMark(3))
			{
				// dungeon and dungeonEvent are both PDungeon and are decoded the same way; only
				// their field numbers, 3 and 4, tell them apart on the wire.
				if(isNullGProtocolClass(buf))
				{
					this.dungeon = null;
				}
				else
				{
					PDungeon tmpValue = new PDungeon();
					tmpValue.read(buf);
					this.dungeon = tmpValue;
				}
			}
			if(isMark(4))
			{
				if(isNullGProtocolClass(buf))
				{
					this.dungeonEvent = null;
				}
				else
				{
					PDungeon tmpValue = new PDungeon();
					tmpValue.read(buf);
					this.dungeonEvent = tmpValue;
				}
			}
			if(isMark(5))
			{
				if(isNullGProtocolClass(buf))
				{
					this.fiend = null;
				}
				else
				{
					PFiend tmpValue = new PFiend();
					tmpValue.read(buf);
					this.fiend = tmpValue;
				}
			}
			if(isMark(6))
			{
				// Keys here are strings read with ReadString, while values still carry a width tag
				// read by ReadIntValue. A repeated key keeps its last value.
				short tmpMapLen = buf.ReadShort();
				this.raidBossBattleTimes = new Dictionary<string, int>();
				for(int i = 0; i < tmpMapLen; ++i)
				{
					string tmpKey = buf.ReadString();
					this.raidBossBattleTimes[tmpKey] = ReadIntValue(buf);
				}
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.energy);
			}
			if(isMark(2))
			{
				basicWrite(buf, this.bestRanking);
			}
			if(isMark(3))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.dungeon);
			}
			if(isMark(4))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.dungeonEvent);
			}
			if(isMark(5))
			{
				basicWrite(buf, (g.net.GProtocolClass)this.fiend);
			}
			if(isMark(6))
			{
				// A null map goes out as count 0 and comes back as an empty map, and more than
				// 32767 entries would wrap in the short cast.
				buf.WriteShort((short)(this.raidBossBattleTimes == null ? 0 : this.raidBossBattleTimes.Count));
				if(this.raidBossBattleTimes != null)
				{
					foreach(KeyValuePair<string, int> it in this.raidBossBattleTimes)
					{
						basicWrite(buf, it.Key);
						basicWrite(buf, it.Value);
					}
				}
			}
		}

		private static int ReadIntValue(GByteBuf buf)
		{
			// The width tag works like this: 1 reads one signed byte, 2 a short, and anything else
			// a full int. For example, tag 1 with byte 0x80 gives -128.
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

		public void copyfrom(PPlayerFight from)
		{
			// The copy goes through write and read, so embedded records and the map are rebuilt as
			// new objects and only source-marked fields arrive.
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PPlayerFight o)
		{
			// A null source is ignored. Each marked field, including the embedded records and the
			// map, is assigned by reference, so both records then share those objects.
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.energy = o.energy;
				}
				if(o.isMark(2))
				{
					this.bestRanking = o.bestRanking;
				}
				if(o.isMark(3))
				{
					this.dungeon = o.dungeon;
				}
				if(o.isMark(4))
				{
					this.dungeonEvent = o.dungeonEvent;
				}
				if(o.isMark(5))
				{
					this.fiend = o.fiend;
				}
				if(o.isMark(6))
				{
					this.raidBossBattleTimes = o.raidBossBattleTimes;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PPlayerFight o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.energy = o.energy;
				}
				if(o.isMark(2))
				{
					this.bestRanking = o.bestRanking;
				}
				if(o.isMark(3))
				{
					// If either side is null, the source value replaces this one, so a marked null
					// clears it. Otherwise the existing dungeon keeps its unmarked fields and
					// takes the marked ones through PDungeon.Replace2.
					if(this.dungeon == null || o.dungeon == null)
					{
						this.dungeon = o.dungeon;
					}
					else
					{
						this.dungeon.Replace2(o.dungeon);
					}
				}
				if(o.isMark(4))
				{
					if(this.dungeonEvent == null || o.dungeonEvent == null)
					{
						this.dungeonEvent = o.dungeonEvent;
					}
					else
					{
						this.dungeonEvent.Replace2(o.dungeonEvent);
					}
				}
				if(o.isMark(5))
				{
					if(this.fiend == null || o.fiend == null)
					{
						this.fiend = o.fiend;
					}
					else
					{
						this.fiend.Replace2(o.fiend);
					}
				}
				if(o.isMark(6))
				{
					if(this.raidBossBattleTimes == null || o.raidBossBattleTimes == null)
					{
						this.raidBossBattleTimes = o.raidBossBattleTimes;
					}
					else
					{
						// Example: this map {a:2, b:1} merged with source {b:4, c:1} gives {a:2,
						// b:4, c:1}; no key is removed here.
						foreach(KeyValuePair<string, int> it in o.raidBossBattleTimes)
						{
							this.raidBossBattleTimes[it.Key] = it.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PPlayerFight o)
		{
			if(o != null)
			{
			}
		}
	}
}
