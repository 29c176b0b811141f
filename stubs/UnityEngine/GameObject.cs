// Stand-in for the Unity engine: GameObject, its components, its active state and the
// placeholder rule for missing assets (a blank object gains what the code asks of it).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, where a failed lookup or an unset reference stays null, an object flagged
	/// blank fills itself in: lookups add any concrete component type asked for, and each new
	/// component has its empty serialized references filled with blank children.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();

		internal bool m_ActiveSelf = true;

		internal bool m_Blank;

		internal bool m_DontDestroy;

		internal bool m_Asset;

		private Transform m_Transform;

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";

		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
			Host.AddRoot(this);
		}

		internal GameObject(string name, bool detached)
		{
			this.name = name;
			m_Transform = new Transform();
			Attach(m_Transform);
		}

		internal static GameObject Blank(string name)
		{
			GameObject go = new GameObject(name, true);
			go.m_Blank = true;
			return go;
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Asset || m_Destroyed)
				{
					return false;
				}
				for (Transform t = m_Transform; t != null; t = t.parent)
				{
					if (!t.gameObject.m_ActiveSelf)
					{
						return false;
					}
				}
				return m_Transform.root.gameObject.m_InScene;
			}
		}

		internal bool m_InScene;

		internal Transform ReplaceTransform(Transform t)
		{
			m_Components.Remove(m_Transform);
			m_Transform = t;
			t.m_GameObject = this;
			m_Components.Insert(0, t);
			return t;
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (!was && now)
			{
				Activated();
			}
			else if (was && !now)
			{
				Deactivated();
			}
		}

		internal void Activated()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_Destroyed)
				{
					mb.Wake();
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.Activated();
			}
		}

		internal void Deactivated()
		{
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Awoken && mb.m_Enabled)
				{
					mb.Disabled();
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				if (child.gameObject.m_ActiveSelf)
				{
					child.gameObject.Deactivated();
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
			{
				if (!(m_Transform is RectTransform) && componentType == typeof(RectTransform))
				{
					RectTransform rt = new RectTransform();
					foreach (Transform child in m_Transform.m_Children.ToArray())
					{
						child.SetParentInternal(rt);
					}
					Transform parent = m_Transform.parent;
					int index = m_Transform.GetSiblingIndex();
					ReplaceTransform(rt);
					if (parent != null)
					{
						rt.SetParentInternal(parent);
						rt.SetSiblingIndex(index);
						parent.m_Children.Remove(parent.m_Children.Find(c => c.m_GameObject == this && c != rt));
					}
				}
				return m_Transform;
			}
			// Only a Graphic's need for a RectTransform is met here; Unity adds every component
			// named by RequireComponent.
			if (typeof(UI.Graphic).IsAssignableFrom(componentType))
			{
				AddComponent(typeof(RectTransform));
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			Attach(component);
			InitSerialized(component);
			if (m_Blank)
			{
				FillBlankReferences(component, 0);
			}
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && activeInHierarchy)
			{
				mb.Wake();
			}
			return component;
		}

		private static void InitSerialized(Component component)
		{
			foreach (FieldInfo f in SerializedFields(component.GetType()))
			{
				if (f.GetValue(component) != null)
				{
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(string))
				{
					f.SetValue(component, "");
				}
				else if (t.IsArray && t.GetArrayRank() == 1)
				{
					f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(component, Activator.CreateInstance(t));
				}
				else if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
				{
					f.SetValue(component, Activator.CreateInstance(t));
				}
				else if (t == typeof(RectOffset) || (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null))
				{
					f.SetValue(component, Activator.CreateInstance(t));
				}
			}
		}

		/// <summary>
		/// Unity leaves unset serialized references null. Here each null GameObject field, or each
		/// field of a concrete component type, takes the child named after the field, and that
		/// child is created blank when it is missing.
		/// </summary>
		internal void FillBlankReferences(Component component, int depth)
		{
			if (depth > 2)
			{
				return;
			}
			foreach (FieldInfo f in SerializedFields(component.GetType()))
			{
				Array array = f.GetValue(component) as Array;
				if (array != null && array.Length == 0)
				{
					FillArrayFromChildren(component, f);
					continue;
				}
				if (f.GetValue(component) != null && !(f.GetValue(component) is Object && (Object)f.GetValue(component) == null))
				{
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(GameObject))
				{
					GameObject child = BlankChild(f.Name);
					f.SetValue(component, child);
				}
				// A toggle has no group unless given one: a blank group would hold its one toggle on.
				else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(UI.ToggleGroup))
				{
					GameObject child = BlankChild(f.Name);
					f.SetValue(component, child.GetComponent(t));
				}
			}
		}

		/// <summary>
		/// An empty array of objects or components takes the children of the child named after the
		/// field, in their order (how a prefab description gives a serialized array).
		/// </summary>
		private void FillArrayFromChildren(Component component, FieldInfo f)
		{
			Type e = f.FieldType.GetElementType();
			Transform holder = m_Transform.m_Children.Find(c => c.gameObject.name == f.Name);
			if (holder == null || !(e == typeof(GameObject) || typeof(Component).IsAssignableFrom(e)))
			{
				return;
			}
			Array filled = Array.CreateInstance(e, holder.m_Children.Count);
			for (int i = 0; i < filled.Length; i++)
			{
				GameObject go = holder.m_Children[i].gameObject;
				filled.SetValue(e == typeof(GameObject) ? go : (object)go.GetComponent(e), i);
			}
			f.SetValue(component, filled);
		}

		private GameObject BlankChild(string childName)
		{
			Transform existing = m_Transform.m_Children.Find(c => c.gameObject.name == childName);
			if (existing != null)
			{
				return existing.gameObject;
			}
			GameObject child = Blank(childName);
			child.transform.SetParentInternal(m_Transform);
			return child;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					return c;
				}
			}
			// Unity returns null when no component matches; a blank object instead adds a concrete
			// type and returns it.
			if (m_Blank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				return AddComponent(type);
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c is T && !c.m_Destroyed)
				{
					list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			if (all.Length > 0)
			{
				return all[0];
			}
			return m_Blank ? GetComponent<T>() : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive, true);
			return list.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> list, bool includeInactive, bool top)
		{
			if (!includeInactive && !go.m_ActiveSelf)
			{
				return;
			}
			foreach (Component c in go.m_Components)
			{
				if (c is T && !c.m_Destroyed)
				{
					list.Add((T)(object)c);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children)
			{
				Collect(child.gameObject, list, includeInactive, false);
			}
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && !c.Equals(null))
				{
					return c;
				}
			}
			return default(T);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject root in Host.Roots())
			{
				GameObject found = root.FindActive(name);
				if (found != null)
				{
					return found;
				}
			}
			// Unity returns null when nothing matches. Once a blank scene is loaded, a name not
			// ending in "(Clone)" instead becomes a new blank root, named after the part past the
			// last slash.
			if (Host.BlankSceneLoaded && !name.EndsWith("(Clone)"))
			{
				GameObject go = Blank(name.Substring(name.LastIndexOf('/') + 1));
				Host.AddRoot(go);
				return go;
			}
			return null;
		}

		private GameObject FindActive(string path)
		{
			if (!m_ActiveSelf)
			{
				return null;
			}
			if (path.Contains("/"))
			{
				string first = path.Substring(0, path.IndexOf('/'));
				if (name == first)
				{
					Transform t = m_Transform.FindPath(path.Substring(first.Length + 1), false);
					return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
				}
			}
			else if (name == path)
			{
				return this;
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				GameObject found = child.gameObject.FindActive(path);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			// There is no tag check here: Unity throws for an undefined tag, and this gives an
			// empty array.
			foreach (GameObject go in Host.AllSceneObjects())
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Awoken)
				{
					if (wasActive && mb.m_Enabled)
					{
						mb.Disabled();
					}
					mb.Call("OnDestroy");
				}
				c.m_Destroyed = true;
			}
			if (m_Transform.parent != null)
			{
				m_Transform.parent.m_Children.Remove(m_Transform);
			}
			Host.RemoveRoot(this);
			base.DestroyNow();
		}
	}
}
