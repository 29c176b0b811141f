// Stand-in for the Unity engine: MonoBehaviour, with the engine's messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy), coroutines and Invoke, run by the Host's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Finds parameterless message methods by name on the type and its bases below MonoBehaviour,
	/// caching misses too, and calls them by reflection; an IEnumerator result becomes a coroutine.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal bool m_Awoken;

		internal bool m_Started;

		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		internal readonly List<Invocation> m_Invokes = new List<Invocation>();

		internal MethodInfo Message(string method)
		{
			Dictionary<string, MethodInfo> table;
			if (!s_Messages.TryGetValue(GetType(), out table))
			{
				table = new Dictionary<string, MethodInfo>();
				s_Messages[GetType()] = table;
			}
			MethodInfo m;
			if (!table.TryGetValue(method, out m))
			{
				for (Type t = GetType(); t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				{
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				table[method] = m;
			}
			return m;
		}

		internal void Call(string method)
		{
			MethodInfo m = Message(method);
			if (m == null)
			{
				return;
			}
			try
			{
				object r = m.Invoke(this, null);
				if (r is IEnumerator)
				{
					StartCoroutine((IEnumerator)r);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				// The exception is also kept in Host.errors, which Unity has no counterpart for.
				Host.Report(e.InnerException);
			}
		}

		internal void Wake()
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				Call("Awake");
				if (m_Destroyed || !gameObject.activeInHierarchy)
				{
					return;
				}
			}
			if (m_Enabled)
			{
				Call("OnEnable");
			}
		}

		internal void Disabled()
		{
			m_Coroutines.Clear();
			Call("OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				throw new NullReferenceException("routine is null");
			}
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			m_Coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				c.Stop();
			}
		}

		public void Invoke(string methodName, float time)
		{
			m_Invokes.Add(new Invocation(methodName, Time.time + time));
		}

		internal void RunInvokes()
		{
			foreach (Invocation inv in m_Invokes.ToArray())
			{
				if (inv.m_Time > Time.time)
				{
					continue;
				}
				m_Invokes.Remove(inv);
				Call(inv.m_Method);
			}
		}

		internal void RunCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (!m_Destroyed && gameObject.activeInHierarchy && m_Coroutines.Contains(c))
				{
					c.Resume();
				}
			}
		}

		internal class Invocation
		{
			internal readonly string m_Method;

			internal readonly float m_Time;

			internal Invocation(string method, float time)
			{
				m_Method = method;
				m_Time = time;
			}
		}
	}
}
