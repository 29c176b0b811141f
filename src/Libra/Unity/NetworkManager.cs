using System.Collections.Generic;
using UnityEngine.Events;

namespace Libra.Unity
{
	/// <summary>
	/// Front of the network layer: passes calls on to the network process and, on each Update,
	/// hands every reply it pops to the receivers registered for its code.
	/// </summary>
	public class NetworkManager
	{
		private static NetworkManager s_Instance;

		private INetworkProcess m_Process;
		private Dictionary<int, List<UnityAction<LResponse>>> m_Receivers = new Dictionary<int, List<UnityAction<LResponse>>>();

		public static NetworkManager GetHandler()
		{
			if (s_Instance == null)
			{
				s_Instance = new NetworkManager();
			}
			return s_Instance;
		}

		public void SetNetworkProcess(INetworkProcess process)
		{
			m_Process = process;
		}

		public void StartToConnect()
		{
			if (m_Process != null)
			{
				m_Process.OnStartToConnect();
			}
		}

		public void CloseConection()
		{
			if (m_Process != null)
			{
				m_Process.OnCloseConnection();
			}
		}

		public void SendRequest(LRequest request)
		{
			if (m_Process != null)
			{
				m_Process.OnSendRequest(request);
			}
		}

		public long GetServerTimeStamp()
		{
			return m_Process != null ? m_Process.OnGetServerTimeStamp() : 0;
		}

		public int GetOffsetMillisecond()
		{
			return m_Process != null ? m_Process.OnGetOffsetMillisecond() : 0;
		}

		public void RegisterResponseReceiver(int code, UnityAction<LResponse> receiver)
		{
			List<UnityAction<LResponse>> list;
			if (!m_Receivers.TryGetValue(code, out list))
			{
				list = new List<UnityAction<LResponse>>();
				m_Receivers[code] = list;
			}
			list.Add(receiver);
		}

		public void CancelResponseReceiver(int code, UnityAction<LResponse> receiver)
		{
			List<UnityAction<LResponse>> list;
			if (m_Receivers.TryGetValue(code, out list))
			{
				list.Remove(receiver);
			}
		}

		/// <summary>
		/// Called once a frame. Receivers added or cancelled during a dispatch apply from the next reply.
		/// </summary>
		public void Update()
		{
			if (m_Process == null)
			{
				return;
			}
			LResponse response;
			while ((response = m_Process.PopResponse()) != null)
			{
				List<UnityAction<LResponse>> list;
				if (m_Receivers.TryGetValue(response.ResponseID, out list))
				{
					foreach (UnityAction<LResponse> receiver in list.ToArray())
					{
						receiver(response);
					}
				}
			}
		}
	}
}
