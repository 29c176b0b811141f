// Stand-in for the Unity engine: AssetBundleManifest, read from "bundle: dependency,..." lines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AssetBundleManifest : Object
	{
		private readonly Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();

		internal AssetBundleManifest(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				int colon = line.IndexOf(':');
				if (colon <= 0)
				{
					continue;
				}
				string[] deps = line.Substring(colon + 1).Split(new char[] { ',', ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				m_Dependencies[line.Substring(0, colon).Trim()] = deps;
			}
		}

		public string[] GetDirectDependencies(string assetBundleName)
		{
			string[] deps;
			return m_Dependencies.TryGetValue(assetBundleName, out deps) ? deps : new string[0];
		}
	}
}
