// Stand-in for the Unity engine: UnityEngine.Object, with Unity's null on destroyed objects,
// Instantiate (a clone of the hierarchy with references inside it remapped) and Destroy at frame end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null. Instantiate clones a hierarchy and copies engine
	/// state and serialized fields, with references into the copied tree pointed at their clones.
	/// </summary>
	public class Object
	{
		private static int s_NextId = 1;

		internal bool m_Destroyed;

		private string m_Name;

		private readonly int m_InstanceId = s_NextId++;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.m_Destroyed;
			bool yNull = (object)y == null || y.m_Destroyed;
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			Host.ScheduleDestroy(obj, Time.time + t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
			{
				obj.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroy = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Host.AllSceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					list.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (type.IsInstanceOfType(c))
					{
						list.Add(c);
					}
				}
			}
			return list.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, parent, false);
		}

		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				return CloneAsset(original);
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			if (parent != null)
			{
				clone.transform.SetParent(parent, worldPositionStays);
			}
			else
			{
				Host.AddRoot(clone);
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			clone.Activated();
			return original is GameObject ? clone : map[original];
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, null, false);
		}

		private static Object CloneAsset(Object original)
		{
			// MemberwiseClone shares reference-type fields with the original, unlike Unity, which
			// builds the copy through serialization.
			Object clone = (Object)original.MemberwiseClone();
			typeof(Object).GetField("m_InstanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(clone, s_NextId++);
			clone.name = original.name + "(Clone)";
			return clone;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, true);
			go.m_Blank = source.m_Blank;
			go.m_ActiveSelf = source.m_ActiveSelf;
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			Transform st = source.transform;
			Transform gt = go.transform;
			if (st is RectTransform)
			{
				gt = go.ReplaceTransform(new RectTransform());
				((RectTransform)st).CopyRectTo((RectTransform)gt);
			}
			gt.localPosition = st.localPosition;
			gt.localRotation = st.localRotation;
			gt.localScale = st.localScale;
			map[st] = gt;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(nc);
				map[c] = nc;
				if (c is Behaviour)
				{
					((Behaviour)nc).m_Enabled = ((Behaviour)c).m_Enabled;
				}
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParentInternal(gt);
			}
			return go;
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized)
			{
				return false;
			}
			if (typeof(Delegate).IsAssignableFrom(f.FieldType))
			{
				return false;
			}
			// Public and SerializeField fields count whatever their type, where Unity serializes
			// only types it supports (a Dictionary field is not serialized), so such values end up
			// shared with the clone here.
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine")
				{
					continue;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (IsSerialized(f))
					{
						yield return f;
					}
				}
			}
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			from.CopyEngineState(to, map);
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		internal static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
			{
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(Remap(a.GetValue(i), map), i);
				}
				return a;
			}
			if (value is IList && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in (IList)value)
				{
					l.Add(Remap(o, map));
				}
				return l;
			}
			if (value is Events.UnityEventBase)
			{
				// An event comes back empty with its listeners dropped, unlike Unity, where a
				// clone keeps the persistent listeners set in the inspector.
				return Activator.CreateInstance(value.GetType());
			}
			return value;
		}
	}
}
