// Stand-in for the Unity engine: a coroutine, resumed once a frame after its wait is over
// (null, WaitForSeconds, nested IEnumerator or Coroutine, CustomYieldInstruction, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;

		private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();

		private object m_Wait;

		private float m_WaitUntil;

		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		internal void Stop()
		{
			m_Done = true;
			m_Owner.m_Coroutines.Remove(this);
		}

		private bool Waiting()
		{
			object w = m_Wait;
			if (w == null)
			{
				return false;
			}
			if (w is WaitForSeconds)
			{
				return Time.time < m_WaitUntil;
			}
			if (w is Coroutine)
			{
				return !((Coroutine)w).m_Done;
			}
			if (w is CustomYieldInstruction)
			{
				return ((CustomYieldInstruction)w).keepWaiting;
			}
			if (w is AsyncOperation)
			{
				return !((AsyncOperation)w).isDone;
			}
			return false;
		}

		internal void Resume()
		{
			if (m_Done || Waiting())
			{
				return;
			}
			m_Wait = null;
			Step();
		}

		internal void Step()
		{
			while (m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Host.Report(e);
					Stop();
					return;
				}
				if (m_Done)
				{
					return;
				}
				if (!more)
				{
					m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				// A CustomYieldInstruction is a wait, asked on the frames after, even when it is already over.
				if (y is IEnumerator && !(y is CustomYieldInstruction))
				{
					m_Stack.Push((IEnumerator)y);
					continue;
				}
				m_Wait = y;
				if (y is WaitForSeconds)
				{
					m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
				}
				return;
			}
			Stop();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}
}
