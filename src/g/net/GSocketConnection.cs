using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace g.net
{
	/// <summary>
	/// TCP connection to a game server. A background thread connects, sends the login record under
	/// its code, and queues replies and connection events for PollMessage. The login reply carries
	/// [error, server time in ms, server offset in ms]. A frame with code 0 is the server closing the
	/// connection with a cause; any other lost connection is retried up to reconnectTimes times.
	/// Requests stay queued until a reply with their code arrives and are sent again after a reconnect.
	/// </summary>
	public class GSocketConnection
	{
		public const short CLOSE_CODE = 0;

		private string m_Ip;
		private int m_Port;
		private int m_ReconnectTimes;
		private int m_ReconnectInterval;
		private GProtocolClass m_Login;
		private short m_LoginCode;
		private GPFactory m_Factory;
		private string m_Name;

		private readonly object m_Lock = new object();
		private readonly List<GSocketRequest> m_Unanswered = new List<GSocketRequest>();
		private readonly ConcurrentQueue<GSocketMessage> m_Messages = new ConcurrentQueue<GSocketMessage>();
		private TcpClient m_Client;
		private Stream m_Stream;
		private volatile bool m_Shutdown;
		private long m_TimeDelta;
		private int m_OffsetMillisecond;

		public GSocketConnection(string ip, int port, int reconnectTimes, int reconnectInterval, GProtocolClass login, short loginCode, GPFactory factory, string name)
		{
			m_Ip = ip;
			m_Port = port;
			m_ReconnectTimes = reconnectTimes;
			m_ReconnectInterval = reconnectInterval;
			m_Login = login;
			m_LoginCode = loginCode;
			m_Factory = factory;
			m_Name = name;
			Thread thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Name = name;
			thread.Start();
		}

		public GSocketMessage PollMessage()
		{
			GSocketMessage message;
			return m_Messages.TryDequeue(out message) ? message : null;
		}

		public void Send(GSocketRequest request)
		{
			lock (m_Lock)
			{
				m_Unanswered.Add(request);
				if (m_Stream != null)
				{
					Write(request.ToFrame());
				}
			}
		}

		public void Shutdown()
		{
			m_Shutdown = true;
			lock (m_Lock)
			{
				m_Stream = null;
				if (m_Client != null)
				{
					m_Client.Close();
				}
			}
		}

		public long getServerTimeStamp()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + Interlocked.Read(ref m_TimeDelta);
		}

		public int getOffsetMillisecond()
		{
			return m_OffsetMillisecond;
		}

		private void Write(byte[] frame)
		{
			try
			{
				m_Stream.Write(frame, 0, frame.Length);
			}
			catch (Exception)
			{
				// The reader notices the broken connection; the request stays queued for the reconnect.
			}
		}

		private void Run()
		{
			bool loggedInBefore = false;
			int failures = 0;
			while (!m_Shutdown)
			{
				int closeCause = -1;
				try
				{
					TcpClient client = new TcpClient();
					client.NoDelay = true;
					client.Connect(m_Ip, m_Port);
					lock (m_Lock)
					{
						if (m_Shutdown)
						{
							client.Close();
							return;
						}
						m_Client = client;
					}
					Stream stream = client.GetStream();
					byte[] login = GSocketMessage.EncodeFrame(m_LoginCode, new object[] { m_Login });
					stream.Write(login, 0, login.Length);
					GSocketResponse reply = ReadFrame(stream);
					if (reply.GetProtocolCode() == CLOSE_CODE || reply.GetInt(0) > 0)
					{
						closeCause = reply.GetInt(0);
					}
					else if (reply.GetProtocolCode() != m_LoginCode)
					{
						throw new IOException("no login reply");
					}
					else
					{
						Interlocked.Exchange(ref m_TimeDelta, Convert.ToInt64(reply.Get(1)) - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
						m_OffsetMillisecond = reply.GetInt(2);
						failures = 0;
						lock (m_Lock)
						{
							m_Stream = stream;
							m_Messages.Enqueue(new GSocketEvent(loggedInBefore ? GSocketEventType.CONNECTION_COMPLETED : GSocketEventType.CONNECTION_NEWCONNECT, 0));
							foreach (GSocketRequest request in m_Unanswered)
							{
								Write(request.ToFrame());
							}
						}
						loggedInBefore = true;
						closeCause = Receive(stream);
					}
				}
				catch (Exception e)
				{
					if (!m_Shutdown)
					{
						UnityEngine.Debug.Log(m_Name + " connection lost: " + e.Message);
					}
				}
				lock (m_Lock)
				{
					m_Stream = null;
					if (m_Client != null)
					{
						m_Client.Close();
						m_Client = null;
					}
				}
				if (m_Shutdown)
				{
					return;
				}
				if (closeCause >= 0 || ++failures > m_ReconnectTimes)
				{
					m_Shutdown = true;
					m_Messages.Enqueue(new GSocketEvent(GSocketEventType.CLOSE_CAUSE_CLOSED, Math.Max(closeCause, 0)));
					return;
				}
				Thread.Sleep(m_ReconnectInterval);
			}
		}

		/// <summary>
		/// Queues replies until the stream ends; returns the cause of a close frame.
		/// </summary>
		private int Receive(Stream stream)
		{
			while (true)
			{
				GSocketResponse response = ReadFrame(stream);
				if (response.GetProtocolCode() == CLOSE_CODE)
				{
					return response.GetInt(0);
				}
				lock (m_Lock)
				{
					int index = m_Unanswered.FindIndex(r => r.GetProtocolCode() == response.GetProtocolCode());
					if (index >= 0)
					{
						m_Unanswered.RemoveAt(index);
					}
				}
				m_Messages.Enqueue(response);
			}
		}

		private GSocketResponse ReadFrame(Stream stream)
		{
			short code;
			List<object> values = GSocketMessage.ReadFrame(stream, m_Factory, out code);
			return new GSocketResponse(code, values);
		}
	}
}
