// Stand-in for the Unity engine: the base of UnityEvent, a list of runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> m_Listeners = new List<Delegate>();

		public void RemoveAllListeners()
		{
			m_Listeners.Clear();
		}

		internal void Add(Delegate d)
		{
			m_Listeners.Add(d);
		}

		internal void Remove(Delegate d)
		{
			m_Listeners.Remove(d);
		}
	}
}
