// Stand-in for the game's servers: the TCP game protocol on 127.0.0.1, with the players kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.tellaren.legend.net.protocol;
using g.net;

namespace GameServer
{
	/// <summary>
	/// Speaks the client's framing ([int length][short code][values]): answers the login (1001) with
	/// [0, server time ms, time-zone offset ms], and each request by the handler registered for its
	/// code (every IRequestHandlers class of this program registers its own); any other request gets
	/// error ERROR_UNKNOWN_REQUEST. Pushes go to every logged-in client.
	/// </summary>
	public class GameSocketServer
	{
		public delegate object[] RequestHandler(PPlayer player, List<object> values);

		private readonly Dictionary<short, RequestHandler> m_Handlers = new Dictionary<short, RequestHandler>();

		/// <summary>
		/// A player made at its first login, for the handlers that give a new player its start; called under the server's lock.
		/// </summary>
		public event Action<PPlayer> onNewPlayer;

		public const short LOGIN = 1001;
		public const short ROLLING_MESSAGE = 2;
		public const int ERROR_NOT_LOGGED_IN = 1;
		public const int ERROR_UNKNOWN_REQUEST = 2;
		public const int ERROR_REFUSED = 121;
		public const int ERROR_NO_ITEM = 122;
		public const int ERROR_NO_ENERGY = 123;
		public const int ERROR_NO_TIMES = 124;

		private TcpListener m_Listener;
		private readonly object m_Lock = new object();
		private readonly Dictionary<string, PPlayer> m_Players = new Dictionary<string, PPlayer>();
		private readonly List<Stream> m_Clients = new List<Stream>();

		/// <summary>
		/// The players known; read under the server's lock (by a handler).
		/// </summary>
		public IEnumerable<PPlayer> Players
		{
			get
			{
				return m_Players.Values;
			}
		}

		public GameSocketServer(int port)
		{
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			foreach (Type type in typeof(GameSocketServer).Assembly.GetTypes())
			{
				if (typeof(IRequestHandlers).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
				{
					((IRequestHandlers)Activator.CreateInstance(type)).Register(this);
				}
			}
		}

		/// <summary>
		/// The handler answers with the reply's values, an error code first; it runs under the server's lock.
		/// </summary>
		public void Register(short code, RequestHandler handler)
		{
			m_Handlers[code] = handler;
		}

		public int Port
		{
			get
			{
				return ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			}
		}

		public void Start()
		{
			m_Listener.Start();
			Thread thread = new Thread(Accept);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_Listener.Stop();
			lock (m_Lock)
			{
				foreach (Stream client in m_Clients)
				{
					client.Close();
				}
				m_Clients.Clear();
			}
		}

		/// <summary>
		/// The lock the handlers run under, for state they share with other threads.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return m_Lock;
			}
		}

		public void ForEachPlayer(Action<PPlayer> action)
		{
			lock (m_Lock)
			{
				foreach (PPlayer player in m_Players.Values)
				{
					action(player);
				}
			}
		}

		public void PushRollingMessage(string text)
		{
			Push(ROLLING_MESSAGE, 0, text);
		}

		public void Push(short code, params object[] values)
		{
			byte[] frame = GSocketMessage.EncodeFrame(code, values);
			lock (m_Lock)
			{
				foreach (Stream client in m_Clients)
				{
					Write(client, frame);
				}
			}
		}

		/// <summary>
		/// The player of a uid that has logged in, or null.
		/// </summary>
		public PPlayer GetPlayer(string uid)
		{
			lock (m_Lock)
			{
				PPlayer player;
				m_Players.TryGetValue(uid, out player);
				return player;
			}
		}

		/// <summary>
		/// The player of a uid, made as a first login makes it when there is none.
		/// </summary>
		public PPlayer Join(string uid)
		{
			PLogin login = new PLogin();
			login.uid = uid;
			return Login(login);
		}

		/// <summary>
		/// Every player that has logged in.
		/// </summary>
		public List<PPlayer> GetPlayers()
		{
			lock (m_Lock)
			{
				return new List<PPlayer>(m_Players.Values);
			}
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_Listener.AcceptTcpClient();
					Thread thread = new Thread(() => Serve(client));
					thread.IsBackground = true;
					thread.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		private void Serve(TcpClient client)
		{
			Stream stream = client.GetStream();
			PPlayer player = null;
			try
			{
				while (true)
				{
					short code;
					List<object> values = GSocketMessage.ReadFrame(stream, GProtocolFactory.newInstance, out code);
					if (code == LOGIN)
					{
						player = Login(values.Count > 0 ? values[0] as PLogin : null);
						long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
						int offset = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMilliseconds;
						Reply(stream, code, player == null ? ERROR_NOT_LOGGED_IN : 0, now, offset);
						if (player == null)
						{
							break;
						}
						lock (m_Lock)
						{
							m_Clients.Add(stream);
						}
					}
					else if (player == null)
					{
						Reply(stream, code, ERROR_NOT_LOGGED_IN);
					}
					else
					{
						RequestHandler handler;
						object[] reply;
						lock (m_Lock)
						{
							reply = m_Handlers.TryGetValue(code, out handler) ? handler(player, values) : new object[] { ERROR_UNKNOWN_REQUEST };
						}
						Reply(stream, code, reply);
					}
				}
			}
			catch (Exception)
			{
				// The client went away.
			}
			lock (m_Lock)
			{
				m_Clients.Remove(stream);
			}
			client.Close();
		}

		/// <summary>
		/// The player of the login's uid, made on its first login; null without a uid.
		/// </summary>
		private PPlayer Login(PLogin login)
		{
			if (login == null || string.IsNullOrEmpty(login.uid))
			{
				return null;
			}
			lock (m_Lock)
			{
				PPlayer player;
				if (!m_Players.TryGetValue(login.uid, out player))
				{
					player = new PPlayer();
					player.pid = (sbyte[])(Array)Guid.NewGuid().ToByteArray();
					player.lv = 1;
					player.exp = 0;
					player.goldCoin = 0;
					player.gameCoin = 0;
					player.registerTime = DateTime.UtcNow.AddMilliseconds(GProtocolFactory.OffsetMillisecond);
					player.character = new List<PCharacter>();
					player.items = new List<PItem>();
					player.gachaCount = new Dictionary<int, int>();
					if (onNewPlayer != null)
					{
						onNewPlayer(player);
					}
					m_Players[login.uid] = player;
				}
				return player;
			}
		}

		private void Reply(Stream stream, short code, params object[] values)
		{
			byte[] frame = GSocketMessage.EncodeFrame(code, values);
			lock (m_Lock)
			{
				Write(stream, frame);
			}
		}

		private static void Write(Stream stream, byte[] frame)
		{
			try
			{
				stream.Write(frame, 0, frame.Length);
			}
			catch (Exception)
			{
				// The reader of that client notices and drops it.
			}
		}
	}
}
