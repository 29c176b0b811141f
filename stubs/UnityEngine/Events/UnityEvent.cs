// Stand-in for the Unity engine: UnityEvent without arguments.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			Remove(call);
		}

		public void Invoke()
		{
			foreach (Delegate d in m_Listeners.ToArray())
			{
				((UnityAction)d)();
			}
		}
	}
}
