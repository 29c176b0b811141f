// Stand-in for the Unity engine: WWWForm, a url-encoded form.
using System;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly StringBuilder m_Body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_Body.Length > 0)
			{
				m_Body.Append('&');
			}
			m_Body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(m_Body.ToString()); }
		}
	}
}
