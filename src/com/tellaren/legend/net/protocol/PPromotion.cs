using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Growth fund state.
	/// </summary>
	public class PPromotion : g.net.GProtocolClass
	{
		private bool _buyGrowth;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 15;
		}

		public override int maxFid()
		{
			return 1;
		}

		public bool HasBuyGrowth()
		{
			return isMark(1);
		}
		public bool buyGrowth
		{
			get
			{
				return this._buyGrowth;
			}
			set
			{
				this._buyGrowth = value;
				mark(1);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				this.buyGrowth = buf.ReadBool();
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.buyGrowth);
			}
		}

		public void copyfrom(PPromotion from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PPromotion o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.buyGrowth = o.buyGrowth;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PPromotion o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.buyGrowth = o.buyGrowth;
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PPromotion o)
		{
			if(o != null)
			{
			}
		}
	}
}
