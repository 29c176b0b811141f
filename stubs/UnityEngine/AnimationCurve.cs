// Stand-in for the Unity engine: AnimationCurve, evaluated as cubic Hermite segments between keys.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		/// <summary>
		/// Nothing here adds keys, unlike Unity's AnimationCurve, which takes them through its
		/// constructor, keys and AddKey, so Evaluate gives 0.
		/// </summary>
		private readonly List<Keyframe> m_Keys = new List<Keyframe>();

		public float Evaluate(float time)
		{
			if (m_Keys.Count == 0)
			{
				return 0f;
			}
			if (time <= m_Keys[0].time)
			{
				return m_Keys[0].value;
			}
			Keyframe last = m_Keys[m_Keys.Count - 1];
			if (time >= last.time)
			{
				return last.value;
			}
			int i = 1;
			while (m_Keys[i].time < time)
			{
				i++;
			}
			Keyframe k0 = m_Keys[i - 1];
			Keyframe k1 = m_Keys[i];
			float dt = k1.time - k0.time;
			float t = (time - k0.time) / dt;
			float t2 = t * t;
			float t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * dt * k0.outTangent
				+ (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * dt * k1.inTangent;
		}
	}
}
