using System.Collections.Generic;
using g.utils;
namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Extra data sent down with a sweep result: the characters gained.
	/// </summary>
	public class PDownloadParams : g.net.GProtocolClass
	{
		private List<PCharacter> _characters;

		public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

		public override int cid()
		{
			return 16;
		}

		public override int maxFid()
		{
			return 1;
		}

		public bool HasCharacters()
		{
			return isMark(1);
		}
		public List<PCharacter> characters
		{
			get
			{
				return this._characters;
			}
			set
			{
				this._characters = value;
				mark(1);
			}
		}

		public override void read(GByteBuf buf)
		{
			readStamps(buf);
			if(isMark(1))
			{
				short tmpListLen = buf.ReadShort();
				this.characters = new List<PCharacter>(tmpListLen);
				for(int i = 0; i < tmpListLen; ++i)
				{
					PCharacter tmpItem = null;
					if(!isNullGProtocolClass(buf))
					{
						tmpItem = new PCharacter();
						tmpItem.read(buf);
					}
					this.characters.Add(tmpItem);
				}
			}
		}

		public override void write(GByteBuf buf)
		{
			writeStamps(buf);
			if(isMark(1))
			{
				basicWrite<PCharacter>(buf, this.characters);
			}
		}

		public void copyfrom(PDownloadParams from)
		{
			GByteBuf tmpBuf = new GByteBuf();
			from.write(tmpBuf);
			read(tmpBuf);
		}

		/// <summary>
		/// Overwrites each field marked on the source.
		/// </summary>
		public void Replace1(PDownloadParams o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					this.characters = o.characters;
				}
			}
		}

		/// <summary>
		/// Merges the source in: lists merge by item equality, maps by key, embedded records field by
		/// field; other marked fields are overwritten.
		/// </summary>
		public void Replace2(PDownloadParams o)
		{
			if(o != null)
			{
				if(o.isMark(1))
				{
					if(this.characters == null || o.characters == null)
					{
						this.characters = o.characters;
					}
					else
					{
						foreach(PCharacter it in o.characters)
						{
							int index = this.characters.IndexOf(it);
							if(index >= 0 && it != null)
							{
								this.characters[index].Replace2(it);
							}
							else
							{
								this.characters.Add(it);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the source's list items (by equality) and map keys from this record.
		/// </summary>
		public void Remove1(PDownloadParams o)
		{
			if(o != null)
			{
				if(o.isMark(1) && o.characters != null && this.characters != null)
				{
					foreach(PCharacter it in o.characters)
					{
						this.characters.Remove(it);
					}
				}
			}
		}
	}
}
