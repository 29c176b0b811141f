using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Shop state: purchases made today per energy shop position.
	/// </summary>
	public class PPlayerShop : g.net.GProtocolClass
	{
		private Dictionary<short, int> _energyMarkets;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 13;
		}

		public override int maxFid()
		{
			return 1;
		}

		public bool HasEnergyMarkets()
		{
			return isMark(1);
		}
		public Dictionary<short, int> energyMarkets
		{
			get
			{
				return this._energyMarkets;
			}
			set
			{
				this._energyMarkets = value;
				mark(1);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				// A map is a short count, then key and value pairs.
				short tmpMapLen = buf.ReadShort();
				this.energyMarkets = new Dictionary<short, int>();
				for(int i = 0; i < tmpMapLen; ++i)
				{
					short tmpKey;
					tmpKey = buf.ReadShort();
					int tmpItem;
					tmpItem = ReadIntValue(buf);
					this.energyMarkets[tmpKey] = tmpItem;
				}
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				buf.WriteShort((short)(this.energyMarkets == null ? 0 : this.energyMarkets.Count));
				if(this.energyMarkets != null)
				{
					foreach(KeyValuePair<short, int> it in this.energyMarkets)
					{
						basicWrite(buf, it.Key);
						basicWrite(buf, it.Value);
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

		public void copyfrom(PPlayerShop from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PPlayerShop o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.energyMarkets = o.energyMarkets;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PPlayerShop o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					if(this.energyMarkets == null || o.energyMarkets == null)
					{
						this.energyMarkets = o.energyMarkets;
					}
					else
					{
						foreach(KeyValuePair<short, int> it in o.energyMarkets)
						{
							this.energyMarkets[it.Key] = it.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PPlayerShop o)
		{
			if(o != null)
			{
				if(o.isMark(1) && o.energyMarkets != null && this.energyMarkets != null)
				{
					foreach(short key in o.energyMarkets.Keys)
					{
						this.energyMarkets.Remove(key);
					}
				}
			}
		}
	}
}
