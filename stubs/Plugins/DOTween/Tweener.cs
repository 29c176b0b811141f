// Stand-in for the DOTween plug-in: a tween of one value (held as a Vector4) from where it is at the
// tween's start to its end value, or by its end value when relative.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		private readonly Func<Vector4> m_Getter;

		private readonly Action<Vector4> m_Setter;

		private readonly Vector4 m_EndValue;

		private Vector4 m_From;

		private Vector4 m_To;

		internal Tweener(object target, Func<Vector4> getter, Action<Vector4> setter, Vector4 endValue, float duration)
		{
			this.target = target;
			m_Getter = getter;
			m_Setter = setter;
			m_EndValue = endValue;
			m_Duration = duration;
			active = true;
			DOTween.Add(this);
		}

		internal override void Begin()
		{
			m_From = m_Getter();
			m_To = m_Relative ? Add(m_From, m_EndValue, 1f) : m_EndValue;
		}

		private static Vector4 Add(Vector4 a, Vector4 b, float k)
		{
			return new Vector4(a.x + b.x * k, a.y + b.y * k, a.z + b.z * k, a.w + b.w * k);
		}

		internal override void Apply(float eased)
		{
			if (target is UnityEngine.Object && (UnityEngine.Object)target == null)
			{
				Kill();
				return;
			}
			Vector4 from = m_From;
			Vector4 to = Add(from, Add(m_To, m_From, -1f), 1f);
			m_Setter(Add(from, Add(to, from, -1f), eased));
		}
	}
}
