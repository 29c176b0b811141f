// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set
			{
				if (m_GameObject != null)
				{
					m_GameObject.name = value;
				}
			}
		}

		internal virtual void CopyEngineState(Component to, Dictionary<Object, Object> map)
		{
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return m_GameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return m_GameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return m_GameObject.GetComponentInParent<T>();
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null && mb.m_Awoken)
			{
				if (m_GameObject.activeInHierarchy && mb.m_Enabled)
				{
					mb.Disabled();
				}
				mb.Call("OnDestroy");
			}
			m_GameObject.m_Components.Remove(this);
			base.DestroyNow();
		}
	}
}
