// Stand-in for the Unity engine: AsyncOperation, done when its work is over (checked by the frames).
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal Func<bool> m_IsDone;

		public bool allowSceneActivation = true;

		public AsyncOperation()
		{
		}

		internal AsyncOperation(Func<bool> isDone)
		{
			m_IsDone = isDone;
		}

		public bool isDone
		{
			get { return m_IsDone == null || m_IsDone(); }
		}
	}
}
