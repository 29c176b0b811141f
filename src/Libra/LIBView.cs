namespace Libra
{
	/// <summary>
	/// How a message box looks: OnShow displays one message and the view calls OnShowFinish when it
	/// has gone by, which brings the next queued one.
	/// </summary>
	public abstract class LIBView
	{
		private MsgBoxBuilder m_Box;

		protected abstract void OnShow(string[] msg);

		protected virtual void OnClear()
		{
		}

		protected void OnShowFinish()
		{
			if (m_Box != null)
			{
				m_Box.ShowNext();
			}
		}

		internal void Bind(MsgBoxBuilder box)
		{
			m_Box = box;
		}

		internal void Show(string[] msg)
		{
			OnShow(msg);
		}

		internal void Clear()
		{
			OnClear();
		}
	}
}
