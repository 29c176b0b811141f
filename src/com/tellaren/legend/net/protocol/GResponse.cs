using System;
using System.Collections.Generic;
using g.net;
using Libra.Unity;

namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// A game-server reply; the network process sets SocketResponse on success, whose value 0 is the
	/// error code and whose later values the subclasses read.
	/// </summary>
	public class GResponse : LResponse
	{
		private GSocketResponse m_SocketResponse;
		private Dictionary<int, object> m_Lists = new Dictionary<int, object>();

		public GSocketResponse SocketResponse
		{
			get
			{
				return m_SocketResponse;
			}
			set
			{
				m_SocketResponse = value;
				OnReceive();
			}
		}

		public override int ResponseID
		{
			get
			{
				return m_SocketResponse.GetProtocolCode();
			}
		}

		/// <summary>
		/// Called once the reply is attached, for replies that update the game data themselves.
		/// </summary>
		protected virtual void OnReceive()
		{
		}

		protected object Get(int index)
		{
			return m_SocketResponse.Get(index);
		}

		protected int GetInt(int index)
		{
			return m_SocketResponse.GetInt(index);
		}

		protected long GetLong(int index)
		{
			object value = Get(index);
			return value == null ? 0 : Convert.ToInt64(value);
		}

		protected bool GetBool(int index)
		{
			object value = Get(index);
			return value != null && Convert.ToBoolean(value);
		}

		protected string GetString(int index)
		{
			return Get(index) as string;
		}

		/// <summary>
		/// The record list at index as a list of T, the same list on every call.
		/// </summary>
		protected List<T> GetList<T>(int index) where T : GProtocolClass
		{
			object list;
			if (!m_Lists.TryGetValue(index, out list))
			{
				List<GProtocolClass> records = Get(index) as List<GProtocolClass>;
				list = records == null ? null : records.ConvertAll(r => (T)r);
				m_Lists[index] = list;
			}
			return (List<T>)list;
		}
	}
}
