// Stand-in for the Unity engine: Transform, the hierarchy (parent, children, Find by name and path)
// and position, rotation and scale, local and world.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A parent-child tree of transforms, each holding local position, rotation and scale. World
	/// values are composed up the parent chain on each read. SetParent also keeps the host's root
	/// list current and fires activation changes.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_Children = new List<Transform>();

		private Transform m_Parent;

		public Vector3 localPosition = Vector3.zero;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 world = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return m_Parent == null ? world : m_Parent.TransformPoint(world);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		private static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f)
			{
				rotation = Quaternion.LookRotation(dir);
			}
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			SetParentInternal(p);
			if (p == null)
			{
				Host.AddRoot(gameObject);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool isActive = gameObject.activeInHierarchy;
			if (!wasActive && isActive)
			{
				gameObject.Activated();
			}
			else if (wasActive && !isActive)
			{
				gameObject.Deactivated();
			}
		}

		internal void SetParentInternal(Transform p)
		{
			if (m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
			}
			else
			{
				Host.RemoveRoot(gameObject);
			}
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		/// <summary>
		/// A transform with no parent always reports 0 here, unlike Unity, which gives its index
		/// among the scene's root objects.
		/// </summary>
		public int GetSiblingIndex()
		{
			return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// With no parent, nothing is reordered here, unlike Unity, which reorders the scene's
			// root objects.
			if (m_Parent == null)
			{
				return;
			}
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		/// <summary>
		/// Unity's Find gives null for a missing name. Here, when this object's m_Blank is set,
		/// each missing step of the path is made as a new blank child instead.
		/// </summary>
		public Transform Find(string n)
		{
			return FindPath(n, gameObject.m_Blank);
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		internal Transform FindPath(string path, bool makeBlank)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = t.m_Children.Find(c => c.gameObject.name == part);
				if (next == null)
				{
					if (!makeBlank)
					{
						return null;
					}
					GameObject blank = GameObject.Blank(part);
					if (t is RectTransform)
					{
						blank.AddComponent<RectTransform>();
					}
					blank.transform.SetParentInternal(t);
					if (blank.activeInHierarchy)
					{
						blank.Activated();
					}
					next = blank.transform;
				}
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}

	public enum Space
	{
		World,
		Self
	}
}
