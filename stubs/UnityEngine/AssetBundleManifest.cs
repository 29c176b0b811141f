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

		public string[] GetAllAssetBundles()
		{
			return new List<string>(m_Dependencies.Keys).ToArray();
		}

		public string[] GetDirectDependencies(string assetBundleName)
		{
			string[] deps;
			return m_Dependencies.TryGetValue(assetBundleName, out deps) ? deps : new string[0];
		}

		public string[] GetAllDependencies(string assetBundleName)
		{
			List<string> all = new List<string>();
			Stack<string> todo = new Stack<string>(GetDirectDependencies(assetBundleName));
			while (todo.Count > 0)
			{
				string d = todo.Pop();
				if (!all.Contains(d))
				{
					all.Add(d);
					foreach (string dd in GetDirectDependencies(d))
					{
						todo.Push(dd);
					}
				}
			}
			return all.ToArray();
		}

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			return new Hash128(assetBundleName);
		}
	}
}
