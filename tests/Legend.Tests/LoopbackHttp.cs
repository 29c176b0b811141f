using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A small HTTP file server on a free loopback port for the download tests: serves byte arrays by
/// path (the query and any "&amp;..." tail ignored), honours "Range: bytes=N-", records the requests and the ranges asked.
/// </summary>
public sealed class LoopbackHttp : IDisposable
{
	private readonly HttpListener m_Listener = new HttpListener();

	public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

	public readonly List<string> ranges = new List<string>();

	public readonly List<string> requests = new List<string>();

	public readonly string url;

	public LoopbackHttp()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port + "/";
		m_Listener.Prefixes.Add(url);
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		while (m_Listener.IsListening)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = m_Listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			string path = ctx.Request.RawUrl.TrimStart('/');
			lock (requests)
			{
				requests.Add(path);
			}
			int cut = path.IndexOfAny(new[] { '?', '&' });
			if (cut >= 0)
			{
				path = path.Substring(0, cut);
			}
			byte[] body;
			lock (files)
			{
				files.TryGetValue(path, out body);
			}
			if (body == null)
			{
				ctx.Response.StatusCode = 404;
				ctx.Response.Close();
				continue;
			}
			int start = 0;
			string range = ctx.Request.Headers["Range"];
			if (range != null)
			{
				lock (ranges)
				{
					ranges.Add(range);
				}
				start = int.Parse(range.Substring(6).TrimEnd('-'));
				ctx.Response.StatusCode = 206;
				ctx.Response.Headers["Content-Range"] = "bytes " + start + "-" + (body.Length - 1) + "/" + body.Length;
			}
			ctx.Response.ContentLength64 = body.Length - start;
			try
			{
				ctx.Response.OutputStream.Write(body, start, body.Length - start);
				ctx.Response.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	public void Dispose()
	{
		m_Listener.Stop();
		m_Listener.Close();
	}
}
