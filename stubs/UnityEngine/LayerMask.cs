// Stand-in for the Unity engine: LayerMask, layers by name (the layers the game names get numbers in the order they are first asked for).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		private static readonly List<string> s_Layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			int i = s_Layers.IndexOf(layerName);
			if (i < 0 && s_Layers.Count < 32)
			{
				s_Layers.Add(layerName);
				i = s_Layers.Count - 1;
			}
			return i;
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0)
				{
					mask |= 1 << l;
				}
			}
			return mask;
		}
	}
}
