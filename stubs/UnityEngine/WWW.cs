// Stand-in for the Unity engine: WWW over real HTTP (HttpClient, which honours the http_proxy setting) and file:// URLs, done on a background task; a coroutine yields it until it is done. There is no TLS on this machine's stand-ins, so an https address that the proxy serves is asked of it as http.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly Task m_Task;

		private byte[] m_Bytes;

		private string m_Error;

		private AssetBundle m_Bundle;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Task = Task.Run(() => Fetch(url, postData, headers));
		}

		private async Task Fetch(string address, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (address.StartsWith("file://"))
				{
					string path = Uri.UnescapeDataString(address.Substring(7));
					int q = path.IndexOf('?');
					m_Bytes = File.ReadAllBytes(q >= 0 ? path.Substring(0, q) : path);
					return;
				}
				if (address.StartsWith("https://"))
				{
					Uri plain = new UriBuilder(new Uri(address)) { Scheme = "http", Port = -1 }.Uri;
					if (!HttpClient.DefaultProxy.IsBypassed(plain))
					{
						address = plain.ToString();
					}
				}
				HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, address);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
				}
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> h in headers)
					{
						if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
						{
							request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
				}
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage response = await client.SendAsync(request))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
					{
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_Bytes = new byte[0];
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public bool isDone
		{
			get { return m_Task.IsCompleted; }
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		/// <summary>
		/// Reading error, bytes, text or assetBundle blocks here until the fetch ends. Unity does
		/// not wait for an unfinished network download; its bytes and text come back empty instead.
		/// </summary>
		private void Wait()
		{
			m_Task.Wait();
		}

		public string error
		{
			get
			{
				Wait();
				return m_Error;
			}
		}

		public byte[] bytes
		{
			get
			{
				Wait();
				return m_Bytes;
			}
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && error == null)
				{
					m_Bundle = AssetBundle.LoadFromMemory(bytes);
				}
				return m_Bundle;
			}
		}

		/// <summary>
		/// Does nothing and leaves the fetch running, whereas Unity's Dispose aborts and releases
		/// the underlying request.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
