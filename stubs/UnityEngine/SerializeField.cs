// Stand-in for the Unity engine: SerializeField, a field that the engine serializes (and so clones and fills on blank placeholders).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
