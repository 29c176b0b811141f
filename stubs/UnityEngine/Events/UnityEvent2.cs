// Stand-in for the Unity engine: UnityEvent with two arguments.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call)
		{
			Add(call);
		}

		public void RemoveListener(UnityAction<T0, T1> call)
		{
			Remove(call);
		}

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate d in m_Listeners.ToArray())
			{
				((UnityAction<T0, T1>)d)(arg0, arg1);
			}
		}
	}
}
