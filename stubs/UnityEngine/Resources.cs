// Stand-in for the Unity engine: Resources: the files shipped under Resources/ beside the program (text and bytes as TextAsset, a prefab description as a prefab), and a blank placeholder for a missing prefab or picture.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static string root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null)
			{
				return cached;
			}
			Object asset = AssetFiles.Load(root, path, type);
			s_Cache[key] = asset;
			return asset;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(root, path);
			if (Directory.Exists(dir))
			{
				foreach (string file in Directory.GetFiles(dir))
				{
					string name = Path.GetFileName(file);
					name = name.EndsWith(".prefab.json") ? name.Substring(0, name.Length - 12) : Path.GetFileNameWithoutExtension(name);
					Object asset = Load(path.TrimEnd('/') + "/" + name, systemTypeInstance);
					if (asset != null)
					{
						list.Add(asset);
					}
				}
			}
			return list.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}
	}
}
