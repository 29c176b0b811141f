// Stand-in for the game's servers: their HTTP side on 127.0.0.1, reached as the player's HTTP proxy
// (the game's hosts are placeholders). A request is answered by the handler registered for its path
// (every IHttpHandlers class of this program registers its own), else by the file of that path under
// the www/ folder beside the program, with "Range: bytes=N-" for resumed downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public class HttpServer
	{
		public delegate byte[] Handler(Uri url, byte[] body);

		private readonly TcpListener m_Listener;

		private readonly Dictionary<string, Handler> m_Handlers = new Dictionary<string, Handler>();

		public readonly GameSocketServer game;

		public string root = Path.Combine(AppContext.BaseDirectory, "www");

		public HttpServer(int port, GameSocketServer game)
		{
			this.game = game;
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			foreach (Type type in typeof(HttpServer).Assembly.GetTypes())
			{
				if (typeof(IHttpHandlers).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
				{
					((IHttpHandlers)Activator.CreateInstance(type)).Register(this);
				}
			}
		}

		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		public void Register(string path, Handler handler)
		{
			m_Handlers[path] = handler;
		}

		public void Start()
		{
			m_Listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			m_Listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_Listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		private static string ReadLine(Stream s)
		{
			StringBuilder sb = new StringBuilder();
			int b;
			while ((b = s.ReadByte()) >= 0 && b != '\n')
			{
				if (b != '\r')
				{
					sb.Append((char)b);
				}
			}
			return b < 0 && sb.Length == 0 ? null : sb.ToString();
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream s = client.GetStream())
			{
				try
				{
					string line;
					while ((line = ReadLine(s)) != null && line.Length > 0)
					{
						string[] request = line.Split(' ');
						Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						string h;
						while (!string.IsNullOrEmpty(h = ReadLine(s)))
						{
							int colon = h.IndexOf(':');
							headers[h.Substring(0, colon).Trim()] = h.Substring(colon + 1).Trim();
						}
						string length;
						byte[] body = new byte[headers.TryGetValue("Content-Length", out length) ? int.Parse(length) : 0];
						for (int read = 0; read < body.Length;)
						{
							read += s.Read(body, read, body.Length - read);
						}
						string host;
						Uri url = request[1].StartsWith("http") ? new Uri(request[1]) : new Uri("http://" + (headers.TryGetValue("Host", out host) ? host : "localhost") + request[1]);
						string range;
						Answer(s, url, body, headers.TryGetValue("Range", out range) ? range : null);
					}
				}
				catch (IOException)
				{
					// The client went away.
				}
			}
		}

		private void Answer(Stream s, Uri url, byte[] body, string range)
		{
			byte[] content = null;
			Handler handler;
			if (m_Handlers.TryGetValue(url.AbsolutePath, out handler))
			{
				lock (game)
				{
					content = handler(url, body);
				}
			}
			else
			{
				string file = Path.Combine(root, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/'));
				if (File.Exists(file))
				{
					content = File.ReadAllBytes(file);
				}
			}
			if (content == null)
			{
				Write(s, "404 Not Found", new byte[0], 0, "");
				return;
			}
			int start = range != null ? int.Parse(range.Substring(6).TrimEnd('-')) : 0;
			string extra = range != null ? "Content-Range: bytes " + start + "-" + (content.Length - 1) + "/" + content.Length + "\r\n" : "";
			Write(s, range != null ? "206 Partial Content" : "200 OK", content, start, extra);
		}

		private static void Write(Stream s, string status, byte[] content, int start, string extra)
		{
			string head = "HTTP/1.1 " + status + "\r\nContent-Length: " + (content.Length - start) + "\r\n" + extra + "\r\n";
			byte[] h = Encoding.ASCII.GetBytes(head);
			s.Write(h, 0, h.Length);
			s.Write(content, start, content.Length - start);
		}
	}
}
