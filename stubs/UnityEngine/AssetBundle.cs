// Stand-in for the Unity engine: AssetBundle, read from a zip file whose entries are its assets (an entry named AssetBundleManifest lists "bundle: dependency,..." lines); a bundle already loaded can't be loaded again until it is unloaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		private static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();

		private readonly Dictionary<string, KeyValuePair<string, byte[]>> m_Entries = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);

		private readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

		private string m_Path;

		public static int loadedCount
		{
			get { return s_Loaded.Count; }
		}

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			// Unity refuses any second copy of a bundle that is already loaded, however it is
			// loaded. Here only the same full path is refused, so a copy at another path, or the
			// same bytes passed to LoadFromMemory, loads again.
			if (s_Loaded.Exists(b => b.m_Path == Path.GetFullPath(path)))
			{
				Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
				return null;
			}
			AssetBundle bundle = LoadFromMemory(File.ReadAllBytes(path));
			if (bundle != null)
			{
				bundle.m_Path = Path.GetFullPath(path);
				bundle.name = Path.GetFileName(path);
			}
			return bundle;
		}

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/"))
						{
							continue;
						}
						MemoryStream ms = new MemoryStream();
						using (Stream s = e.Open())
						{
							s.CopyTo(ms);
						}
						string file = e.FullName;
						string ext = file.EndsWith(".prefab.json") ? ".prefab.json" : Path.GetExtension(file);
						string key = file.Substring(0, file.Length - ext.Length);
						bundle.m_Entries[key] = new KeyValuePair<string, byte[]>(ext, ms.ToArray());
						bundle.m_Entries[Path.GetFileName(key)] = bundle.m_Entries[key];
					}
				}
			}
			catch (InvalidDataException)
			{
				Debug.LogError("Failed to decompress data for the AssetBundle");
				return null;
			}
			s_Loaded.Add(bundle);
			return bundle;
		}

		public Object LoadAsset(string name)
		{
			return LoadAsset(name, typeof(Object));
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return LoadAsset(name, typeof(T)) as T;
		}

		public Object LoadAsset(string name, Type type)
		{
			if (m_Destroyed)
			{
				return null;
			}
			string key = type.Name + ":" + name;
			Object asset;
			if (m_Assets.TryGetValue(key, out asset))
			{
				return asset;
			}
			KeyValuePair<string, byte[]> entry;
			if (!m_Entries.TryGetValue(name, out entry) && !m_Entries.TryGetValue(Path.ChangeExtension(name, null), out entry))
			{
				return null;
			}
			if (name == "AssetBundleManifest")
			{
				asset = new AssetBundleManifest(new TextAsset(entry.Value).text);
			}
			else
			{
				asset = AssetFiles.FromBytes(Path.GetFileName(name), entry.Key, entry.Value, type);
			}
			m_Assets[key] = asset;
			return asset;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			s_Loaded.Remove(this);
			if (unloadAllLoadedObjects)
			{
				foreach (Object o in m_Assets.Values)
				{
					if (o != null)
					{
						o.m_Destroyed = true;
					}
				}
			}
			m_Assets.Clear();
			m_Entries.Clear();
			m_Destroyed = true;
		}
	}
}
