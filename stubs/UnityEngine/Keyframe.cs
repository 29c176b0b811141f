// Stand-in for the Unity engine: Keyframe of an AnimationCurve.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;

		public float value;

		public float inTangent;

		public float outTangent;
	}
}
