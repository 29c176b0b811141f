using System.Collections.Generic;

namespace Libra
{
	/// <summary>
	/// A queue of messages shown one after another by its view (the rolling ticker).
	/// </summary>
	public class MsgBoxBuilder
	{
		private readonly Queue<string[]> m_Queue = new Queue<string[]>();
		private LIBView m_View;
		private bool m_Showing;

		internal MsgBoxBuilder()
		{
		}

		public MsgBoxBuilder SetView(LIBView view)
		{
			m_View = view;
			view.Bind(this);
			return this;
		}

		public void Push(string[] msg)
		{
			m_Queue.Enqueue(msg);
			if (!m_Showing)
			{
				ShowNext();
			}
		}

		public void Clear()
		{
			m_Queue.Clear();
			m_Showing = false;
			if (m_View != null)
			{
				m_View.Clear();
			}
		}

		internal void ShowNext()
		{
			m_Showing = m_View != null && m_Queue.Count > 0;
			if (m_Showing)
			{
				m_View.Show(m_Queue.Dequeue());
			}
		}
	}
}
