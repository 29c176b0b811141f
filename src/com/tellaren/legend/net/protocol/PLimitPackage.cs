/*
 * Carries a purchase package: an id, a list of PIdNum goods and a bought flag, each behind a
 * presence mark, serialised to and from a GByteBuf. The goods list travels as a length followed by
 * entries that may be null. Replace1 swaps in the other list reference, while Replace2 merges item
 * by item and can pass newly added items to a callback that AddGoodsDelegate registers under the
 * goods field id 2. Remove1 deletes matching items.
 */
namespace com.tellaren.legend.net.protocol  
{
	using System;
	using System.Collections.Generic;
	using g.utils;
	using g.net;
	public class	PLimitPackage : GProtocolClass 	{

		//using function prototype
		public delegate void OnInsertGoods(List<PIdNum> value);

		private		int _iapID;
		public		bool HasIapID(){return isMark(1);}
		public		int iapID
		{
			get
			{
				return this._iapID;
			}
			set
			{
				this._iapID = value; mark(1);
			}
		}
		/// <summary>
		/// Stores the callback under key 2, the goods field id, replacing any earlier one, so at
		/// most one callback runs per merge.
		/// </summary>
		public void AddGoodsDelegate(OnInsertGoods dfunc)
		{
			if(!delegateFunctions.ContainsKey(2))
				delegateFunctions.Add(2, dfunc);
			else
				delegateFunctions[2] = dfunc;
		}
		private		List<PIdNum> _goods;
		public		bool HasGoods(){return isMark(2);}
		public		List<PIdNum> goods
		{
			get
			{
				return this._goods;
			}
			set
			{
				this._goods = value; mark(2);
			}
		}
		private		bool _bought;
		public		bool HasBought(){return isMark(3);}
		public		bool bought
		{
			get
			{
				return this._bought;
			}
			set
			{
				this._bought = value; mark(3);
			}
		}
	public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();
		public 	PLimitPackage()
		{
		    
		}


		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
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

				this.iapID = tmpValue;
			}
			if(isMark(2))
			{
				PIdNum tmpItem;
				// The length is a signed short, so at most 32767 items; each entry is checked for
				// a null marker before a new PIdNum reads itself.
				short tmpListLen = buf.ReadShort();
				this.goods = new List<PIdNum>(tmpListLen);

				for(int i = 0; i < tmpListLen; ++i)
				{
				    if(isNullGProtocolClass(buf))
				    {
				        tmpItem = null;
				    }
				    else
				    {
						tmpItem = new PIdNum();
						tmpItem.read(buf);
					}

				        this.goods.Add(tmpItem);
				}
			}
			if(isMark(3))
			{
				this.bought = buf.ReadBool();
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite(buf, this.iapID);
			}
			if(isMark(2))
			{
				this.basicWrite<PIdNum>(buf, this.goods);
			}
			if(isMark(3))
			{
				basicWrite(buf, this.bought);
			}
		}


		public override int	maxFid()
		{
			return 3;
		}
		public override int cid()
		{
			return 39;
		}
		public void copyfrom(PLimitPackage from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}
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
		 id <1 2 3 >

*/
		public void Replace1(PLimitPackage o)
		{
			if(o != null)
			{
				//overwrite the iapID filed;
				if(o.isMark(1))
				{
					this.iapID = o.iapID;
				}
				//overwrite the goods filed;
				if(o.isMark(2))
				{
					this.goods = o.goods;
				}
				//overwrite the bought filed;
				if(o.isMark(3))
				{
					this.bought = o.bought;
				}
			}
		}

		public void Replace2(PLimitPackage o)
		{
			if(o != null)
			{
				//overwrite the iapID filed;
				if(o.isMark(1))
				{
					this.iapID = o.iapID;
				}
				//overwrite the goods filed;
				if(o.isMark(2))
				{
					// With no current list the incoming reference is adopted, so both objects then
					// share one list and later changes to it show in both.
					if(this.goods == null)
					{
						this.goods = o.goods;
					}
					else
					{
						object func = null;
						if(delegateFunctions.ContainsKey(2))
						{
							func = delegateFunctions[2];
						}
						List<PIdNum> newList = null;
						// The list of new items is built only when a callback is registered.
						if(func != null)
						{
							newList = new List<PIdNum>();
						}
						foreach(PIdNum it in o.goods)
						{
							// IndexOf finds a match through PIdNum's Equals; a match is merged in
							// place with Replace2, otherwise the item is appended and recorded as
							// new.
							int index = this.goods.IndexOf(it);
							if(index >= 0)
							{
								this.goods[index].Replace2(it);
							}
							else
							{
								this.goods.Add(it);
								if(newList != null)
									newList.Add(it);
							}
						}
						// The callback runs once after the loop and receives an empty list when
						// every incoming item matched an existing one.
						if(func != null)
						{
							((OnInsertGoods)func)(newList);
						}
					}
				}
				//overwrite the bought filed;
				if(o.isMark(3))
				{
					this.bought = o.bought;
				}
			}
		}
		public void Remove1(PLimitPackage o)
		{
			if(o != null)
			{
				//remove from the goods filed;
				if(o.isMark(2))
				{
					// Removes only the first match for each incoming item, so if this.goods holds
					// duplicates, one copy is taken out per incoming entry.
					foreach(PIdNum it in o.goods)
					{
						int index = this.goods.IndexOf(it);
						if(index >= 0)
						{
							this.goods.RemoveAt(index);
						}
					}
				}
			}
		}

	}
}
