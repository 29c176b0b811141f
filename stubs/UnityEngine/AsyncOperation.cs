// Stand-in for the Unity engine: AsyncOperation, done when its work is over (checked by the frames).
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal Func<bool> m_IsDone;

		internal float m_Progress;

		public bool allowSceneActivation = true;

		public int priority;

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

		public float progress
		{
			get { return isDone ? 1f : m_Progress; }
		}
	}
}
